/*
 * Declares role management with a string-to-string role dictionary, plus async create, update and
 * delete by role id.
 */
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Identity
{
    public interface IRoleService
    {
        System.Collections.Generic.Dictionary<string, string> GetRolesDictionary();
        Task<object> CreateAsync(string name);       
        /// <summary>
        /// Returns a flag paired with a string, not a role object.
        /// </summary>
        Task<(bool, string)> FindByIdAsync(string roleId);
        Task<object> UpdateAsync(string roleId, string name);
        Task<object> DeleteAsync(string roleId);
    }
}
