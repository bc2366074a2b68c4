/*
 * Contract for logging in: a request DTO and a cancellation token yield an ObjectContainer holding
 * an ExtendedTokenUserDto.
 */
using Evvotra.Tools.CLI.Helpers.Authorization.DTOs;
using Evvotra.Tools.CLI.Helpers.Base;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Interfaces
{
    public interface IAuthorizationHelper
    {
        Task<ObjectContainer<ExtendedTokenUserDto>> LoginAsync(IRequestDto dto, CancellationToken cancellationToken);
    }
}
