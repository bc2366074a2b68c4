/*
 * Holds a token string, its expiration, the current time and its user.
 */
namespace PRINETOR.Domain.Core.Identity.Models;

public class TokenDto
{
    public string? Token { get; set; }
    public DateTimeOffset Expiration { get; set; }
    public DateTimeOffset CurrentTime { get; set; }
    public UserDto? User { get; set; }
}
