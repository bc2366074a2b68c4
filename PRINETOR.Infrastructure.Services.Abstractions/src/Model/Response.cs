/*
 * Base for reply DTOs that carry a success flag and an optional message.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace PRINETOR.Infrastructure.Services.Abstractions.Model;

public abstract class Response : IResponseDto
{
    public bool Status { get; set; }
    public string? Message { get; set; }
}
