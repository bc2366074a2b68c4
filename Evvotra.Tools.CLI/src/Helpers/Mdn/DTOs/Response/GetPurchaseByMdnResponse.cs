/*
 * Carries one purchase found for an MDN: its id, the MDN and SIM, the plan SKU, and optional start
 * and end moments with their UTC offsets.
 */
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;
using System;

namespace Evvotra.Tools.CLI.Helpers.Mdn.DTOs.Response;

public class GetPurchaseByMdnResponse : IResponseDto
{
    public string? Id { get; set; }
    public string? Mdn { get; set; }
    public string? Sim { get; set; }
    public string? PlanSku { get; set; }
    public DateTimeOffset? StartDate { get; set; }
    public DateTimeOffset? EndDate { get; set; }
}
