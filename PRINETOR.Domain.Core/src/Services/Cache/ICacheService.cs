/*
 * Typed cache keyed by string, with try-get through an out value, set and remove.
 */
namespace PRINETOR.Domain.Core.Services.Cache
{
    public interface ICacheService
    {
        bool TryGet<T>(string cacheKey, out T value);
        T Set<T>(string cacheKey, T value);
        void Remove(string cacheKey);
    }
}
