/*
 * Gives one lazily created instance per T; Lazy's default mode makes creation thread-safe.
 */
namespace PRINETOR.Domain.Core.Utilities;
public sealed class SingletonLazy<T> where T : new()
{
    SingletonLazy() { }
    static readonly Lazy<T> lazy = new(() => new T());

    public static T Instance { get => lazy.Value; }
}
