/*
 * Carries the body DeviceHelper posts for an IMEI check: a type string and a 4G flag whose unset
 * value, false, is still sent.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.Device.DTOs
{
    public class CheckDeviceImeiRequest : IRequestDto
    {
        [JsonPropertyName("type")]
        public string Type { get; set; }
        [JsonPropertyName("is4G")]
        public bool Is4G { get; set; }
    }

}
