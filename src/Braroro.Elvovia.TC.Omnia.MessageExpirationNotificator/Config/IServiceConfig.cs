/*
 * Read-only notifier settings: timer options, situation codes per use case, destination queues,
 * and the format for times shown in notification text.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator.Config
{
    public interface IServiceConfig
    {
        TimerOptions Timer { get; }
        IEnumerable<NotificationConfig> NotificationConfigs { get; }
        IEnumerable<string> NotificationQueues { get; }
        string NotificationTimeFormat { get; }
    }
}
