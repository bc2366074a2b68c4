/*
 * Exercises HttpClientImplementation against a local server that answers with a fixed status,
 * content type and body and records the last raw request. The tests cover the four verbs with JSON
 * bodies, errors returned as text instead of exceptions, XML replies read into JSON, form and XML
 * posts, and reports of each exchange with the two provider hosts.
 */
using System.Net;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Xml.Serialization;
using PRINETOR.Infrastructure.Services.Abstractions.HttpClient;
using Xunit;

namespace Evvotra.Tests;

public class HttpClientImplementationTests
{
    /// <summary>
    /// Public settable properties let both the JSON and the XML serializers read and write this
    /// class, and ByteExtensionsTests reuses it.
    /// </summary>
    public class Item
    {
        public string? Name { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// These headers are checked in the raw request text to show that they were sent.
    /// </summary>
    static readonly Dictionary<string, string> Headers = new() { ["X-Api-Key"] = "key-1" };

    /// <summary>
    /// A relative Uri such as "items/7" is resolved against this base, and a null Uri sends the
    /// request to "/".
    /// </summary>
    static HttpClientImplementation Client(LoopbackServer server) => new() { BaseUrl = server.Url };

    [Fact]
    public async Task Verbs_SendJsonAndHeaders_AndReadJsonReplies()
    {
        using var server = new LoopbackServer(200, "application/json", """{"name":"widget","count":3}""");
        var client = Client(server);

        var get = await client.GetAsync<Item>(default, new Uri("items/7", UriKind.Relative), Headers);
        Assert.StartsWith("GET /items/7 HTTP/1.1", server.LastRequest);
        Assert.Contains("X-Api-Key: key-1", server.LastRequest);
        // The reply's "name" fills Name even though the case differs.
        Assert.Equal("widget", get.Model!.Name);
        Assert.Equal(3, get.Model.Count);
        Assert.Null(get.Error);

        var put = await client.PutAsync<Item, Item>(new Item { Name = "new", Count = 1 }, default, null, Headers);
        Assert.StartsWith("PUT / HTTP/1.1", server.LastRequest);
        // The request body keeps the property names as declared, capital letters included, and
        // comes last in the raw request.
        Assert.EndsWith("""{"Name":"new","Count":1}""", server.LastRequest);
        Assert.Equal(3, put.Model!.Count);

        var post = await client.PostAsync<Item, Item>(new Item { Name = "p" }, default, null, Headers);
        Assert.StartsWith("POST / HTTP/1.1", server.LastRequest);
        Assert.Contains("X-Api-Key: key-1", server.LastRequest);
        Assert.Contains("application/json", server.LastRequest);
        Assert.Equal("widget", post.Model!.Name);

        // The private inner client is read by reflection before the next call so the test can hold
        // on to it afterwards.
        var inner = typeof(HttpClientImplementation).GetField("_httpClient", BindingFlags.NonPublic | BindingFlags.Instance)!;
        var previous = (HttpClient)inner.GetValue(client)!;
        var delete = await client.DeleteAsync<Item>(default, null, Headers);
        Assert.StartsWith("DELETE / HTTP/1.1", server.LastRequest);
        Assert.Equal("widget", delete.Model!.Name);
        // Each request releases the client of the one before.
        await Assert.ThrowsAsync<ObjectDisposedException>(() => previous.GetAsync(server.Url));
    }

    [Fact]
    public async Task FailedCalls_ComeBackAsErrorText()
    {
        // The body holds a backslash followed by 'n', not a line break; the error checked below
        // has it turned into a real newline.
        using var server = new LoopbackServer(500, "text/plain", "backend down\\nretry");
        var client = Client(server);

        var get = await client.GetAsync<Item>(default);
        var post = await client.PostAsync<Item, Item>(new Item(), default);
        // The dictionary overload sends a form post and reports failure in the same way.
        var form = await client.PostAsync<Item>(new Dictionary<string, string>(), default);

        Assert.All(new[] { get, post, form }, result =>
        {
            Assert.Null(result.Model);
            Assert.Contains("backend down\nretry", result.Error);
        });

        // Nothing answers on port 1 of the loopback address, so the connection fails, and the
        // failure comes back as error text starting "Get: " rather than as an exception.
        var unreachable = await new HttpClientImplementation { BaseUrl = "http://127.0.0.1:1/" }.DeleteAsync<Item>(default);
        Assert.Null(unreachable.Model);
        Assert.StartsWith("Get: ", unreachable.Error);

        // With no BaseUrl the call still returns, with the problem in Error.
        var noBaseUrl = await new HttpClientImplementation().GetAsync<Item>(default);
        Assert.NotNull(noBaseUrl.Error);
    }

    [Fact]
    public async Task XmlReply_IsReadThroughTheXmlFallback()
    {
        using var server = new LoopbackServer(200, "application/xml", "<reply><name>widget</name><count>3</count></reply>");

        var result = await Client(server).GetAsync<JsonObject>(default);

        // An XML reply is read into JSON with the root element as the outer key and every value as
        // a string, so the count is "3" and not 3.
        Assert.Equal("widget", (string?)result.Model!["reply"]!["name"]);
        Assert.Equal("3", (string?)result.Model["reply"]!["count"]);
    }

    [Fact]
    public async Task FormPost_SendsTheFieldsAndReadsAnXmlReply()
    {
        using var server = new LoopbackServer(200, "application/xml", "<reply><status>ok</status></reply>");

        var result = await Client(server).PostAsync<JsonObject>(new Dictionary<string, string> { ["a"] = "1", ["b"] = "x y" }, default);

        Assert.Contains("Content-Type: application/x-www-form-urlencoded", server.LastRequest);
        // Fields are URL-encoded, so the space in "x y" becomes '+'.
        Assert.EndsWith("a=1&b=x+y", server.LastRequest);
        Assert.Equal("ok", (string?)result.Model!["reply"]!["status"]);
    }

    [Fact]
    public async Task XmlModePost_SendsXmlAndReadsAnXmlReply()
    {
        using var server = new LoopbackServer(200, "application/xml", "<reply><status>ok</status></reply>");

        // With isJson false and an XML media type, the body is XmlSerializer output, with the
        // declaration and a root element named after the class.
        var result = await Client(server).PostAsync<Item, JsonObject>(new Item { Name = "w", Count = 2 }, default,
            isJson: false, mediaType: "application/xml");

        Assert.Contains("Content-Type: application/xml", server.LastRequest);
        Assert.Contains("<?xml version=\"1.0\" encoding=\"utf-8\"?><Item", server.LastRequest);
        Assert.Contains("<Name>w</Name><Count>2</Count></Item>", server.LastRequest);
        Assert.Equal("ok", (string?)result.Model!["reply"]!["status"]);
    }

    /// <summary>
    /// Order, Header and Command build a body for the Red host, whose report takes its method name
    /// from the type attribute of Command.
    /// </summary>
    public class Order
    {
        public Header? Header { get; set; }
        public Command? Command { get; set; }
    }

    public class Header
    {
        public string? Agent { get; set; }
    }

    public class Command
    {
        [XmlAttribute("type")]
        public string? Type { get; set; }
    }

    /// <summary>
    /// Envelope and Body build a body for the Purple host, whose expected method name is the name
    /// of the element inside Body.
    /// </summary>
    public class Envelope
    {
        public Header? Header { get; set; }
        public Body? Body { get; set; }
    }

    public class Body
    {
        public Header? ActivateLine { get; set; }
    }

    /// <summary>
    /// Each row pairs a host with the provider name and method name that its report should carry.
    /// </summary>
    [Theory]
    [InlineData("wirelessprovisioning.com", "Red", "ChangePlan")]
    [InlineData("oss.vcarecorporation.com", "Purple", "ActivateLine")]
    public async Task ProviderHosts_ReportTheExchange(string host, string provider, string method)
    {
        using var proxy = new LoopbackServer(500, "application/xml", "<fault><reason>busy</reason></fault>");
        var previousProxy = HttpClient.DefaultProxy;
        // The default proxy sends requests for these real hostnames to the loopback server
        // instead; it is shared by the whole process, so the finally block puts it back.
        HttpClient.DefaultProxy = new WebProxy(proxy.Url);
        try
        {
            var reports = new List<ProviderRequestResultDto>();
            var client = new HttpClientImplementation { BaseUrl = $"http://{host}/api", ActionProviderRequestResult = reports.Add };
            object entity = provider == "Red"
                ? new Order { Header = new Header { Agent = "a" }, Command = new Command { Type = "ChangePlan" } }
                : new Envelope { Header = new Header(), Body = new Body { ActivateLine = new Header { Agent = "a" } } };

            var result = await client.PostAsync<object, JsonObject>(entity, default, isJson: false);

            // A request that goes through a proxy carries the full URL in its request line.
            Assert.StartsWith($"POST http://{host}/api HTTP/1.1", proxy.LastRequest);
            var report = Assert.Single(reports);
            Assert.Equal(provider, report.ProviderName);
            Assert.Equal(method, report.MethodName);
            Assert.Contains("<reason>busy</reason>", report.Result);
            // The recorded request text runs over more than one line.
            Assert.Contains("\n", report.Request);
            Assert.Contains("busy", result.Error);

            await new HttpClientImplementation { BaseUrl = "http://sub.wirelessprovisioning.com/api", ActionProviderRequestResult = reports.Add }
                .PostAsync<object, JsonObject>(entity, default, isJson: false);
            // A subdomain of the Red host adds no report, so the count stays at one.
            Assert.Single(reports);

            // A JSON post answered OK keeps its reply.
            using var ok = new LoopbackServer(200, "application/json", """{"name":"widget","count":3}""");
            HttpClient.DefaultProxy = new WebProxy(ok.Url);
            // No report action is set here, and a JSON post to a provider host that is answered
            // with 200 keeps its reply.
            var json = await new HttpClientImplementation { BaseUrl = $"http://{host}/api" }.PostAsync<Item, Item>(new Item(), default);
            Assert.Null(json.Error);
            Assert.Equal("widget", json.Model!.Name);
        }
        finally
        {
            HttpClient.DefaultProxy = previousProxy;
        }
    }
}
