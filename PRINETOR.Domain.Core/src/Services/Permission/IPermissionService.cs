/*
 * Adds a batch of permissions and checks whether a named user may call a given controller action.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Services.Permission
{
    public interface IPermissionService
    {
        Task AddPermission(IEnumerable<Permission> model);
        Task<bool> UserHasPermissionAsync(string username, string controller, string action);
    }
}
