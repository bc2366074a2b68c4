/*
 * Issues a token for a username, given either a plain password or a password hash.
 */
using PRINETOR.Domain.Core.Identity.Models;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Identity
{
    public interface ITokenService
    {
        Task<TokenDto> CreateTokenAsync(string username, string password);
        Task<TokenDto> CreateTokenFromQrCodeAsync(string username, string passwordHash);
    }
}
