/*
 * Contract for fetching players with an optional limit that defaults to zero; the result wrapper
 * it returns may be null.
 */
using System.Threading;
using System.Threading.Tasks;
using PRINETOR.Infrastructure.Services.Abstractions.Model;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace PRINETOR.Infrastructure.Services.Abstractions.OneSignal;

public interface IPlayerService
{
    Task<ResultResponse<IResponseDto>?> GetPlayersAsync(CancellationToken cancellationToken,
        int requestPlayersInfoLimit = 0);
}
