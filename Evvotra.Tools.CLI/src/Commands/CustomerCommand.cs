/*
 * Builds the "customer profile" command, which looks up a customer by email. Its handler obtains
 * an access token from LoginEngine, calls CustomerHelper.GetDetailsAsync with the email and token,
 * and prints the result as indented, lower-cased JSON. It is registered through the one-option
 * SetHandlerCustom, so the spinner runs during the call and exceptions become printed errors.
 */
using Evvotra.Tools.CLI.Extensions;
using Evvotra.Tools.CLI.Helpers.Customer;
using System.CommandLine;
using System.Text.Json;

namespace Evvotra.Tools.CLI.Commands;

public class CustomerCommand
{
    readonly CustomerHelper _customerHelper;

    public Command CustomerRootCommand;
    public Command GetCustomerDetailsCommand;
    public Option<string> customerEmailOption;

    public CustomerCommand()
    {
        CustomerRootCommand = new Command("customer", "Customer API");
        GetCustomerDetailsCommand = new Command("profile", "Get customer details by email");
        customerEmailOption = new Option<string>("--email", "Customer email") { IsRequired = true };

        _customerHelper = new CustomerHelper(
            new PRINETOR.Infrastructure.Services.Abstractions.HttpClient.HttpClientImplementation()
        );

        InitSubCommands();
        InitOptions();
        InitHandlers();
    }

    void InitSubCommands()
    {
        CustomerRootCommand.Add(GetCustomerDetailsCommand);
    }

    void InitOptions()
    {
        GetCustomerDetailsCommand.AddOption(customerEmailOption);
    }

    void InitHandlers()
    {
        // SetHandlerCustom ignores the returned true; only a thrown exception changes what the
        // user sees.
        GetCustomerDetailsCommand.SetHandlerCustom(customerEmailOption, async (email) =>
        {
            var token = await Tools.LoginEngine.GetAccessTokenAsync();
            var result = await _customerHelper.GetDetailsAsync(email, token);
            Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions { WriteIndented = true }).ToLower());

            return true;
        });
    }
}
