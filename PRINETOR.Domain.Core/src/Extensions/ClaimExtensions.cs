/*
 * Adds claims of type "role" and reads claims from a principal, turning role values into members
 * of an enum T or into one combined flags value.
 */
using System.Security.Claims;

namespace PRINETOR.Domain.Core.Extensions;

public static class ClaimExtensions
{
    public static void AddRoles(this ICollection<Claim> claims, string[] roles) =>
        roles.ToList().ForEach(role => claims.Add(new Claim("role", role)));

    public static Claim? Claim(this ClaimsPrincipal? claimsPrincipal, string claimType) =>
        claimsPrincipal?.FindFirst(claimType);

    public static IEnumerable<string>? ClaimRoles(this ClaimsPrincipal? claimsPrincipal) =>
        claimsPrincipal?.Claims("role");

    public static IEnumerable<string>? Claims(this ClaimsPrincipal? claimsPrincipal, string claimType) =>
        claimsPrincipal?.FindAll(claimType).Select(x => x.Value);

    public static IEnumerable<T>? Roles<T>(this ClaimsPrincipal? claimsPrincipal) where T : Enum =>
        claimsPrincipal.ClaimRoles()!.Select(value => (T)Enum.Parse(typeof(T), value));

    public static T? RolesFlag<T>(this ClaimsPrincipal? claimsPrincipal) where T : Enum
    {
        // Sums the underlying values of the parsed roles and parses the sum back into T; with
        // distinct bit flags 1 and 4, the sum 5 means both flags are set.
        var rolesSum = claimsPrincipal.Roles<T>()!.Sum(value => Convert.ToInt64(value));
        return (T?)Enum.Parse(typeof(T), rolesSum.ToString(), true);
    }
}
