/*
 * Links a user to a role, with RoleId, RoleName and UserId all of type T.
 */
namespace Evvotra.Tools.CLI.Helpers.Authorization.DTOs;

public class UserRole<T>
{
    public T RoleId { get; set; }
    public T RoleName { get; set; }
    public T UserId { get; set; }
}
