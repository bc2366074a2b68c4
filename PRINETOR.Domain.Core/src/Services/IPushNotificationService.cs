/*
 * Sends a titled message to a list of device ids and reports a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Services
{
    public interface IPushNotificationService
    {
        Task<bool> SendNotification(string title, string message, IList<string> deviceIds);
    }
}
