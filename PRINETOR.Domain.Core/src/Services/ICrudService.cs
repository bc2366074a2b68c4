/*
 * Generic service contract to list all items, fetch one by string id, add-or-update and delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Services
{
    public interface ICrudService<T>
    {
        Task<IList<T>> GetAsync();
        Task<T> GetByIdAsync(string id);
        Task AddOrUpdateAsync(T entity);
        Task DeleteAsync(T entity);
    }
}
