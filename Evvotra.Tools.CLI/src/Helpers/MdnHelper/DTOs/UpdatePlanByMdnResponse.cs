/*
 * Holds the plan-update result: the MDN, the old and new plan ids and the update option, bound to
 * the same keys as the disconnect and reconnect responses.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class UpdatePlanByMdnResponse : IResponseDto
    {
        [JsonPropertyName("mdn")]
        public string Mdn { get; set; }
        [JsonPropertyName("oldPlanId")]
        public string OldPlanId { get; set; }
        [JsonPropertyName("newPlanId")]
        public string NewPlanId { get; set; }
        [JsonPropertyName("updateOption")]
        public string UpdateOption { get; set; }
    }
}
