/*
 * Holds the result of checking a SIM and an MDN: both identifiers, their statuses, and the device
 * model and maker, each null when absent.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.Mdn.DTOs.Response;

public class CheckSimByMdnResponse: IResponseDto
{
    public string? Sim { get; set; }
    public string? Mdn { get; set; }
    public string? SimStatus { get; set; }
    public string? MdnStatus { get; set; }
    public string? Model { get; set; }
    public string? Manufacture { get; set; }
}
