/*
 * Holds the disconnect result: the MDN, the old and new plan ids and an update option string,
 * under the same keys as the reconnect and plan-update responses.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class DisconnectMdnResponse : IResponseDto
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
