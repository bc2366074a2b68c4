/*
 * Adapts async option handlers to System.CommandLine's SetHandler with shared error handling. Each
 * overload binds the given options and invokes the function inside try. It prints any exception
 * message through LoggerCLI.PrintError instead of letting it escape, and calls ConsoleSpinner.Stop
 * in finally. The one-, two- and three-option overloads with a single type parameter start the
 * spinner before calling the function. The no-option and mixed-type overloads leave starting it to
 * the function. No overload reads the bool the function returns.
 */
using Evvotra.Tools.CLI.Tools;
using System.CommandLine;
using System.Threading.Tasks;

namespace Evvotra.Tools.CLI.Extensions;

public static class CommandExtension
{
    /// <summary>
    /// Wires a handler with no options; the function starts the spinner itself, once it has read
    /// its input, and the spinner stops in finally, even when the call throws.
    /// </summary>
    public static void SetHandlerCustom(this Command command, Func<Task<bool>> function)
    {
        command.SetHandler(
        async () =>
        {
            try
            {
                // The function is called inside try, so an exception thrown before its first await
                // is caught the same way as a faulted task.
                var result = function();
                await result.WaitAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                LoggerCLI.PrintError(ex.Message);
            }
            finally { ConsoleSpinner.Stop(); }
        }
        );
    }

    public static void SetHandlerCustom<T>(this Command command, Option<T> option, Func<T, Task<bool>> function)
    {
        command.SetHandler(
        async (T param) =>
        {
            try
            {
                ConsoleSpinner.Start();
                var result = function(param);
                await result.WaitAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                LoggerCLI.PrintError(ex.Message);
            }
            finally { ConsoleSpinner.Stop(); }
        }, option
        );
    }

    /// <summary>
    /// Both options share the type T, as the string email and password of the login command do.
    /// </summary>
    public static void SetHandlerCustom<T>(this Command command, Option<T> option1, Option<T> option2, Func<T, T, Task<bool>> function)
    {
        command.SetHandler(
        async (T param, T param2) =>
        {
            try
            {
                ConsoleSpinner.Start();
                var result = function(param, param2);
                await result.WaitAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                LoggerCLI.PrintError(ex.Message);
            }
            finally { ConsoleSpinner.Stop(); }
        }, option1, option2
        );
    }

    public static void SetHandlerCustom<T>(this Command command, Option<T> option1, Option<T> option2, Option<T> option3, Func<T, T, T, Task<bool>> function)
    {
        command.SetHandler(
        async (T param, T param2, T param3) =>
        {
            try
            {
                ConsoleSpinner.Start();
                var result = function(param, param2, param3);
                await result.WaitAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                LoggerCLI.PrintError(ex.Message);
            }
            finally { ConsoleSpinner.Stop(); }
        },
        option1, option2, option3
        );
    }

    /// <summary>
    /// The first two options share T and the third has its own T2, matching the device check's
    /// string, string, bool; unlike the single-type overloads, this one does not start the spinner.
    /// </summary>
    public static void SetHandlerCustom<T, T2>(this Command command, Option<T> option1, Option<T> option2, Option<T2> option3, Func<T, T, T2, Task<bool>> function)
    {
        command.SetHandler(
        async (T param, T param2, T2 param3) =>
        {
            try
            {
                var result = function(param, param2, param3);
                await result.WaitAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                LoggerCLI.PrintError(ex.Message);
            }
            finally { ConsoleSpinner.Stop(); }
        },
        option1, option2, option3
        );
    }

    /// <summary>
    /// Writes a yellow "&gt;&gt;&gt;" prompt and then sets the foreground colour to white, whatever
    /// colour was active before.
    /// </summary>
    public static async void DrawInputSymbols()
    {
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.Write(">>>");
        Console.ForegroundColor = ConsoleColor.White;
    }
}
