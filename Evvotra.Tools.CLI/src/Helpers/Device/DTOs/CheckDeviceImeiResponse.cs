/*
 * Holds the result of an IMEI check, which DeviceHelper returns inside an ObjectContainer: the
 * IMEI, model, network and device status, all strings bound to their JSON keys.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System.Text.Json.Serialization;

namespace Evvotra.Tools.CLI.Helpers.Device.DTOs
{
    public class CheckDeviceImeiResponse: IResponseDto
    {
        [JsonPropertyName("imei")]
        public string Imei { get; set; }
        [JsonPropertyName("model")]
        public string Model { get; set; }
        [JsonPropertyName("network")]
        public string Network { get; set; }
        [JsonPropertyName("deviceStatus")]
        public string DeviceStatus { get; set; }
    }

}
