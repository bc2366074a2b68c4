/*
 * Contract for the request helper: each verb returns a ResultResponse holding either a
 * deserialized Model or an Error text, and the instance is disposable.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PRINETOR.Infrastructure.Services.Abstractions.HttpClient;
using PRINETOR.Infrastructure.Services.Abstractions.Model;

namespace PRINETOR.Infrastructure.Services.Abstractions.Interfaces;

public interface IHttpClient : IDisposable
{
    /// <summary>
    /// Invoked by HttpClientImplementation's typed PostAsync to report exchanges with provider
    /// hosts.
    /// </summary>
    Action<ProviderRequestResultDto>? ActionProviderRequestResult { get; set; }
    /// <summary>
    /// The base address every request is rooted at; set it before calling any verb.
    /// </summary>
    string? BaseUrl { get; set; }

    public Task<ResultResponse<TResult>> GetAsync<TResult>(CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null)
        where TResult : class;

    Task<ResultResponse<TResult>> PutAsync<TModel, TResult>(TModel entity,
        CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null)
        where TResult : class;

    /// <summary>
    /// With isJson false the entity is sent as XML; mediaType labels the body independently of that
    /// flag.
    /// </summary>
    public Task<ResultResponse<TResult>> PostAsync<TModel, TResult>(TModel entity, CancellationToken cancellationToken,
        Uri? requestUri = null, IDictionary<string, string>? customHeaders = null, bool isJson = true,
        string mediaType = "application/json") where TResult : class;

    /// <summary>
    /// Form overload: the dictionary is sent as form fields, and in HttpClientImplementation the
    /// reply is read as XML.
    /// </summary>
    Task<ResultResponse<TResult>> PostAsync<TResult>(IDictionary<string, string> entity,
        CancellationToken cancellationToken,
        Uri? requestUri = null,
        string mediaType = "application/x-www-form-urlencoded") where TResult : class;

    Task<ResultResponse<TResult>> DeleteAsync<TResult>(CancellationToken cancellationToken,
        Uri? requestUri = null,
        IDictionary<string, string>? customHeaders = null)
        where TResult : class;
}
