/*
 * Settable implementation of IServiceConfig, bound from the section named in its attribute and
 * registered for the interface in DependencyFactory.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator.Config
{
    /// <inheritdoc />
    [ConfigSection("ServiceConfig")]
    public class ServiceConfig: IServiceConfig
    {
        /// <inheritdoc />
        public TimerOptions Timer { get; set; }
        public IEnumerable<NotificationConfig> NotificationConfigs { get; set; }
        public IEnumerable<string> NotificationQueues { get; set; }
        /// <summary>
        /// When null, CoreService falls back to the current culture's full date and time pattern.
        /// </summary>
        public string NotificationTimeFormat { get; set; }
    }
}
