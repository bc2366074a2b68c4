/*
 * Lets a service point its client at a base URL.
 */
namespace PRINETOR.Infrastructure.Services.Abstractions.Interfaces;

public interface IHttpClientConfigurations
{
    IHttpClient SetBaseUrl(string url);
}
