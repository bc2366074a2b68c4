/*
 * Lists two cache modes: none and in-memory.
 */
namespace PRINETOR.Domain.Core.Services.Cache.Models
{
    public enum CacheType
    {
        None,
        Memory
    }
}
