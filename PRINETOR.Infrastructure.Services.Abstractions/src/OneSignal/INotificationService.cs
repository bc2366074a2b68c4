/*
 * Contract for sending a titled message to a list of device ids; the result wrapper it returns may
 * itself be null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PRINETOR.Infrastructure.Services.Abstractions.Model;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace PRINETOR.Infrastructure.Services.Abstractions.OneSignal;

public interface INotificationService
{
    Task<ResultResponse<IResponseDto>?> SendNotification(string title, string message, IList<string> deviceIds,
        CancellationToken cancellationToken);
}
