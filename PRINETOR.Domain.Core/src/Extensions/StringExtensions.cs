using System.Text.Json;
using System.Text.Json.Serialization;

namespace PRINETOR.Domain.Core.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Upper-cases the first letter and lower-cases the rest, so "PURPLE" gives "Purple".
    /// </summary>
    public static string CapitalizeFirst(this string value) =>
        char.ToUpperInvariant(value[0]) + value[1..].ToLowerInvariant();

    /// <summary>
    /// The counterpart of ObjectExtensions.Serialize: web defaults, so names match without case,
    /// and enums read by name. Throws on text that is not JSON.
    /// </summary>
    public static T? Deserialize<T>(this string json) =>
        JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } });
}
