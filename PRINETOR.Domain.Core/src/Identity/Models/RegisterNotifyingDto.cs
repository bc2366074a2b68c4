/*
 * Data holder pairing a nullable id with a nullable user id.
 */
namespace PRINETOR.Domain.Core.Identity.Models;

public class RegisterNotifyingDto
{
    public string? Id { get; set; }
    public string? UserId { get; set; }
}
