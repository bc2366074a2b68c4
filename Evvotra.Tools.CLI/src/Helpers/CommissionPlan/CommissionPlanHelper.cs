/*
 * Fetches the commission plans for one plan SKU from the backend and returns them in a new
 * DataContainer. GetCommissionPlansAsync first points the helper at the SKU's URL through
 * BaseHelper.SetBaseUrl. It then sends a GET with the caller's token dictionary and copies the
 * four response fields across. The URL is stored on the helper between those two steps, so
 * SetBaseUrl has to run first.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.CommissionPlan;
using Evvotra.Tools.CLI.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotra.Tools.CLI.Helpers.CommissionPlan
{
    using Evvotra.Tools.CLI.Helpers.CommissionPlan.DTOs.Response;

    public class CommissionPlanHelper : BaseHelper, ICommissionPlanHelper
    {
        private const string urlCommissionPlan = "https://carrier-backend.example/api/v4/commissionplan/{0}";

        public CommissionPlanHelper(IHttpClient httpClient) : base(httpClient)
        {
        }

        public async Task<DataContainer<CommissionPlanSkuDto>> GetCommissionPlansAsync(string planSku, Dictionary<string, string> token)
        {
            // string.Format puts the SKU into the path as given, so planSku "ABC" gives the path
            // /api/v4/commissionplan/ABC, and a null SKU leaves an empty last segment.
            base.SetBaseUrl(string.Format(urlCommissionPlan, planSku));
            var commissionPlanSkuDto = await base.HttpClient.GetAsync<DataContainer<CommissionPlanSkuDto>>(default, default, token);
            // If the call returns null or has no Model, Data, Details, Message and Status are all
            // null, but a container is still returned.
            return await Task.FromResult(new DataContainer<CommissionPlanSkuDto>()
            {
                Data = commissionPlanSkuDto?.Model?.Data,
                Details = commissionPlanSkuDto?.Model?.Details,
                Message = commissionPlanSkuDto?.Model?.Message,
                Status = commissionPlanSkuDto?.Model?.Status
            });
        }
    }
}
