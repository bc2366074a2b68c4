using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.Authorization.DTOs;

/// <summary>
/// Token payload whose property names are lower-case as they stand.
/// </summary>
public class TokenDto : IResponseDto
{
    /// <summary>
    /// Gets or sets the access token
    /// </summary>
    public string accessToken { get; set; }

    /// <summary>
    /// Gets or sets the email of the user
    /// </summary>
    public string email { get; set; }

    /// <summary>
    /// Gets or sets the expiration time of the token
    /// </summary>
    public DateTime expiration { get; set; }

    /// <summary>
    /// Gets or sets the current time of the token
    /// </summary>
    public DateTime currentTime { get; set; }
}
