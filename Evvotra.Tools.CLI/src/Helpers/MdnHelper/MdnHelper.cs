/*
 * Wraps the backend's MDN operations: new activation, port-in, plan update, disconnect, reconnect,
 * SIM check and purchase lookup. Every method first sets the helper's URL through
 * BaseHelper.SetBaseUrl, formatting the MDN into the path where the route has a {0}. It then makes
 * one HttpClient call with the token dictionary. The URL is stored on the helper between those
 * steps, so SetBaseUrl must come first. Each method returns a new ObjectContainer whose four
 * fields are null when the response or its Model is null.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Mdn.DTOs.Response;
using Evvotra.Tools.CLI.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper
{
    using Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs;

    public class MdnHelper : BaseHelper, IMdnHelper
    {
        //mdn
        private const string urlCreatePurchaseMdnActivation = "https://carrier-backend.example/api/v4/mdn/activation";
        /// <summary>
        /// The activation and port routes have no placeholder; the other five take the MDN as {0},
        /// so for a plan update an MDN of 123 gives the path /api/v4/mdn/123/plan.
        /// </summary>
        private const string urlCreatePurchasePortNumber = "https://carrier-backend.example/api/v4/mdn/port";
        private const string urlMdnUpdatePlan = "https://carrier-backend.example/api/v4/mdn/{0}/plan";
        private const string urlDisconnectMdn = "https://carrier-backend.example/api/v4/mdn/{0}/disconnect";
        private const string urlReconnectMdn = "https://carrier-backend.example/api/v4/mdn/{0}/reconnect";
        private const string urlCheckSim = "https://carrier-backend.example/api/v4/mdn/{0}/check";
        private const string urlGetPurchase = "https://carrier-backend.example/api/v4/mdn/{0}/purchase";

        public MdnHelper(IHttpClient httpClient) : base(httpClient)
        {
        }


        public async Task<ObjectContainer<CreateMdnNewActivationResponse>> CreateMdnNewActivationAsync(IRequestDto dto, Dictionary<string, string> token)
        {
            // When EVVOTRA_API_URL is set, BaseHelper.SetBaseUrl keeps only the path
            // /api/v4/mdn/activation and takes the scheme, host and port from the variable.
            base.SetBaseUrl(urlCreatePurchaseMdnActivation);
            // A dto of any other type becomes null here, and that null is sent as the body.
            var request = dto as CreateMdnNewActivationRequest;
            // New activations go out as a PUT, as do port-ins and plan updates; disconnect and
            // reconnect use POST.
            var result = await base.HttpClient.PutAsync<CreateMdnNewActivationRequest, ObjectContainer<CreateMdnNewActivationResponse>>(request, default, default, token);
            return await Task.FromResult(new ObjectContainer<CreateMdnNewActivationResponse>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Message = result?.Model?.Message,
                Status = result?.Model?.Status
            });
        }    
        

        public async Task<ObjectContainer<CreateMdnPortableResponse>> CreateMdnPortableAsync(IRequestDto dto, Dictionary<string, string> token)
        {
            // Port-ins use a fixed route with no placeholder, so the number to port travels only
            // in the body.
            base.SetBaseUrl(urlCreatePurchasePortNumber);
            var request = dto as CreateMdnPortableRequest;
            var result = await base.HttpClient.PutAsync<CreateMdnPortableRequest, ObjectContainer<CreateMdnPortableResponse>>(request, default, default, token);
            return await Task.FromResult(new ObjectContainer<CreateMdnPortableResponse>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Message = result?.Model?.Message,
                Status = result?.Model?.Status
            });
        }


        public async Task<ObjectContainer<DisconnectMdnResponse>> DisconnectMdnAsync(string mdn, Dictionary<string, string> token)
        {
            base.SetBaseUrl(string.Format(urlDisconnectMdn, mdn));

            // The body has no fields; the MDN travels only in the URL path set above.
            var request = new DisconnectMdnRequest { };
            var result = await base.HttpClient.PostAsync<DisconnectMdnRequest, ObjectContainer<DisconnectMdnResponse>>(request, default, default, token, true);
            return await Task.FromResult(new ObjectContainer<DisconnectMdnResponse>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Message = result?.Model?.Message,
                Status = result?.Model?.Status

            });
        }

        public async Task<ObjectContainer<ReconnectMdnResponse>> ReconnectMdnAsync(string mdn, Dictionary<string, string> token)
        {
            base.SetBaseUrl(string.Format(urlReconnectMdn, mdn));

            // The type is qualified with DTOs.Request because it lives in a sub-namespace this
            // file does not import.
            var request = new DTOs.Request.ReconnectMdnRequest { };
            var result = await base.HttpClient.PostAsync<DTOs.Request.ReconnectMdnRequest, ObjectContainer<ReconnectMdnResponse>>(request, default, default, token, true);
            // This method and UpdatePlanByMdnAsync return the container directly instead of
            // through Task.FromResult; callers get the same value either way.
            return new ObjectContainer<ReconnectMdnResponse>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Status = result?.Model?.Status,
                Message = result?.Model?.Message
            };
        }


        public async Task<ObjectContainer<UpdatePlanByMdnResponse>> UpdatePlanByMdnAsync(IRequestDto dto, string mdn, Dictionary<string, string> token)
        {
            base.SetBaseUrl(string.Format(urlMdnUpdatePlan, mdn));
            // The MDN goes in the path, and the plan SKU and type go in the body; a dto that is
            // not an UpdatePlanByMdnRequest is sent as null.
            var result = await base.HttpClient.PutAsync<UpdatePlanByMdnRequest, ObjectContainer<UpdatePlanByMdnResponse>>(dto as UpdatePlanByMdnRequest, default, default, token);
            return new ObjectContainer<UpdatePlanByMdnResponse>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Message = result?.Model?.Message,
                Status = result?.Model?.Status
            };
        }

        public async Task<ObjectContainer<CheckSimByMdnResponse>> CheckSimByMdnAsync(string mdn, Dictionary<string, string> token)
        {
            base.SetBaseUrl(string.Format(urlCheckSim, mdn));
            // This call omits base., which resolves to the same inherited HttpClient property.
            var response = await HttpClient.GetAsync<ObjectContainer<CheckSimByMdnResponse>>(default, default, token);
            return await Task.FromResult(new ObjectContainer<CheckSimByMdnResponse>()
            {
                Data = response?.Model?.Data,
                Details = response?.Model?.Details,
                Message = response?.Model?.Message,
                Status = response?.Model?.Status
            });


        }

        /// <summary>
        /// The name has no Async suffix, but the method is async and returns a Task like the
        /// others.
        /// </summary>
        public async Task<ObjectContainer<GetPurchaseByMdnResponse>> GetPurchaseByMdn(string mdn, Dictionary<string, string> token)
        {
            // A null mdn formats as an empty segment, giving the path /api/v4/mdn//purchase.
            base.SetBaseUrl(string.Format(urlGetPurchase, mdn));
            var response = await HttpClient.GetAsync<ObjectContainer<GetPurchaseByMdnResponse>>(default, default, token);
            return await Task.FromResult(new ObjectContainer<GetPurchaseByMdnResponse>()
            {
                Data = response?.Model?.Data,
                Details = response?.Model?.Details,
                Message = response?.Model?.Message,
                Status = response?.Model?.Status
            });
        }

    }

}
