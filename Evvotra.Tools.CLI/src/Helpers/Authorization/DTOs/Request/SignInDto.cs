/*
 * Request body for login, carrying the email and password taken from the command options.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.Authorization.DTOs.Request;

public class SignInDto : IRequestDto
{
    public string email { get; set; }

    public string password { get; set; }
}
