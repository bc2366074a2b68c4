/*
 * Data holder with a single nullable user id.
 */
namespace PRINETOR.Domain.Core.Identity.Models;

public class LogOutDto
{
    public string? UserId { get; set; }
}
