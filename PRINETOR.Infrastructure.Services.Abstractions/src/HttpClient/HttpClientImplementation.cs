/*
 * Sends HTTP requests and turns each reply into a ResultResponse, catching every exception into
 * Error. Each verb method first calls HeaderHttpClient, which gets a new
 * System.Net.Http.HttpClient from Client, rooted at BaseUrl, and adds any custom headers. The
 * method then sends, reads the body as a string and fills either Model or Error. GET, PUT and
 * DELETE share PrepareResponse, which tries JSON and then XML, while the two POST overloads parse
 * the reply themselves.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Newtonsoft.Json;
using PRINETOR.Domain.Core.Extensions;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model;
using System.Collections.Generic;
using System.Linq;

namespace PRINETOR.Infrastructure.Services.Abstractions.HttpClient;

/// <summary>
/// Every request builds a new System.Net.Http.HttpClient from BaseUrl and stores it in _httpClient,
/// disposing the previous one. Dispose releases the most recent one.
/// </summary>
public sealed class HttpClientImplementation : IHttpClient
{
    /// <summary>
    /// Set by Dispose(bool), so a second Dispose or the finalizer does nothing more.
    /// </summary>
    private bool _disposed;
    private System.Net.Http.HttpClient? _httpClient;

    /// <summary>
    /// Must hold an absolute URL before any request, because Client passes it to the Uri
    /// constructor. A null or relative value throws there and ends up as the call's Error. A null
    /// requestUri goes to this address itself.
    /// </summary>
    public string? BaseUrl { get; set; }
    /// <summary>
    /// Called only by the typed PostAsync, and only when the base host matches one of its two
    /// provider hosts.
    /// </summary>
    public Action<ProviderRequestResultDto>? ActionProviderRequestResult { get; set; }

    public async Task<ResultResponse<TResult>> GetAsync<TResult>(CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null)
        where TResult : class
    {
        var responseModel = new ResultResponse<TResult>();
        try
        {
            _httpClient = HeaderHttpClient(customHeaders);
            var response = await _httpClient.GetAsync(requestUri, cancellationToken);
            await PrepareResponse(requestUri, response, responseModel, cancellationToken);
        }
        catch (Exception e)
        {
            // Reached on network failure, a bad BaseUrl, cancellation or an unparseable success
            // body, so a cancellation comes back as Error instead of being thrown.
            responseModel.Error = $"Get: {requestUri}. {e.Message}";
        }

        return responseModel;
    }

    public async Task<ResultResponse<TResult>> PostAsync<TResult>(IDictionary<string, string> entity,
        CancellationToken cancellationToken,
        Uri? requestUri = null,
        string mediaType = "application/x-www-form-urlencoded") where TResult : class
    {
        var responseModel = new ResultResponse<TResult>();

        try
        {
            _httpClient = HeaderHttpClient();
            // FormUrlEncodedContent sends the dictionary as URL-encoded key=value pairs joined by
            // &.
            var response = await _httpClient.PostAsync(requestUri, new FormUrlEncodedContent(entity),
                cancellationToken);
            var data = await response.Content.ReadAsStringAsync(cancellationToken);

            if (response.IsSuccessStatusCode)
            {
                // The reply is expected to be XML; a success body that is not XML makes LoadXml
                // throw, and the catch below handles it.
                var doc = new XmlDocument();
                doc.LoadXml(data);

                // Newtonsoft turns the XML into JSON keyed by element name, so <r><a>1</a></r>
                // becomes {"r":{"a":"1"}} and TResult needs a property for the root element.
                // System.Text.Json then matches property names case-sensitively by default.
                responseModel.Model = System.Text.Json.JsonSerializer.Deserialize<TResult>(JsonConvert.SerializeObject(doc));
                return responseModel;
            }

            responseModel.Error = $"Get: {requestUri}. {Unescape(data)}";
        }
        catch (Exception e)
        {
            responseModel.Error = $"Get: {requestUri}. {e.Message}";
        }

        return responseModel;
    }

    public async Task<ResultResponse<TResult>> PostAsync<TModel, TResult>(TModel entity,
        CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null, bool isJson = true,
        string mediaType = "application/json") where TResult : class
    {
        var responseModel = new ResultResponse<TResult>();

        try
        {
            _httpClient = HeaderHttpClient(customHeaders);
            // XML mode serializes the entity with ObjectExtensions.Serialize. Otherwise Newtonsoft JSON
            // is used.
            var dto = isJson == false ? entity.Serialize(false) : JsonConvert.SerializeObject(entity);

            // The media type is not derived from isJson, so an XML post needs a matching mediaType
            // passed in.
            using var content = new StringContent(dto, Encoding.UTF8, mediaType);
            var response = await _httpClient.PostAsync(requestUri, content, cancellationToken);
            var data = await response.Content.ReadAsStringAsync(cancellationToken);
            // The host comes from BaseAddress, that is from BaseUrl, so an absolute requestUri to
            // another host does not change whether the exchange is reported.
            var host = _httpClient.BaseAddress?.Host;
            // The comparison is exact, so a host with an extra prefix such as www is not reported.
            if (host == "wirelessprovisioning.com" || host == "oss.vcarecorporation.com")
            {
                var provider = host.Contains("wirelessprovisioning") ? "Red" : "Purple";
                // The exchange is reported before the status check, so failed replies are reported
                // too. GetProviderMethod expects XML, so a JSON body sent to these hosts is reported
                // with an empty method name.
                var methodName = GetProviderMethod(dto);
                // The handler runs inside the try, so an exception it throws turns even a
                // successful reply into an Error.
                ActionProviderRequestResult?.Invoke(new ProviderRequestResultDto
                {
                    Request = FormatXml(dto),
                    Result = FormatXml(data),
                    MethodName = methodName,
                    ProviderName = provider
                });
            }

            if (response.IsSuccessStatusCode)
            {
                if (isJson == false)
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(data);

                    var jsonText = JsonConvert.SerializeObject(doc);
                    responseModel.Model = jsonText.Deserialize<TResult>();
                }
                else
                    responseModel.Model = data.Deserialize<TResult>();

                return responseModel;
            }

            responseModel.Error = $"Get: {requestUri}. {Unescape(data)}";
        }
        catch (Exception e)
        {
            responseModel.Error = $"Get: {requestUri}. {e.Message}";
        }

        return responseModel;
    }

    public async Task<ResultResponse<TResult>> PutAsync<TModel, TResult>(TModel entity,
        CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null)
        where TResult : class
    {
        var responseModel = new ResultResponse<TResult>();
        try
        {
            _httpClient = HeaderHttpClient(customHeaders);
            using var content =
                new StringContent(JsonConvert.SerializeObject(entity), Encoding.UTF8, "application/json");
            var response = await _httpClient.PutAsync(requestUri, content, cancellationToken);
            // PrepareResponse fills Model or Error. A body that the Deserialize extension rejects
            // and that is not XML either throws out of it into the catch below.
            await PrepareResponse(requestUri, response, responseModel, cancellationToken);
        }
        catch (Exception e)
        {
            responseModel.Error = $"Get: {requestUri}. {e.Message}";
        }

        return responseModel;
    }

    public async Task<ResultResponse<TResult>> DeleteAsync<TResult>(CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null)
        where TResult : class
    {
        var responseModel = new ResultResponse<TResult>();
        try
        {
            _httpClient = HeaderHttpClient(customHeaders);
            var response = await _httpClient.DeleteAsync(requestUri, cancellationToken);
            await PrepareResponse(requestUri, response, responseModel, cancellationToken);
        }
        catch (Exception e)
        {
            responseModel.Error = $"Get: {requestUri}. {e.Message}";
        }

        return responseModel;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private System.Net.Http.HttpClient HeaderHttpClient(IDictionary<string, string>? customHeaders = null)
    {
        var client = Client();
        if (customHeaders == null || !customHeaders.Any())
            return client;

        // The headers go on the new client's DefaultRequestHeaders, so they do not carry over to
        // later requests. TryAddWithoutValidation skips format checks, and a header it rejects is
        // dropped silently.
        foreach (var (key, value) in customHeaders)
            client.DefaultRequestHeaders.TryAddWithoutValidation(key, value);

        return client;
    }

    private static async Task PrepareResponse<TResult>(Uri? requestUri, HttpResponseMessage response,
        ResultResponse<TResult> responseModel,
        CancellationToken cancellationToken) where TResult : class
    {
        string data = await response.Content.ReadAsStringAsync(cancellationToken);

        if (response.IsSuccessStatusCode)
        {
            try
            {
                // JSON is tried first, and any exception from it switches to the XML path.
                responseModel.Model = data.Deserialize<TResult>();
            }
            catch
            {
                // If the body is not XML either, LoadXml throws and the calling verb method
                // records the message as Error.
                var doc = new XmlDocument();
                doc.LoadXml(data);

                var json = JsonConvert.SerializeObject(doc);
                responseModel.Model = json.Deserialize<TResult>();
            }
        }
        else
            responseModel.Error = $"Get: {requestUri}. {Unescape(data)}";
    }

    ~HttpClientImplementation()
    {
        // Only the flag is set here, because during finalization the managed client may already
        // have been finalized.
        Dispose(false);
    }

    private void Dispose(bool disposing)
    {
        if (_disposed)
            return;

        if (disposing)
        {
            _httpClient?.Dispose();
            _httpClient = null;
        }

        _disposed = true;
    }

    private System.Net.Http.HttpClient Client()
    {
        // The previous request's client is disposed before a new one replaces it.
        _httpClient?.Dispose();
        var client = new System.Net.Http.HttpClient();

        client.BaseAddress = new Uri(BaseUrl!);

        return client;
    }

    /// <summary>
    /// Takes the method name from the root's last child. For a SOAP-style Body it is the first
    /// element inside it; otherwise it is that child's "type" or "Type" attribute. A missing
    /// attribute, or a request that is not XML, gives an empty name.
    /// </summary>
    private static string GetProviderMethod(string request)
    {
        try
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(request);
            var methodName = string.Empty;
            // The root's last child decides the name. For
            // <Envelope><Header/><Body><Activate/></Body></Envelope> that child is Body, which
            // gives "Activate". A prefixed name such as soap:Body also matches.
            var node = xmlDocument.DocumentElement.LastChild;
            if (node.Name.Contains("Body"))
            {
                // An empty Body has no FirstChild, so this yields null rather than an empty
                // string.
                methodName = node?.FirstChild?.Name;
            }
            else
            {
                var xmlNode = node?.Attributes?.GetNamedItem("type") ?? node?.Attributes?.GetNamedItem("Type");
                methodName = xmlNode.Value;
            }

            return methodName;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Turns escape sequences such as \n in an error body back into characters, and returns the
    /// text unchanged if it holds one that Regex does not know, such as a Windows path.
    /// </summary>
    private static string Unescape(string data)
    {
        try
        {
            return Regex.Unescape(data);
        }
        catch (ArgumentException)
        {
            return data;
        }
    }

    private static string FormatXml(string xml)
    {
        try
        {
            // Parsing and printing again with XDocument.ToString indents the elements and leaves
            // out any XML declaration.
            var doc = System.Xml.Linq.XDocument.Parse(xml);
            return doc.ToString();
        }
        catch (Exception)
        {
            // Text that is not XML, such as a JSON body, is returned unchanged.
            return xml;
        }
    }
}
