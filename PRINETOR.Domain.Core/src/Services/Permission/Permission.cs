/*
 * Holds a role id, an integer permission type and a list of action full names.
 */
namespace PRINETOR.Domain.Core.Services.Permission;

public class Permission
{
    public string? AspNetRoleId { get; set; }
    public int PermissionType { get; set; }
    public IEnumerable<string?>? ActionFullNames { get; set; }
}
