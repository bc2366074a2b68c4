/*
 * Sends an email message, with synchronous and asynchronous variants.
 */
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Services
{
    public interface IEmailService
    {
        void SendEmail(IMessageEmail message);
        Task SendEmailAsync(IMessageEmail message);
    }
}
