/*
 * An empty body posted by ReconnectMdnAsync, serialized as an empty object.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.MdnHelper.DTOs.Request
{
    public class ReconnectMdnRequest : IRequestDto
    {
    }
}
