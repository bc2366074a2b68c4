using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Evvotra.Tools.CLI.Commands.BaseCommand;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Evvotra.Tests;

/// <summary>
/// Starts the backend stand-in on a free loopback port, points the CLI at it, keeps the token
/// folder under a temporary XDG_CONFIG_HOME, and runs commands as Program does.
/// </summary>
public sealed class CommandFixture : IDisposable
{
    public const string Email = "agent@evvotra.example";
    public const string Password = "agent-pass";
    public string ConfigHome { get; } = Directory.CreateTempSubdirectory("evvotra-").FullName;
    readonly BaseCommand _baseCommand = new();
    readonly Process _stub;
    long _lastMdn = 5551000000;

    public CommandFixture()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        Environment.SetEnvironmentVariable("EVVOTRA_API_URL", $"http://127.0.0.1:{port}");
        _stub = Process.Start("dotnet", new[]
        {
            Path.Combine(AppContext.BaseDirectory, "Evvotra.Backend.Stub.dll"),
            "--urls", $"http://127.0.0.1:{port}", "--Logging:LogLevel:Default=Warning"
        });
        for (var tries = 0; ; tries++)
        {
            try { using var client = new TcpClient("127.0.0.1", port); break; }
            catch (SocketException) when (tries < 300) { Thread.Sleep(100); }
        }
        Run("", "authorization", "login", "--email", Email, "--password", Password);
    }

    /// <summary>
    /// Runs one command with the given console input and returns what it printed.
    /// </summary>
    public string Run(string input, params string[] args)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        try { _baseCommand.InitRootCommand(args).GetAwaiter().GetResult(); }
        finally { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
        return output.ToString();
    }

    /// <summary>
    /// The console input of "mdn activation": a line on plan UNL-40 for the client, SIM "89" + MDN.
    /// </summary>
    public static string ActivationInput(string mdn, string clientEmail) =>
        $"\"mdn\": \"{mdn}\"\n\"sim\": \"89{mdn}\"\n\"imei\": \"356938035643809\"\n\"planSku\": \"UNL-40\"\n\"clientEmail\": \"{clientEmail}\"\n\n";

    /// <summary>
    /// Activates a new line for the client and returns its MDN.
    /// </summary>
    public string Activate(string clientEmail = "jane@customer.example")
    {
        var mdn = Interlocked.Increment(ref _lastMdn).ToString();
        Run(ActivationInput(mdn, clientEmail), "mdn", "activation");
        return mdn;
    }

    public void Dispose() => _stub.Kill(true);
}
