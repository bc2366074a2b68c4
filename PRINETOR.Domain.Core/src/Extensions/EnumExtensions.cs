/*
 * Reads an enum value's DescriptionAttribute text or its name, splits combined flag names into an
 * array, and parses names case-insensitively.
 */
namespace PRINETOR.Domain.Core.Extensions;

public static class EnumExtensions
{
    public static string? GetDescription(this Enum? value)
    {
        if (value is null) return null;
        var attribute = value.GetAttribute<System.ComponentModel.DescriptionAttribute>();
        return attribute is null ? value.ToString() : attribute.Description;
    }

    public static string[]? ToArray(this Enum? value) => value?.ToString().Split(", ");

    static T? GetAttribute<T>(this Enum? value) where T : Attribute
    {
        if (value is null) return null;
        var type = value.GetType();
        // A combined flags value such as "A, B" names no member, so no attribute is found and the
        // caller falls back to the name.
        var memInfo = type.GetMember(value.ToString());
        var attributes = memInfo.FirstOrDefault()?.GetCustomAttributes(typeof(T), false);
        return (T?)attributes?.FirstOrDefault();
    }

    public static T GetValueByString<T>(string name) where T : struct
    {
        // A failed parse leaves result at default(T), which is returned.
        Enum.TryParse(name, true, out T result);
        return result;
    }
}
