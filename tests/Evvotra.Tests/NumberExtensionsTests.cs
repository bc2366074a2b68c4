/*
 * Checks how the number helpers cut digits: Truncate drops them toward zero for both double and
 * decimal, while ToMoney rounds to two places.
 */
using PRINETOR.Domain.Core.Extensions;
using Xunit;

namespace Evvotra.Tests;

public class NumberExtensionsTests
{
    [Fact]
    public void Truncate_Double_DropsDigitsTowardZero()
    {
        Assert.Equal(2.67, 2.678.Truncate(2));
        Assert.Equal(-2.67, (-2.678).Truncate(2));
        // In double, 0.29 times 100 is 28.999999999999996, so scaling and flooring would give
        // 0.28; the helper must still return 0.29.
        Assert.Equal(0.29, 0.29.Truncate(2));
    }

    [Fact]
    public void Truncate_Decimal_DropsDigitsTowardZero()
    {
        Assert.Equal(1234567.89m, 1234567.8999m.Truncate(2));
        Assert.Equal(-1.23m, (-1.239m).Truncate(2));
        Assert.Equal(79228162514264337593543950.33m, 79228162514264337593543950.335m.Truncate(2));
    }

    [Fact]
    public void ToMoney_RoundsToCents()
    {
        Assert.Equal(12.35m, 12.3456m.ToMoney());
    }
}
