/*
 * Response payload of a login: the token, its expiration, the server's current time and the
 * signed-in user.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.Authorization.DTOs;

public class ExtendedTokenUserDto : IResponseDto
{
    public string Token { get; set; }

    public DateTimeOffset Expiration { get; set; }

    public DateTimeOffset CurrentTime { get; set; }

    public UserDto User { get; set; }
}
