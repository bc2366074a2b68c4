/*
 * Returns the name of the member a lambda reads, for example "Name" for () => x.Name.
 */
using System.Linq.Expressions;

namespace PRINETOR.Domain.Core.Extensions;

public static class ExpressionExtensions
{
    public static string GetPropertyName<T>(this Expression<Func<T>> expression)
    {
        return GetName(expression.Body);
    }

    public static string GetPropertyName<T>(this Expression<Func<T, object>> expression)
    {
        return GetName(expression.Body);
    }

    static string GetName(Expression expression)
    {
        // A value-type member in a Func<T, object> lambda is wrapped in a Convert node, so its
        // operand is tried next.
        var member = expression as MemberExpression ??
                     ((UnaryExpression)expression).Operand as MemberExpression;
        return member!.Member.Name;
    }
}
