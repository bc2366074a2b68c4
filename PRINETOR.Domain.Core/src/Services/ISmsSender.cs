/*
 * Sends one SMS message asynchronously.
 */
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Services
{
    public interface ISmsSender
    {
        Task SendAsync(IMessageSms smsMessage); 
    }
}
