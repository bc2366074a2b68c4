namespace PRINETOR.Domain.Core.Extensions;
public static class NumberExtensions
{
    /// <summary>
    ///  To truncate consistently, you need to not only remove additional decimals to the given precision but also round the decimal representation in the right direction
    /// </summary>
    public static double Truncate(this double value, int precision) => (double)((decimal)value).Truncate(precision);

    public static decimal Truncate(this decimal value, int precision)
    {
        // Only the fractional part is scaled, which keeps fractional * factor small when the whole
        // value is large.
        var integerPart = Math.Truncate(value); //0
        var fractional  = value - integerPart;  //0.054312
        var factor      = (decimal) Math.Pow(10, precision); //100
        var fTruncated  = Math.Truncate(fractional * factor) / factor; //0.05
        return integerPart + fTruncated;
    }

    /// <summary>
    ///  the problem comes down to how decimals are represented in a computer's memory. Things like 0.1 cannot be internally represented to maximum precision in the binary floating point format used by a lot of computer languages.
    ///  Decimal is rarely useful, but when it's needed, it's very much needed. Money is the type's raison d'être.
    /// </summary>
    public static decimal ToMoney(this decimal @this) => Math.Round(@this, 2);
}
