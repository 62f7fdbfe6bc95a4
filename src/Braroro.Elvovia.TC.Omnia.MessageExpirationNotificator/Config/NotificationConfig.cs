/*
 * Ties one notification use case to the situation type and subtype codes stamped on the messages
 * it produces.
 */
namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator.Config
{
    public class NotificationConfig
    {
        public NotificationUseCase UseCase { get; set; }
        public int SituationMessageType { get; set; }
        public int SituationMessageSubType { get; set; }
    }
}
