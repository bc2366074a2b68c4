/*
 * Carries the plan SKU and update type that UpdatePlanByMdnAsync sends with a PUT; the MDN itself
 * travels in the URL path.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class UpdatePlanByMdnRequest : IRequestDto
    {
        [JsonPropertyName("planSku")]
        public string PlanSku { get; set; }
        [JsonPropertyName("updatePlanType")]
        public string UpdatePlanType { get; set; }
    }

}
