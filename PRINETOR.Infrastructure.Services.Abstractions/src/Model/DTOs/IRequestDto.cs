namespace PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

/// <summary>
/// Marks a request body sent through IHttpClient.
/// </summary>
public interface IRequestDto
{
}
