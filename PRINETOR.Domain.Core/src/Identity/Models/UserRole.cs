/*
 * Generic holder whose role id, role name and user id share type T.
 */
namespace PRINETOR.Domain.Core.Identity.Models;

public class UserRole<T>
{
    public T? RoleId { get; set; }

    public T? RoleName { get; set; }

    public T? UserId { get; set; }
}
