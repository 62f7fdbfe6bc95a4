/*
 * On each timer tick, reads message expiration records from the message agent, decides for each
 * whether it has crossed a notification threshold, and sends the resulting situation messages to
 * the configured queues in one batch. ExecuteAsync only starts the base-class timer, and the
 * repeated work is in OnTimerElapsed. Thresholds depend on how long a message is displayed in
 * total, and panel details come from the status map. BuildSituation turns a record into a
 * situation whose deduplication key is remembered in memory once a send succeeds, so each
 * threshold fires once per message.
 */
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator.Config;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels.Notifications;

namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator
{
    public class CoreService : HostedServiceBase
    {
        private readonly IMessageBroker messageBroker;
        private readonly IStatusMap statusMap;
        private readonly IVmsMessageAgent vmsMessageAgent;
        private readonly IJsonSerializer jsonSerializer;
        /// <summary>
        /// Deduplication keys of situations already sent successfully, oldest first. Checked before
        /// a situation is queued and trimmed to the newest 10000 after each tick. Held only in this
        /// instance's memory.
        /// </summary>
        private List<string> sendedCache = new List<string>();
        private IServiceConfig config;

        public CoreService(IServiceConfig config, IMessageBroker messageBroker, IStatusMap statusMap, IVmsMessageAgent vmsMessageAgent, IJsonSerializer jsonSerializer)
            : base()
        {
            // Only config is null-checked; the other dependencies are stored as given.
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            this.messageBroker = messageBroker;
            this.statusMap = statusMap;
            this.vmsMessageAgent = vmsMessageAgent;
            this.jsonSerializer = jsonSerializer;
        }

        /// <summary>
        /// Returns a completed task right after starting the timer with the configured options.
        /// </summary>
        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        protected override void OnTimerElapsed(object state)
        {
            // Without a MessageExpiring entry the tick does nothing; this also keeps the First
            // call in BuildSituation from throwing.
            if (config.NotificationConfigs.FirstOrDefault(c => c.UseCase == NotificationUseCase.MessageExpiring) == null)
                return;
            
            var currentTime = Clock.Now;
            var messages = new SituationCollection { Items = new List<SituationMessage>() };

            foreach (var msgExp in vmsMessageAgent.SelectMessageExpirationInfos())
            {
                // Total display span from start to end, which picks the thresholds below.
                var display = msgExp.EndPeriod - msgExp.StartPeriod;
                // Minutes left until the message ends, measured from Clock.Now after converting
                // the end to UTC; negative once the end has passed.
                var duration = (msgExp.EndPeriod.ToUniversalTime() - currentTime).TotalMinutes;
                var notificationTimers = new List<int>();
                // Thresholds in minutes by display span: up to 2 hours gives 10, up to 24 gives
                // 30, up to 48 gives 60, and anything longer gives both 60 and 3600.
                if (display.TotalHours <= 2.0)
                {
                    notificationTimers.Add(10);
                }
                else if (display.TotalHours <= 24.0)
                {
                    notificationTimers.Add(30);
                }
                else if (display.TotalHours <= 48.0)
                {
                    notificationTimers.Add(60);
                }
                else if (display.TotalHours > 48.0)
                {
                    notificationTimers.Add(60);
                    notificationTimers.Add(3600);
                }
                // Smallest threshold first, and an already-sent one falls through to the next
                // larger. For a 72-hour message, with 3000 minutes left only 3600 matches and is
                // sent. With 50 minutes left, 60 matches with a new key and is sent. After that
                // both keys are cached and nothing more goes out.
                foreach (int xMinutes in notificationTimers.OrderBy(x => x))
                {
                    if (duration <= xMinutes)
                    {
                        // An unknown panel skips the whole record, not just this threshold.
                        var panel = statusMap.Asset.Get(msgExp.PanelGuid.ToString());
                        if (panel == null)
                            break;

                        var message = BuildSituation(msgExp.MsgDescription, msgExp.Sender, panel, msgExp.StartPeriod, msgExp.EndPeriod, xMinutes);
                        // At most one new situation is queued per record per tick. The key
                        // includes the threshold, so each threshold can fire once.
                        if (!sendedCache.Contains(message.DeduplicationKey))
                        {
                            messages.Items.Add(message);
                            Logger.Info("Found expiring message " + jsonSerializer.Serialize(message.Parameters));
                            break;
                        }
                    }
                }
            }
            // Keys are cached only if the broker reports success, so a batch that was not sent is
            // rebuilt and retried on the next tick.
            if (messages.Any() && messageBroker.Send(this.config.NotificationQueues.ToArray(), messages))
            {
                sendedCache.AddRange(messages.Items.Select(s => s.DeduplicationKey));
            }
            // Keeps the newest keys by dropping from the front; a key dropped this way no longer
            // suppresses a repeat.
            const int cacheMaxSize = 10000;
            if(sendedCache.Count > cacheMaxSize)
                sendedCache = sendedCache.Skip(sendedCache.Count - cacheMaxSize).Take(cacheMaxSize).ToList();
        }
        
        /// <summary>
        /// Builds one situation for a record and threshold, taking the type and subtype codes from
        /// the MessageExpiring config entry.
        /// </summary>
        private SituationMessage BuildSituation(string msgDescription, string sender, Asset panel, DateTime startTime, DateTime endTime, int xMinutes)
        {
            var notificationConfig = this.config.NotificationConfigs.First(c => c.UseCase == NotificationUseCase.MessageExpiring);
            // The deduplication key joins panel Uid, description, start and end in round-trip
            // format, and the threshold. The panel name falls back from Description to Code,
            // ExternalId, then Id. Times are shown in local time, using NotificationTimeFormat or
            // the current culture's full date and time pattern.
            return new SituationMessage
            {
                Sender = new Sender
                {
                    Id = 1,
                    Description = "MessageExpirationNotificator",
                    Type = new SenderType()
                    {
                        Name = "MessageExpirationNotificator",
                        Description = "MessageExpirationNotificator"
                    },
                },
                SituationTime = Clock.Now,
                TypeCode = notificationConfig.SituationMessageType,
                SubTypeCode = notificationConfig.SituationMessageSubType,
                DeduplicationKey = $"{panel.Uid}_{msgDescription}_{startTime:O}_{endTime:O}_{xMinutes}",
                Parameters = new List<Parameter>
                {
                    new Parameter("OBJECTID", panel.Uid),
                    new Parameter("MSGDESCRIPTION", msgDescription ?? String.Empty),
                    new Parameter("SENDER", sender ?? String.Empty),
                    new Parameter("DMSNAME", panel.Description ?? panel.Code ?? panel.ExternalId ?? panel.Id.ToString()),
                    new Parameter("STARTTIME", startTime.ToLocalTime().ToString(this.config.NotificationTimeFormat ?? CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)),
                    new Parameter("ENDTIME", endTime.ToLocalTime().ToString(this.config.NotificationTimeFormat ?? CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern)),
                    new Parameter("XMINUTES", xMinutes.ToString())
                }
            };
        }
    }
}
