/*
 * Defines the body MdnHelper.CreateMdnPortableAsync sends to port a number in. It repeats every
 * new-activation field except Mdn. It adds the number to port, a contact number, a signature
 * string and the portableFrom details of the account the number comes from, each bound to its JSON
 * key.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class CreateMdnPortableRequest : IRequestDto
    {
        [JsonPropertyName("sim")]
        public string Sim { get; set; }
        [JsonPropertyName("imei")]
        public string Imei { get; set; }
        /// <summary>
        /// DelayActivation, IsManualTransaction and IsESim are plain bools, so leaving them unset
        /// sends false.
        /// </summary>
        [JsonPropertyName("delayActivation")]
        public bool DelayActivation { get; set; }
        [JsonPropertyName("isManualTransaction")]
        public bool IsManualTransaction { get; set; }
        /// <summary>
        /// An unset TransactionDate goes out as the DateTimeOffset default value.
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
        [JsonPropertyName("contactNumber")]
        public string ContactNumber { get; set; }

        [JsonPropertyName("numberToPort")]
        public string NumberToPort { get; set; }

        [JsonPropertyName("authorizedSignature")]
        public string AuthorizedSignature { get; set; }


        /// <summary>
        /// The portableFrom fields are all strings and are not checked here; whatever the caller
        /// sets, null included, is serialized under these keys.
        /// </summary>
        [JsonPropertyName("portableFromFirstName")]
        public string PortableFromFirstName { get; set; }
        [JsonPropertyName("portableFromMiddleInitial")]
        public string PortableFromMiddleInitial { get; set; }
        [JsonPropertyName("portableFromLastName")]
        public string PortableFromLastName { get; set; }
        [JsonPropertyName("portableFromEmailAddress")]
        public string PortableFromEmailAddress { get; set; }
        [JsonPropertyName("portableFromAddress")]
        public string PortableFromAddress { get; set; }
        [JsonPropertyName("portableFromCity")]
        public string PortableFromCity { get; set; }
        [JsonPropertyName("portableFromState")]
        public string PortableFromState { get; set; }
        [JsonPropertyName("portableFromZip")]
        public string PortableFromZip { get; set; }
        [JsonPropertyName("portableFromAccountNumber")]
        public string PortableFromAccountNumber { get; set; }
        /// <summary>
        /// The response carries this value under a different key, portPassCode, so the request and
        /// response DTOs cannot share one mapping.
        /// </summary>
        [JsonPropertyName("portableFromAccountPassCode")]
        public string PortableFromAccountPassCode { get; set; }

    }

}
