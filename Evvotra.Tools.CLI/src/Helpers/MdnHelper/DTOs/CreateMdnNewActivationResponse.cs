/*
 * Holds what the backend returns after a new activation, which CreateMdnNewActivationAsync reads
 * as the Data of an ObjectContainer. Identifiers such as Id, PricePlanId and ProviderId are
 * strings, so the code puts no format on them.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class CreateMdnNewActivationResponse : IResponseDto
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }
        [JsonPropertyName("mdn")]
        public string Mdn { get; set; }
        [JsonPropertyName("sim")]
        public string Sim { get; set; }
        [JsonPropertyName("imei")]
        public string Imei { get; set; }
        /// <summary>
        /// The response key is isDelayActivation while the request uses delayActivation, and a
        /// missing key deserializes to false.
        /// </summary>
        [JsonPropertyName("isDelayActivation")]
        public bool IsDelayActivation { get; set; }
        [JsonPropertyName("shareType")]
        public string ShareType { get; set; }
        [JsonPropertyName("pricePlanId")]
        public string PricePlanId { get; set; }
        [JsonPropertyName("resellerClientId")]
        public string ResellerClientId { get; set; }
        [JsonPropertyName("resellerId")]
        public string ResellerId { get; set; }
        [JsonPropertyName("sharedResellerClientId")]
        public string SharedResellerClientId { get; set; }
        [JsonPropertyName("providerId")]
        public string ProviderId { get; set; }
    }

}
