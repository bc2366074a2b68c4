/*
 * Lists three user lookup modes: by id, email or name.
 */
namespace PRINETOR.Domain.Core.Identity.Models
{
    public enum FindUserByEnumDto
    {
        ById,
        ByEmail,
        ByName
    }
}
