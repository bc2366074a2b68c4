/*
 * Adds write operations for IAudited entities: adding one or many, updating with or without
 * tracking, and add-or-update.
 */
using PRINETOR.Domain.Core.Entities.Interface.Audited;
using PRINETOR.Domain.Core.Repositories.Cache;
using System.Threading;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Repositories.Audited
{
    /// <summary>
    /// IRepositoryCache also comes in through IRepository, so both paths share one set of its
    /// members.
    /// </summary>
    public interface IRepositoryAudited<TEntity> : IRepository<TEntity>, IRepositoryCache<TEntity> where TEntity : class, IAudited, new()
    {
        Task<TEntity> AddAsync(TEntity newEntity, CancellationToken cancellationToken = default);
        Task AddRangeAsync(System.Collections.Generic.IEnumerable<TEntity> newEntities);

        TEntity UpdateNoTracking(TEntity entity);
        TEntity Update(TEntity entity);
        Task AddOrUpdateAsync(TEntity entity, CancellationToken cancellationToken = default);
    }
}
