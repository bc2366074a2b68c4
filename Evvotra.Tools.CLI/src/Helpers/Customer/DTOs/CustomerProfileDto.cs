/*
 * Describes a customer profile as the backend returns it, along with the Mdns entries attached to
 * that customer, with every key bound by System.Text.Json attributes. CustomerHelper reads it as
 * the Data of an ObjectContainer.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.Customer.DTOs
{
    public class CustomerProfileDto : IResponseDto
    {
        [JsonPropertyName("username")]
        public string UserName { get; set; }
        [JsonPropertyName("fullName")]
        public string FullName { get; set; }
        [JsonPropertyName("address")]
        public string Address { get; set; }
        [JsonPropertyName("city")]
        public string City { get; set; }
        [JsonPropertyName("state")]
        public string State { get; set; }
        [JsonPropertyName("zip")]
        public string Zip { get; set; }
        [JsonPropertyName("resellerAgentCode")]
        public string ResellerAgentCode { get; set; }
        /// <summary>
        /// Mdns is null, not empty, when the key is missing, so check it before enumerating.
        /// </summary>
        [JsonPropertyName("mdns")]
        public IEnumerable<Mdns> Mdns { get; set; }
    }
    public class Mdns
    {
        [JsonPropertyName("mdn")]
        public string Mdn { get; set; }
        [JsonPropertyName("type")]
        public string Type { get; set; }

    }

}
