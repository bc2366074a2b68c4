/*
 * Persistence boundary for saving pending changes, which returns an int.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Repositories
{
    public interface IUnitOfWork
    {
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Opens a transaction, read committed unless another isolation level is given;
        /// CommitTransactionAsync completes it.
        /// </summary>
        Task<IDisposable> BeginTransactionAsync(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted, CancellationToken cancellationToken = default);
        Task CommitTransactionAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Clears tracked changes.
        /// </summary>
        void ClearChangeTracking();
    }
}
