/*
 * Runs the interactive shell. It prints the banner, then shows the spinner while the saved token's
 * expiry is checked. If that check fails, it offers a login by building an `authorization login`
 * command line and running it through the root command. Any command-line arguments are then run
 * once. After that it loops forever, reading edited lines with a shared history and dispatching
 * each one as split arguments.
 */
using Evvotra.Tools.CLI.Commands.BaseCommand;
using Evvotra.Tools.CLI.Tools;
using Evvotra.Tools.CLI.Utils.ConsoleSniffer;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;

namespace Evvotra.Tools.CLI;

internal class Program
{
    static async Task Main(string[] args)
    {

        Console.WriteLine(Constants.banner);

        BaseCommand baseCommand = new();

        string? startUpCommand = null;
        ConsoleSpinner.Start();
        // The spinner must be stopped before any prompt, or its frames would overwrite the user's
        // typing.
        var toContinue = await LoginEngine.CheckTokenExpirationTime();
        ConsoleSpinner.Stop();

        if (!toContinue)
        {
            // Split into at most six parts, so the password, last, keeps its spaces.
            startUpCommand = StartUpLogin();
            if (startUpCommand != "")
                await baseCommand.InitRootCommand(startUpCommand.Split(' ', 6));
            startUpCommand = null;
        }

        if (args.Length > 0)
            await baseCommand.InitRootCommand(args);
        var history = new List<string>();
        while (true)
        {
            startUpCommand = ConsoleSniffer.GetInput(history);
            // `Split()` with no separator splits on any whitespace, so an empty line still gives
            // one element.
            args = startUpCommand.Split();
            if (args.Length > 0)
                await baseCommand.InitRootCommand(args);
            startUpCommand = null;
        }
    }

    /// <summary>
    /// Any answer other than y or Y returns an empty string, and Main then skips the login command.
    /// </summary>
    private static string StartUpLogin()
    {
        Console.WriteLine("You are not signed in...");
        Console.Write("Press y to sign in right now: ");
        var key = Console.ReadLine()?.ToUpper();

        if (key != "Y")
            return "";

        Console.Write("email: ");
        var email = Console.ReadLine();

        Console.Write("password: ");
        var password = Console.ReadLine();

        // Email and password are placed into the command exactly as typed.
        return $"authorization login --email {email} --password {password}";
    }
}
