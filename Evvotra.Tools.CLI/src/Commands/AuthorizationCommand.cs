/*
 * Builds the "authorization login" command and runs the sign-in call. The constructor nests login
 * under the root command, attaches the email and password options, and then installs the handler,
 * which must bind the same option instances it added. The handler wraps both values in a SignInDto
 * and calls AuthorizationHelper.LoginAsync. It passes the result to LoggerCLI.SaveTokenToHDD, then
 * prints it as indented, lower-cased JSON.
 */
using Evvotra.Tools.CLI.Extensions;
using Evvotra.Tools.CLI.Helpers.Authorization;
using Evvotra.Tools.CLI.Helpers.Authorization.DTOs.Request;
using System.CommandLine;
using System.Text.Json;

namespace Evvotra.Tools.CLI.Commands;

internal class AuthorizationCommand
{
    private readonly AuthorizationHelper _authorizationHelper;
    public Command AuthorizationRootCommand = new Command("authorization", "Authorization API");
    public Command LoginCommand = new Command("login", "Login method");
    /// <summary>
    /// Neither option is marked required, so an omitted --email or --password reaches the handler
    /// as null.
    /// </summary>
    public Option<string> emailOption = new Option<string>("--email", "Email option");
    public Option<string> passwordOption = new Option<string>("--password", "Password option");

    public AuthorizationCommand()
    {
        _authorizationHelper = new AuthorizationHelper(
            new PRINETOR.Infrastructure.Services.Abstractions.HttpClient.HttpClientImplementation());

        InitSubCommands();
        InitOptions();
        InitHandlers();
    }

    void InitOptions()
    {
        LoginCommand.AddOption(emailOption);
        LoginCommand.AddOption(passwordOption);
    }

    void InitSubCommands()
    {
        AuthorizationRootCommand.Add(LoginCommand);
    }

    void InitHandlers()
    {
        LoginCommand.SetHandlerCustom(emailOption, passwordOption, async (email, password) =>
        {
            // A default token that is never cancelled, so the login request runs until it
            // completes or fails.
            CancellationToken cancellationToken = new CancellationToken();
            var model = new SignInDto()
            {
                email = email,
                password = password
            };

            var result = await _authorizationHelper.LoginAsync(model, cancellationToken);
            await Tools.LoggerCLI.SaveTokenToHDD(result);
            Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions { WriteIndented = true }).ToLower());

            return true;
        });
    }
}
