/*
 * Holds what the backend returns after a port-in request, which CreateMdnPortableAsync reads as
 * the Data of an ObjectContainer. It echoes the porting details under port-prefixed keys. It also
 * carries PortProvider, IsSameCustomerDetails and the same identifiers as the new-activation
 * response, minus resellerClientId.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class CreateMdnPortableResponse : IResponseDto
    {
        [JsonPropertyName("contactNumber")]
        public string ContactNumber { get; set; }
        [JsonPropertyName("numberToPort")]
        public string NumberToPort { get; set; }
        /// <summary>
        /// Key names differ from the request: portableFromFirstName there is portFirstName here and
        /// portableFromMiddleInitial is portMiddle, so code copying between the two must map each
        /// field by hand.
        /// </summary>
        [JsonPropertyName("portFirstName")]
        public string PortFirstName { get; set; }
        [JsonPropertyName("portLastName")]
        public string PortLastName { get; set; }
        [JsonPropertyName("portMiddle")]
        public string PortMiddle { get; set; }
        [JsonPropertyName("portEmail")]
        public string PortEmail { get; set; }
        [JsonPropertyName("portState")]
        public string PortState { get; set; }
        [JsonPropertyName("portCity")]
        public string PortCity { get; set; }
        [JsonPropertyName("portAddress")]
        public string PortAddress { get; set; }
        [JsonPropertyName("portZip")]
        public string PortZip { get; set; }
        [JsonPropertyName("portProvider")]
        public string PortProvider { get; set; }
        [JsonPropertyName("portAccountNumber")]
        public string PortAccountNumber { get; set; }
        [JsonPropertyName("portPassCode")]
        public string PortPassCode { get; set; }
        [JsonPropertyName("authorizedSignature")]
        public string AuthorizedSignature { get; set; }
        /// <summary>
        /// IsSameCustomerDetails and IsDelayActivation are plain bools, so a missing key reads as
        /// false, not as unknown.
        /// </summary>
        [JsonPropertyName("isSameCustomerDetails")]
        public bool IsSameCustomerDetails { get; set; }
        /// <summary>
        /// From here on the fields match CreateMdnNewActivationResponse by name and key, without
        /// resellerClientId.
        /// </summary>
        [JsonPropertyName("id")]
        public string Id { get; set; }
        [JsonPropertyName("mdn")]
        public string Mdn { get; set; }
        [JsonPropertyName("sim")]
        public string Sim { get; set; }
        [JsonPropertyName("imei")]
        public string Imei { get; set; }
        [JsonPropertyName("isDelayActivation")]
        public bool IsDelayActivation { get; set; }
        [JsonPropertyName("shareType")]
        public string ShareType { get; set; }
        [JsonPropertyName("pricePlanId")]
        public string PricePlanId { get; set; }
        [JsonPropertyName("resellerId")]
        public string ResellerId { get; set; }
        [JsonPropertyName("sharedResellerClientId")]
        public string SharedResellerClientId { get; set; }
        [JsonPropertyName("providerId")]
        public string ProviderId { get; set; }
    }

}
