namespace PRINETOR.Domain.Core.Entities.Interface;

/// <summary>
/// Marks an entity whose key is of type T; the repositories constrain on it.
/// </summary>
public interface IHasKey<T>
{
}
