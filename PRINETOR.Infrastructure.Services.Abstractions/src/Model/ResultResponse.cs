/*
 * Outcome of one request: Model holds the deserialized body on success and Error the message
 * otherwise. ToString renders it as JSON with System.Text.Json.
 */
using System.Text.Json;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace PRINETOR.Infrastructure.Services.Abstractions.Model;

public class ResultResponse<T> : IResponseDto
{
    public T? Model { get; set; }
    public string? Error { get; set; }
    public string? Content { get; set; }

    public ResultResponse()
    {
        Model = default;
        Error = null;
    }

    public override string ToString()
    {
        return JsonSerializer.Serialize(this);
    }
}
