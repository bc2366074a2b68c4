/*
 * Loads one customer's profile by email from the backend and returns it in a new ObjectContainer.
 * GetDetailsAsync puts the email into the URL path through BaseHelper.SetBaseUrl, sends a GET with
 * the token dictionary, and copies Data, Details, Message and Status from the response model. If
 * the response or its Model is null, all four fields are null.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Customer;
using Evvotra.Tools.CLI.Interfaces;
using Newtonsoft.Json;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotra.Tools.CLI.Helpers.Customer
{
    using Evvotra.Tools.CLI.Helpers.Customer.DTOs;

    public class CustomerHelper : BaseHelper, ICustomerHelper
    {
        private const string urlCustomerProfile = "https://carrier-backend.example/api/v4/customer/{0}/profile";

        public CustomerHelper(IHttpClient httpClient) : base(httpClient)
        {
        }

        public async Task<ObjectContainer<CustomerProfileDto>> GetDetailsAsync(string customerEmail, Dictionary<string, string> token)
        {
            base.SetBaseUrl(string.Format(urlCustomerProfile, customerEmail));
            // CancellationToken.None is the same value as the default token the other helpers
            // pass, so this token never cancels the request.
            var result = await base.HttpClient.GetAsync<ObjectContainer<CustomerProfileDto>>(System.Threading.CancellationToken.None, default, token);
            return await Task.FromResult(new ObjectContainer<CustomerProfileDto>()
            {
                Data = result?.Model?.Data,
                Details = result?.Model?.Details,
                Message = result?.Model?.Message,
                Status = result?.Model?.Status

            });
        }
    }
}
