using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Evvotra.Tests;

/// <summary>
/// A one-reply HTTP server on loopback: it records each request (head and body) and answers every
/// one with the same status, content type and body. Also serves as a proxy, since it answers
/// absolute-URI requests alike.
/// </summary>
public sealed class LoopbackServer : IDisposable
{
    readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    public string Url => $"http://127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}/";
    public string LastRequest { get; private set; } = "";

    public LoopbackServer(int status, string contentType, string body)
    {
        _listener.Start();
        _ = ServeAsync(status, contentType, body);
    }

    async Task ServeAsync(int status, string contentType, string body)
    {
        var reply = Encoding.UTF8.GetBytes(body);
        while (true)
        {
            using var client = await _listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var head = new StringBuilder();
            var length = 0;
            for (var line = await reader.ReadLineAsync(); !string.IsNullOrEmpty(line); line = await reader.ReadLineAsync())
            {
                head.AppendLine(line);
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line["Content-Length:".Length..]);
            }
            var content = new char[length];
            if (length > 0)
                await reader.ReadBlockAsync(content, 0, length);
            LastRequest = head + "\r\n" + new string(content);

            var answer = $"HTTP/1.1 {status} Reply\r\nContent-Type: {contentType}\r\nContent-Length: {reply.Length}\r\nConnection: close\r\n\r\n";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(answer).Concat(reply).ToArray());
        }
    }

    public void Dispose() => _listener.Stop();
}
