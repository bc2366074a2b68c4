using System.Linq.Expressions;

namespace PRINETOR.Domain.Core.Extensions;

public static class ExpressionExtensions
{
    public static string GetPropertyName<T>(this Expression<Func<T>> expression)
    {
        var member = expression.Body;
        var result = GetName(member);
        return result;
    }

    public static string GetPropertyName<T>(this Expression<Func<T, object>> expression)
    {
        var member = expression.Body;
        var result = GetName(member);
        return result;
    }

    /// <summary>
    /// Value-type members arrive wrapped in a Convert node when the lambda returns object. Any
    /// other shape throws.
    /// </summary>
    static string GetName(Expression expression)
    {
        var member = expression as MemberExpression ??
                     ((UnaryExpression)expression).Operand as MemberExpression;
        return member!.Member.Name;
    }
}
