namespace PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

/// <summary>
/// Marks a reply model read through IHttpClient.
/// </summary>
public interface IResponseDto
{
}
