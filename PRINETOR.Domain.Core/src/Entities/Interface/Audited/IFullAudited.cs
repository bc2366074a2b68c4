namespace PRINETOR.Domain.Core.Entities.Interface.Audited;

/// <summary>
/// An audited entity that is also soft-deleted rather than removed.
/// </summary>
public interface IFullAudited : IAudited
{
}
