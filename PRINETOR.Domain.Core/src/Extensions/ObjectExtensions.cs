/*
 * Serializes objects to JSON bytes, to XML and to web-style JSON, reads nested property values by
 * a dotted path, and deep-copies by a JSON round trip. The XML goes through
 * StringWriterWithEncoding so its declaration names UTF-8.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace PRINETOR.Domain.Core.Extensions;

public static class ObjectExtensions
{
    public static string? GetValueAt(this IEnumerable<object> args, int index = 0) => args?.ElementAtOrDefault(index) as string;
    public static byte[] Bytes(this object obj) => Encoding.Default.GetBytes(JsonSerializer.Serialize(obj));

    public static string? Serialize<T>(this T obj, bool xmlRootRemove)
    {
        var ser = new XmlSerializer(obj!.GetType());
        using var textWriter = new Utilities.StringWriterWithEncoding(Encoding.UTF8);
        using var writer = System.Xml.XmlWriter.Create(textWriter);
        ser.Serialize(writer, obj);
        if (!xmlRootRemove) return textWriter.ToString();
        // Splitting on "?>" drops the XML declaration; if the output has no "?>", index 1 does not
        // exist and null is returned.
        var strings = textWriter.ToString().Split("?>");
        return strings.ElementAtOrDefault(1);
    }

    public static string Serialize(this object obj)
    {
        var serializeOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
        serializeOptions.Converters.Add(new JsonStringEnumConverter());
        return JsonSerializer.Serialize(obj, serializeOptions);
    }

    /// <summary>
    ///     Using reflection and recursion, retrieve a property by its name
    /// </summary>
    public static object? GetPropertyValue(this object obj, string propertyName)
    {
        try
        {
            // Select is lazy, so each lookup uses obj as updated by the previous step. A missing
            // segment sets obj to null, and the next GetType throws, which the catch turns into
            // null.
            foreach (var prop in propertyName.Split('.').Select(s => obj.GetType().GetProperty(s))) obj = prop?.GetValue(obj, null)!;
            return obj;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Method to clone a object.
    /// </summary>
    public static T? Clone<T>(this object obj)
    {
        var json = JsonSerializer.Serialize(obj);
        return JsonSerializer.Deserialize<T>(json);
    }
}
