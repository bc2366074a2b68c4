/*
 * Builds the "commission details" command, which fetches a commission plan by SKU. The handler
 * first gets an access token from LoginEngine. It then passes the SKU and token to
 * CommissionPlanHelper.GetCommissionPlansAsync and prints the result as indented, lower-cased
 * JSON. It binds through the one-option SetHandlerCustom, which starts the console spinner and
 * turns any exception into a printed error line.
 */
using Evvotra.Tools.CLI.Extensions;
using Evvotra.Tools.CLI.Helpers.CommissionPlan;
using System.CommandLine;
using System.Text.Json;

namespace Evvotra.Tools.CLI.Commands;

public class CommissionPlanCommand
{
    readonly CommissionPlanHelper _commissionPlanHelper;
    public Command CommissionPlanRootCommand;
    public Command GetCommissionPlanCommand;
    public Option<string> skuOption;

    public CommissionPlanCommand()
    {
        CommissionPlanRootCommand = new Command("commission", "Commission Plan API");
        GetCommissionPlanCommand = new Command("details", "Get commission plan by SKU");
        // Required, so the parser rejects the command before the handler runs when --sku is
        // absent.
        skuOption = new Option<string>("--sku", "SKU") { IsRequired = true };

        _commissionPlanHelper = new CommissionPlanHelper(
            new PRINETOR.Infrastructure.Services.Abstractions.HttpClient.HttpClientImplementation()
        );

        InitSubCommands();
        InitOptions();
        InitHandlers();
    }

    void InitSubCommands()
    {
        CommissionPlanRootCommand.Add(GetCommissionPlanCommand);
    }

    void InitOptions()
    {
        GetCommissionPlanCommand.AddOption(skuOption);
    }

    void InitHandlers()
    {
        GetCommissionPlanCommand.SetHandlerCustom(skuOption, async (sku) =>
        {
            var token = await Tools.LoginEngine.GetAccessTokenAsync();
            var result = await _commissionPlanHelper.GetCommissionPlansAsync(sku, token);
            Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions { WriteIndented = true }).ToLower());

            return true;
        });
    }
}
