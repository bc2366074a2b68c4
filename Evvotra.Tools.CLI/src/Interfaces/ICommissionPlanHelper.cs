/*
 * Contract for looking up commission plans by plan SKU with a token dictionary, returning them in
 * a DataContainer of CommissionPlanSkuDto.
 */
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.CommissionPlan.DTOs;
using Evvotra.Tools.CLI.Helpers.CommissionPlan.DTOs.Response;
using Evvotra.Tools.CLI.Helpers.Device.DTOs;

namespace Evvotra.Tools.CLI.Interfaces
{
    public interface ICommissionPlanHelper
    {
        Task<DataContainer<CommissionPlanSkuDto>> GetCommissionPlansAsync(string planSku, Dictionary<string, string> token);
    }
}
