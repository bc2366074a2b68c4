/*
 * Builds the "device check" command, which checks an IMEI against a device type and a 4G flag. The
 * handler rejects any type outside the supported list before doing network work. It then fetches
 * an access token, fills a CheckDeviceImeiRequest, calls DeviceHelper.CheckDeviceImeiAsync and
 * prints the result as indented, lower-cased JSON. Its options mix string and bool, so it binds
 * through the SetHandlerCustom<T, T2> overload, which does not start the spinner itself.
 */
using Evvotra.Tools.CLI.Extensions;
using Evvotra.Tools.CLI.Helpers.Device;
using Evvotra.Tools.CLI.Helpers.Device.DTOs;
using System.CommandLine;
using System.Text.Json;
using static PRINETOR.Domain.Core.Extensions.StringExtensions;

namespace Evvotra.Tools.CLI.Commands;

public class DeviceCommand
{
    readonly DeviceHelper _deviceHelper;
    public Command DeviceRootCommand;
    public Command CheckCommand;
    public Option<string> imeiOption;
    public Option<string> typeOption;
    public Option<bool> is4GOption;

    public DeviceCommand()
    {
        DeviceRootCommand = new("device", "Device API");
        CheckCommand = new("check", "Check device IMEI");
        imeiOption = new("--imei", "IMEI") { IsRequired = true };
        typeOption = new("--type", "Type") { IsRequired = true };
        is4GOption = new("--is4g", "Is 4G") { IsRequired = true };

        _deviceHelper = new DeviceHelper(
            new PRINETOR.Infrastructure.Services.Abstractions.HttpClient.HttpClientImplementation());

        InitSubCommands();
        InitOptions();
        InitHandlers();
    }

    void InitSubCommands()
    {
        DeviceRootCommand.Add(CheckCommand);
    }

    void InitOptions()
    {
        CheckCommand.AddOption(imeiOption);
        CheckCommand.AddOption(typeOption);
        CheckCommand.AddOption(is4GOption);
        is4GOption.SetDefaultValue(true);
    }

    void InitHandlers()
    {
        CheckCommand.SetHandlerCustom(imeiOption, typeOption, is4GOption, async (imei, type, is4G) =>
         {
             // An unsupported type prints a hint and returns early; the spinner was never started,
             // and the wrapper's finally still calls Stop.
             if (!CheckInputType(type))
             {
                 Console.WriteLine($"Please check the type...");
                 return true;
             }

             // The spinner starts here rather than in the wrapper, so it only spins once the type
             // has passed the check.
             Tools.ConsoleSpinner.Start();
             var token = await Tools.LoginEngine.GetAccessTokenAsync();
             var model = new CheckDeviceImeiRequest();
             model.Type = type.CapitalizeFirst();
             model.Is4G = is4G;
             var result = await _deviceHelper.CheckDeviceImeiAsync(model, imei, token);

             Console.WriteLine(
                 System.Text.Json.JsonSerializer.Serialize(result, new JsonSerializerOptions() { WriteIndented = true })
                 .ToLower());

             return true;
         });
    }

    /// <summary>
    /// Matching ignores case, so "red" or "PURPLE" pass, and any other value, null included, fails.
    /// </summary>
    bool CheckInputType(string input)
    {
        var supportedValues = new List<string> { "Red", "Purple" };
        return supportedValues.Contains(input, StringComparer.OrdinalIgnoreCase);
    }
}
