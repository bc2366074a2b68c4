/*
 * Holds the reconnect result read by MdnHelper.ReconnectMdnAsync, with the same four string keys
 * as the disconnect and plan-update responses, each null when absent.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class ReconnectMdnResponse : IResponseDto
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
