/*
 * Exposes one process-wide dictionary from Type to object, created by the static constructor.
 */
namespace PRINETOR.Domain.Core.Utilities.Base;
public class BaseSingleton
{
    static BaseSingleton()
    {
        AllSingletons = new Dictionary<Type, object>();
    }
    public static IDictionary<Type, object> AllSingletons { get; }
}
