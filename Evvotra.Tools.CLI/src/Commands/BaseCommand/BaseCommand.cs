/*
 * Builds the tool's top-level command tree and runs it. The constructor creates one instance of
 * each feature command class. InitRootCommand attaches their root commands and two hidden console
 * commands, binds handlers for those two, then parses and runs the given arguments.
 */
using System.CommandLine;
using Evvotra.Tools.CLI.Tools;

namespace Evvotra.Tools.CLI.Commands.BaseCommand
{
    class BaseCommand
    {
        /// <summary>
        /// Hidden commands are left out of help output but still parse and run when typed.
        /// </summary>
        private Command ClearCommand = new Command("clear", "Clear console")
        {
            IsHidden = true,
        };
        private Command ExitCommand = new Command("exit", "")
        {
            IsHidden = true
        };

        private readonly AuthorizationCommand _authorizationCommand;
        private readonly DeviceCommand _deviceCommand;
        private readonly MdnCommand _mdnCommand;
        private readonly CustomerCommand _customerCommand;
        private readonly CommissionPlanCommand _planCommand;

        public BaseCommand()
        {
            _authorizationCommand = new AuthorizationCommand();
            _deviceCommand = new DeviceCommand();
            _mdnCommand = new MdnCommand();
            _customerCommand = new CustomerCommand();
            _planCommand = new CommissionPlanCommand();
        }

        public async Task<int> InitRootCommand(string[] args)
        {
            RootCommand evvotraRootCommand = new RootCommand("")
            {
                _authorizationCommand.AuthorizationRootCommand,
                _deviceCommand.DeviceRootCommand,
                _mdnCommand.MdnRootCommand,
                _customerCommand.CustomerRootCommand,
                _planCommand.CommissionPlanRootCommand,
                ClearCommand,
                ExitCommand
            };

            Handler.SetHandler(
                ClearCommand,
                Console.Clear
            );

            Handler.SetHandler(
                ExitCommand,
                () =>
                {
                    // Ends the process at once with code 0, so the exit code that InvokeAsync
                    // would return is never reached.
                    Environment.Exit(0);
                }
            );

            // Parses args against the tree and runs the matched handler; the integer returned is
            // System.CommandLine's exit code.
            return await evvotraRootCommand.InvokeAsync(args);
        }
    }
}
