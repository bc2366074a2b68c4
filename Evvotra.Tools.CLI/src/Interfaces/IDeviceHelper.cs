/*
 * Contract for checking a device IMEI, taking a request DTO, the IMEI string and a token
 * dictionary.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Device.DTOs;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Interfaces
{
    public interface IDeviceHelper
    {
        Task<ObjectContainer<CheckDeviceImeiResponse>> CheckDeviceImeiAsync(IRequestDto dto, string imei, Dictionary<string, string> token);
    }
}
