/*
 * Exposes the player and notification services from one entry point.
 */
namespace PRINETOR.Infrastructure.Services.Abstractions.OneSignal.Client;

public interface IOneSignalService
{
    IPlayerService PlayerService { get; }
    INotificationService NotificationService { get; }
}
