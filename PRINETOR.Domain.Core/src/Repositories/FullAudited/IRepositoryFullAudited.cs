/*
 * Adds removal to the audited repository for IFullAudited entities: single, no-tracking and range
 * forms.
 */
using PRINETOR.Domain.Core.Entities.Interface.Audited;
using PRINETOR.Domain.Core.Repositories.Audited;

namespace PRINETOR.Domain.Core.Repositories.FullAudited
{
    public interface IRepositoryFullAudited<TEntity> : IRepositoryAudited<TEntity> where TEntity : class, IFullAudited, new()
    {
        void Remove(TEntity entity);
        void RemoveNoTracking(TEntity entity);

        void RemoveRange(System.Collections.Generic.IEnumerable<TEntity> entities);

        /// <summary>
        /// Hard removal is declared apart from Remove, in single and range forms.
        /// </summary>
        void RemoveHard(TEntity entity);
        void RemoveHardRange(System.Collections.Generic.IEnumerable<TEntity> entity);
    }
}
