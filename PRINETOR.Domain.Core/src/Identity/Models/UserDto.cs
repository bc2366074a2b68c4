namespace PRINETOR.Domain.Core.Identity.Models;

/// <summary>
/// The user a token was issued to.
/// </summary>
public class UserDto
{
}
