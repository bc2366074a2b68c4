/*
 * Exposes every entity as a read-only list, and a call to refresh that cached set.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Repositories.Cache
{
    public interface IRepositoryCache<TEntity>
    {
        public Task<IReadOnlyList<TEntity>> GetAllAsync();
        public Task RefreshCacheAsync();
    }
}
