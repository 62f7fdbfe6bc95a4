/*
 * Use cases a notification config entry can name; CoreService acts only on MessageExpiring.
 */
namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator.Config
{
    public enum NotificationUseCase
    {
        MessageExpiring,
    }
}
