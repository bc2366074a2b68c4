using System.Diagnostics;
using Evvotra.Tools.CLI.Tools;
using Xunit;

namespace Evvotra.Tests;

/// <summary>
/// The CLI's commands run through BaseCommand against the backend stand-in; the CLI prints its
/// replies lower-cased.
/// </summary>
public class CommandTests(CommandFixture cli) : IClassFixture<CommandFixture>
{
    [Fact]
    public async Task Start_ShowsBannerOffersSignInRunsTheArgumentsAndPrompts()
    {
        // Input, output and error are redirected so the test can type the answers and read
        // everything the program prints.
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "Evvotra.Tools.CLI.dll"), "commission", "details", "--sku", "UNL-40" })
            start.ArgumentList.Add(arg);
        start.Environment["XDG_CONFIG_HOME"] = Directory.CreateTempSubdirectory("evvotra-start-").FullName;
        using var program = Process.Start(start)!;
        // "y" accepts the sign-in offer, and the next two lines answer the email and password
        // prompts.
        await program.StandardInput.WriteAsync($"y\n{CommandFixture.Email}\n{CommandFixture.Password}\n");
        program.StandardInput.Close();

        // The >>> prompt reads keys from a terminal, so without one the program stops there.
        var output = await program.StandardOutput.ReadToEndAsync();
        await program.WaitForExitAsync();

        Assert.Contains(@"|____/ \___/ \___/|_| |_| |_(_)___/|____/", output);
        Assert.Contains("You are not signed in...", output);
        Assert.Contains($"Welcome, {CommandFixture.Email}!", output);
        // Commission details appear only if the command given as arguments ran after the sign-in.
        Assert.Contains("\"description\": \"unlimited talk and text\"", output);
        Assert.EndsWith(">>>", output.TrimEnd());
    }

    [Fact]
    public async Task Login_SavesTokenAndWelcomesUser()
    {
        // Signing in again on the shared fixture replaces the session that the other tests use.
        var output = cli.Run("", "authorization", "login", "--email", CommandFixture.Email, "--password", CommandFixture.Password);

        Assert.Contains($"Welcome, {CommandFixture.Email}!", output);
        Assert.Contains("\"status\": true", output);
        // The token is saved under XDG_CONFIG_HOME, which the fixture pointed at its temporary
        // folder.
        Assert.True(File.Exists(Path.Combine(cli.ConfigHome, "Evvotra.Tools.CLI", "evvotra.json")));
        Assert.StartsWith("Bearer ", Constants.SessionToken["Authorization"]);
        Assert.True(await LoginEngine.CheckTokenExpirationTime());
    }

    [Fact]
    public void Login_WithWrongPassword_IsRefusedAndKeepsTheSession()
    {
        // The reference is kept so that Assert.Same can prove a refused sign-in leaves the session
        // object itself in place.
        var session = Constants.SessionToken;

        var output = cli.Run("", "authorization", "login", "--email", CommandFixture.Email, "--password", "wrong");

        Assert.DoesNotContain("Welcome", output);
        Assert.Contains("\"status\": false", output);
        Assert.Same(session, Constants.SessionToken);
    }

    [Fact]
    public void DeviceCheck_SendsTheTypeAndTells4GSupport()
    {
        var output = cli.Run("", "device", "check", "--imei", "356938035643809", "--type", "red");

        Assert.Contains("\"model\": \"pixel 8\"", output);
        Assert.Contains("\"devicestatus\": \"works on red with 4g\"", output);
    }

    [Fact]
    public void DeviceCheck_WithAnotherType_AsksToCheckIt()
    {
        var output = cli.Run("", "device", "check", "--imei", "356938035643809", "--type", "blue");

        // The whole output is only this message, with no reply from the backend.
        Assert.Equal("Please check the type...", output.Trim());
    }

    [Fact]
    public void Activation_ReadsTheRequestFromTheConsole()
    {
        // Each console line is one "key": "value" pair, and the empty line ends the request.
        var output = cli.Run(CommandFixture.ActivationInput("5552000001", "jane@customer.example"), "mdn", "activation");

        Assert.Contains("\"mdn\": \"5552000001\"", output);
        Assert.Contains("\"priceplanid\": \"pp-1\"", output);
        Assert.Contains("\"resellerclientid\": \"c-1\"", output);
        Assert.Contains("\"resellerid\": \"u-1\"", output);

        // An empty first line sends an empty request, which the backend refuses.
        Assert.Contains("\"status\": false", cli.Run("\n", "mdn", "activation"));
    }

    [Fact]
    public void Ported_EchoesTheLosingCarrierAccount()
    {
        var output = cli.Run("{\n\"numberToPort\": \"5553000001\",\n\"sim\": \"8902\"\n\"planSku\": \"BASIC-15\"\n\"clientEmail\": \"john@customer.example\"\n\"portableFromFirstName\": \"John\"\n\"portableFromAccountNumber\": \"ACC-9\"\n}\n\n",
            "mdn", "ported");

        Assert.Contains("\"mdn\": \"5553000001\"", output);
        Assert.Contains("\"portfirstname\": \"john\"", output);
        Assert.Contains("\"portaccountnumber\": \"acc-9\"", output);
        Assert.Contains("\"priceplanid\": \"pp-2\"", output);
    }

    [Fact]
    public void Disconnect_EndsThePlan()
    {
        var mdn = cli.Activate();

        var output = cli.Run("", "mdn", "disconnect", "--mdn", mdn);

        // Disconnecting reports the line's current plan as the old one and no new plan.
        Assert.Contains("\"oldplanid\": \"pp-1\"", output);
        Assert.Contains("\"newplanid\": null", output);
        Assert.Contains("\"updateoption\": \"disconnect\"", output);
    }

    [Fact]
    public void Reconnect_RestoresThePlan()
    {
        var mdn = cli.Activate();
        cli.Run("", "mdn", "disconnect", "--mdn", mdn);

        var output = cli.Run("", "mdn", "reconnect", "--mdn", mdn);

        Assert.Contains("\"newplanid\": \"pp-1\"", output);
        Assert.Contains("\"updateoption\": \"reconnect\"", output);
    }

    [Fact]
    public void Update_ChangesThePlan()
    {
        var mdn = cli.Activate();

        // The type given here comes back as updateOption.
        var output = cli.Run("", "mdn", "update", "--mdn", mdn, "--sku", "BASIC-15", "--type", "Immediate");

        Assert.Contains("\"oldplanid\": \"pp-1\"", output);
        Assert.Contains("\"newplanid\": \"pp-2\"", output);
        Assert.Contains("\"updateoption\": \"immediate\"", output);
    }

    [Fact]
    public void Check_ShowsSimAndDevice()
    {
        var mdn = cli.Activate();

        var output = cli.Run("", "mdn", "check", "--mdn", mdn);

        // ActivationInput builds the SIM as "89" plus the MDN and always sends the same IMEI, so
        // the manufacturer comes from that device.
        Assert.Contains($"\"sim\": \"89{mdn}\"", output);
        Assert.Contains("\"mdnstatus\": \"active\"", output);
        Assert.Contains("\"manufacture\": \"google\"", output);
    }

    [Fact]
    public void Purchase_ShowsPlanAndDates()
    {
        var mdn = cli.Activate();

        var output = cli.Run("", "mdn", "purchase", "--mdn", mdn);

        Assert.Contains("\"plansku\": \"unl-40\"", output);
        Assert.Contains($"\"startdate\": \"{DateTime.UtcNow:yyyy-MM-dd}", output);
        // A line that was never disconnected has no end date.
        Assert.Contains("\"enddate\": null", output);
    }

    [Fact]
    public void MdnCommand_OnAnMdnWithoutLine_IsRefused()
    {
        // This MDN lies far above the numbers the fixture's counter hands out, so no test gives it
        // a line.
        var output = cli.Run("", "mdn", "disconnect", "--mdn", "5559999999");

        Assert.Contains("\"status\": false", output);
        Assert.Contains("has no line", output);
    }

    [Fact]
    public void CustomerProfile_ListsTheCustomersLines()
    {
        // The line goes to john so that the profile below has one of its own to list.
        var mdn = cli.Activate("john@customer.example");

        var output = cli.Run("", "customer", "profile", "--email", "john@customer.example");

        Assert.Contains("\"fullname\": \"john roe\"", output);
        // Line endings are made uniform so the text matches on every platform; the eight spaces
        // are the indentation of a field inside a nested object in the printed JSON.
        Assert.Contains($"\"mdn\": \"{mdn}\",\n        \"type\": \"activation\"", output.ReplaceLineEndings("\n"));
    }

    [Fact]
    public void CommissionDetails_ListsThePlansEntries()
    {
        var output = cli.Run("", "commission", "details", "--sku", "UNL-40");

        // UNL-40 has two commission entries, and both are listed.
        Assert.Contains("\"description\": \"unlimited talk and text\"", output);
        Assert.Contains("\"description\": \"unlimited talk and text, prepaid card\"", output);
        Assert.Contains("\"sku\": \"unl-40\"", output);
    }
}
