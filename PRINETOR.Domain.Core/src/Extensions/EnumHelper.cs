/*
 * Returns the DescriptionAttribute text of an enum value's field, or the value's name when the
 * field or the attribute is not found.
 */
using System.ComponentModel;

namespace PRINETOR.Domain.Core.Extensions;

public static class EnumHelper
{
    public static string GetEnumDescription(this Enum value)
    {
        var fi                     = value.GetType().GetField(value.ToString());
        DescriptionAttribute[]? attributes = (DescriptionAttribute[]?)fi?.GetCustomAttributes(typeof(DescriptionAttribute), false);
        return attributes is {Length: > 0} ? attributes[0].Description : value.ToString();
    }
}
