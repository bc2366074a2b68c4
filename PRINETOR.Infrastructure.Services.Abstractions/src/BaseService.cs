/*
 * Gives services one injected IHttpClient; SetBaseUrl sets its base address and returns it for
 * chaining, while Url builds a new Uri from that address on each read.
 */
using System;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;

namespace PRINETOR.Infrastructure.Services.Abstractions;

public abstract class BaseService : IHttpClientConfigurations
{
    protected BaseService(IHttpClient httpClient)
    {
        HttpClient = httpClient;
    }

    protected IHttpClient HttpClient { get; }
    protected Uri Url => new(HttpClient.BaseUrl);

    public IHttpClient SetBaseUrl(string url)
    {
        HttpClient.BaseUrl = url;
        return HttpClient;
    }
}
