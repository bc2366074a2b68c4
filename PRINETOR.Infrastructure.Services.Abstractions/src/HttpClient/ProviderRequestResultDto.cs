/*
 * Carries one reported provider exchange: the formatted request and reply, the method name and the
 * provider label.
 */
namespace PRINETOR.Infrastructure.Services.Abstractions.HttpClient;

public class ProviderRequestResultDto
{
    public string Request { get; set; }
    public string Result { get; set; }
    public string MethodName { get; set; }
    public string ProviderName { get; set; }
}
