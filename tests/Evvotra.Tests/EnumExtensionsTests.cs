/*
 * Checks the enum helpers on a flags enum, with descriptions, flag splitting and case-insensitive
 * parsing, and the claim helpers that turn role claims into values of that enum.
 */
using System.ComponentModel;
using System.Security.Claims;
using PRINETOR.Domain.Core.Extensions;
using Xunit;

namespace Evvotra.Tests;

public class EnumExtensionsTests
{
    /// <summary>
    /// The values are powers of two, so a combined value splits back into its names; only Admin has
    /// a description.
    /// </summary>
    [Flags]
    public enum Role
    {
        [Description("Administrator")] Admin = 1,
        Agent = 2,
        Editor = 4
    }

    [Fact]
    public void Descriptions_FallBackToTheName()
    {
        Assert.Equal("Administrator", Role.Admin.GetDescription());
        Assert.Equal("Agent", Role.Agent.GetDescription());
        // A combined value gives its names joined by ", ", not their descriptions.
        Assert.Equal("Admin, Editor", (Role.Admin | Role.Editor).GetDescription());
        Assert.Null(((Role?)null).GetDescription());
        Assert.Equal("Administrator", Role.Admin.GetEnumDescription());
        Assert.Equal("Editor", Role.Editor.GetEnumDescription());
    }

    [Fact]
    public void ToArray_SplitsFlagsIntoNames()
    {
        Assert.Equal(new[] { "Admin", "Editor" }, (Role.Admin | Role.Editor).ToArray());
    }

    [Fact]
    public void GetValueByString_ParsesWithoutCase_AndGivesDefaultOnFailure()
    {
        Assert.Equal(Role.Editor, EnumExtensions.GetValueByString<Role>("editor"));
        // A name that does not parse gives default(Role), which is 0 and matches no member.
        Assert.Equal(default, EnumExtensions.GetValueByString<Role>("nobody"));
    }

    [Fact]
    public void ClaimRoles_GiveRolesAndTheirFlag()
    {
        var claims = new List<Claim> { new("email", "agent@evvotra.example") };
        claims.AddRoles(new[] { "Admin", "Editor" });
        var principal = new ClaimsPrincipal(new ClaimsIdentity(claims));

        Assert.Equal("agent@evvotra.example", principal.Claim("email")!.Value);
        Assert.Equal(new[] { "Admin", "Editor" }, principal.ClaimRoles());
        Assert.Equal(new[] { Role.Admin, Role.Editor }, principal.Roles<Role>());
        Assert.Equal(Role.Admin | Role.Editor, principal.RolesFlag<Role>());
    }

    [Fact]
    public void Roles_WithAClaimThatIsNoName_Throw()
    {
        var principal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("role", "Owner") }));

        // ToList forces the sequence to be read, which is where parsing the unknown name "Owner"
        // throws.
        Assert.Throws<ArgumentException>(() => principal.Roles<Role>()!.ToList());
    }
}
