/*
 * Base repository for string-keyed entities that exposes its unit of work, read-only and
 * change-tracking queries, and lookup by id.
 */
using PRINETOR.Domain.Core.Entities.Interface;
using PRINETOR.Domain.Core.Repositories.Cache;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Repositories
{
    public interface IRepository<TEntity> : IDisposable, IRepositoryCache<TEntity> where TEntity : class, IHasKey<string>, new()
    {
        IUnitOfWork UnitOfWork
        {
            get;
        }
        //Query
        IQueryable<TEntity> GetReadOnlyQuery();
        IQueryable<TEntity> GetChangeTrackingQuery();
        /// <summary>
        /// Takes the key parts as a params array.
        /// </summary>
        Task<TEntity> FindByIdAsync(params object[] id);
        /// <summary>
        /// Id of the current user, as the repository sees it.
        /// </summary>
        string CurrentUserId { get; }
    }
}
