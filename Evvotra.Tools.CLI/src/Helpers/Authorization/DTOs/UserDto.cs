/*
 * User record returned inside the login response. LockoutEnabled is held as a string rather than a
 * bool, and Roles links each role through UserRole with string identifiers.
 */
namespace Evvotra.Tools.CLI.Helpers.Authorization.DTOs;

public class UserDto
{
    public string Id { get; set; }
    public string UserName { get; set; }
    public string Email { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Address { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public string Phone { get; set; }
    public string LockoutEnabled { get; set; }
    public string PasswordHash { get; set; }
    public DateTimeOffset CreationTime { get; set; }
    public DateTimeOffset LastModificationTime { get; set; }
    public virtual ICollection<UserRole<string>> Roles { get; set; }
}
