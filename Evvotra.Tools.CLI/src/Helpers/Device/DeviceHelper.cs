/*
 * Checks a device IMEI against the backend and returns the outcome in a new ObjectContainer.
 * CheckDeviceImeiAsync puts the IMEI into the URL path through BaseHelper.SetBaseUrl, posts the
 * request DTO with the token dictionary, and copies the four response fields across. A missing
 * response or Model gives a container whose fields are all null.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Device;
using Evvotra.Tools.CLI.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotra.Tools.CLI.Helpers.Device
{
    using Evvotra.Tools.CLI.Helpers.Device.DTOs;

    public class DeviceHelper : BaseHelper, IDeviceHelper
    {
        private const string urlDeviceImeiCheck = "https://carrier-backend.example/api/v4/device/{0}/check";

        public DeviceHelper(IHttpClient httpClient) : base(httpClient)
        {
        }

        public async Task<ObjectContainer<CheckDeviceImeiResponse>> CheckDeviceImeiAsync(IRequestDto dto, string imei, Dictionary<string, string> token)
        {
            base.SetBaseUrl(string.Format(urlDeviceImeiCheck, imei));
            // The as-cast yields null for a dto of any type other than CheckDeviceImeiRequest, and
            // that null is what PostAsync receives as the body.
            var result = await base.HttpClient.PostAsync<CheckDeviceImeiRequest, ObjectContainer<CheckDeviceImeiResponse>>(dto as CheckDeviceImeiRequest, default, default, token, true);
            return await Task.FromResult(new ObjectContainer<CheckDeviceImeiResponse>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Message = result?.Model?.Message,
                Status = result?.Model?.Status
            });
        }
    }
}
