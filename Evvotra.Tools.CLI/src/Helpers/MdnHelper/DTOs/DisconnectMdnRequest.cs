/*
 * An empty request body for a disconnect, which System.Text.Json writes as an empty object.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs
{
    public class DisconnectMdnRequest : IRequestDto
    {
    }
}
