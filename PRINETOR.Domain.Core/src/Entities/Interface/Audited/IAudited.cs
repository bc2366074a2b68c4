namespace PRINETOR.Domain.Core.Entities.Interface.Audited;

/// <summary>
/// An entity with a string key whose changes are audited.
/// </summary>
public interface IAudited : IHasKey<string>
{
}
