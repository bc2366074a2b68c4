/*
 * Defines the body MdnHelper.CreateMdnNewActivationAsync sends for a new MDN activation, with each
 * property bound to its JSON key.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class CreateMdnNewActivationRequest : IRequestDto
    {
        [JsonPropertyName("mdn")]
        public string Mdn { get; set; }
        [JsonPropertyName("sim")]
        public string Sim { get; set; }
        [JsonPropertyName("imei")]
        public string Imei { get; set; }
        /// <summary>
        /// The three bools are not nullable, so when unset they go out as false instead of being
        /// left out.
        /// </summary>
        [JsonPropertyName("delayActivation")]
        public bool DelayActivation { get; set; }
        [JsonPropertyName("isManualTransaction")]
        public bool IsManualTransaction { get; set; }
        /// <summary>
        /// An unset TransactionDate is serialized as the DateTimeOffset default value, not omitted.
        /// </summary>
        [JsonPropertyName("transactionDate")]
        public DateTimeOffset TransactionDate { get; set; }
        [JsonPropertyName("shareType")]
        public string ShareType { get; set; }
        [JsonPropertyName("planSku")]
        public string PlanSku { get; set; }
        [JsonPropertyName("clientEmail")]
        public string ClientEmail { get; set; }
        [JsonPropertyName("sharedClientEmail")]
        public string SharedClientEmail { get; set; }
        [JsonPropertyName("isESim")]
        public bool IsESim { get; set; }
    }

}
