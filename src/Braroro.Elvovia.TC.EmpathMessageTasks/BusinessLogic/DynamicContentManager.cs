/*
 * Reconciles DNS-type exchange pre-queue messages with the current dynamic content each time
 * ProcessDynamicContent runs. Each live pre-queue message follows one of three paths. If it is
 * past ValidTo, it is marked expired in both pre-queue and queue. If it was never sent
 * (QueueIdSent zero), a queue entry is built. If it was already sent, a queue entry is rebuilt
 * only when its recomputed dynamic text differs from the stored queue text. Building inserts
 * header and details, re-reads the message for its queue id, rewrites dynamic details, then hands
 * the queue to processMessage.
 */
namespace Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Braroro.Elvovia.TC.Libs.Abstractions;
    using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
    using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
    using Braroro.Elvovia.TC.Libs.DataModels;
    using Common;
    using Config;
    #endregion

    public class DynamicContentManager : IDynamicContentManager
    {
        #region Private Fields
        /// <summary>
        /// The constructor rejects null for every dependency, so later calls never check them.
        /// </summary>
        private readonly IVmsMessageAgent vmsMessageAgent;
        private readonly ICheck check;
        private readonly IMessageCompute messageCompute;
        private readonly IProcessMessage processMessage;
        private readonly ITaskDynamicContentConfig config;
        #endregion

        #region Constructors

        public DynamicContentManager(

            IVmsMessageAgent vmsMessageAgent,
            ICheck check,
            IMessageCompute messageCompute,
            IProcessMessage processMessage,
            ITaskDynamicContentConfig config)
        {
            this.vmsMessageAgent = vmsMessageAgent ?? throw new ArgumentNullException(nameof(vmsMessageAgent));
            this.check = check ?? throw new ArgumentNullException(nameof(check));
            this.messageCompute = messageCompute ?? throw new ArgumentNullException(nameof(messageCompute));
            this.processMessage = processMessage ?? throw new ArgumentNullException(nameof(processMessage));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// One exception from any collaborator ends the whole run after logging, so messages not
        /// yet reached wait for the next call.
        /// </summary>
        public void ProcessDynamicContent()
        {
            try
            {
                Logger.Info("Start dynamic content processing");
                // A single reference instant, so every message in the run is judged against the
                // same time.
                var refDate = Clock.Now;
                // Keeps messages neither expired nor deleted whose ValidFrom is strictly before
                // refDate; one whose ValidFrom equals refDate waits for a later run.
                var preQueueMessages =
                                   from m in vmsMessageAgent.Select(VmsMessageType.DNS, VmsMessageSourceType.Exchange, new VmsMessageParameters { })
                                   where !m.IsExpired && !m.IsDeleted && m.ValidFrom < refDate
                                   select m;
                Logger.Info($"Total messages to process : { preQueueMessages.Count()}");
                if (preQueueMessages.Count() > 0)
                {
                    // Dynamic content is read only when there is work, once per run, and shared by
                    // every message below.
                    var dynamicContent = vmsMessageAgent.Select(VmsMessageType.DNS, VmsMessageSourceType.VmsDynamicContent, new VmsMessageParameters { });
                    preQueueMessages.ToList().ForEach(preQueueMessage =>
                    {
                        // Strictly after ValidTo: a message whose ValidTo equals refDate is still
                        // treated as live.
                        if (refDate > preQueueMessage.ValidTo)
                        {
                            Logger.Debug($"Expired prequeue processing: {preQueueMessage.Id}");
                            // The expired message is written twice, pre-queue source first, then
                            // the queue update without a source type.
                            ProcessExpiredPreQueue(preQueueMessage);
                            ProcessExpiredQueue(preQueueMessage);
                        }
                        else if (preQueueMessage.QueueIdSent == 0)
                        {
                            // A zero QueueIdSent sends the message straight to a fresh queue build
                            // with no change check.
                            Logger.Debug($"New Queue processing: {preQueueMessage.Id}");
                            ProcessNewQueue(preQueueMessage, dynamicContent);
                        }
                        else
                        {
                            Logger.Debug($"Old Queue message processing: {preQueueMessage.Id}");
                            // Sent messages are rebuilt only if some dynamic detail's recomputed
                            // text differs; the new queue is built before the expiry update runs.
                            if (CheckChangesDynamicContent(preQueueMessage.Id, dynamicContent))
                            {
                                ProcessNewQueue(preQueueMessage, dynamicContent);
                                ProcessExpiredQueue(preQueueMessage);
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                Logger.Info("End dynamic content processing");
            }
        }
        #endregion

        #region Private Methods

        private void ProcessExpiredPreQueue(VmsMessage message)
        {
            vmsMessageAgent.Update(VmsMessageType.DNS, VmsMessageSourceType.ExpiredVmsPreQueue, VmsMessageCommandType.Update, message);
        }

        private void ProcessExpiredQueue(VmsMessage message)
        {
            vmsMessageAgent.Update(VmsMessageType.DNS, VmsMessageCommandType.Update, message);
        }

        /// <summary>
        /// Insert, then re-read, then rewrite details, then process; any failed step is only
        /// logged, and nothing is retried within this run.
        /// </summary>
        private void ProcessNewQueue(VmsMessage preQueueMessage, IEnumerable<VmsMessage> dynamicContents)
        {
            if (AddVuHeaderDetail(preQueueMessage))
            {
                // Re-reads by Id and uses the stored QueueIdSent, not the in-memory one, which is
                // zero for a message on the new-queue path.
                var vuQueueMessage = vmsMessageAgent.Select(VmsMessageType.DNS, VmsMessageSourceType.Exchange, new VmsMessageParameters { Id = preQueueMessage.Id }).FirstOrDefault();
                if (vuQueueMessage != null)
                {
                    UpdateDynamicContent(vuQueueMessage.QueueIdSent, dynamicContents);
                    if (processMessage.ProcessMessageType(VmsMessageType.DNS, vuQueueMessage.QueueIdSent))
                    {
                        Logger.Debug($"Processing Queue: {vuQueueMessage.QueueIdSent} completed");
                    }
                    else
                    {
                        Logger.Debug($"Processing Queue: {vuQueueMessage.QueueIdSent} NOT completed");
                    }
                }
                else
                {
                    Logger.Debug($"Message PreQueue updated header not founded");
                }
            }
            else
            {
                Logger.Debug($"Message VuQueue header and details not inserted");
            }
        }

        private bool AddVuHeaderDetail(VmsMessage preQueueMessage)
        {
            return vmsMessageAgent.Insert(VmsMessageType.DNS, VmsMessageSourceType.VmsVuHeaderDetail, preQueueMessage);
        }

        /// <summary>
        /// Rewrites every queue detail that has dynamic content, keyed by queue id plus module,
        /// virtual unit, order number and page index; details without dynamic content are left
        /// untouched.
        /// </summary>
        private void UpdateDynamicContent(long vuQueueId, IEnumerable<VmsMessage> dynamicContents)
        {
            bool messageOk = true;
            vmsMessageAgent.SelectDetail(VmsMessageType.DNS, VmsMessageSourceType.VmsVuQueueDetail, new VmsMessageParameters { Id = vuQueueId }).ToList().ForEach(detail =>
            {
                if (check.HasDynamicContent(detail.Message))
                {
                    bool dynamicIsComplete = true;
                    // The out value replaces the true initializer, so completeness comes only from
                    // this computation.
                    string message = messageCompute.GetDynamicContentMessage(detail.Message, dynamicContents, out dynamicIsComplete);
                    var msg = new VmsMessage
                    {
                        Id = vuQueueId,
                        ModuleId = detail.ModuleId,
                        VirtualUnitId = detail.VirtualUnitId,
                        OrderNumber =detail.OrderNumber,
                        PageIndex =detail.PageIndex,
                        Message = message
                    };

                    vmsMessageAgent.Update(VmsMessageType.DNS, VmsMessageSourceType.VmsVuQueueDetail, msg);

                    //Authorize message if all field is not complited underlined charatcter if options is on
                    if (config.AuthOnlyIfHasAllMeasures && !dynamicIsComplete)
                    {
                        // One incomplete detail is enough, and only while AuthOnlyIfHasAllMeasures
                        // is on; later details are still rewritten.
                        messageOk = false;
                    }
                }
            });
            // Example: three dynamic details, one incomplete, option on; all three are updated,
            // then the queue header is re-read and AuthStatus 200 is written with the Status
            // command.
            if (!messageOk)
            {
                var vuQueue = vmsMessageAgent.Select(VmsMessageType.DNS, VmsMessageSourceType.VmsQueue, new VmsMessageParameters { Id = vuQueueId }).FirstOrDefault();
                vuQueue.AuthStatus = 200;
                vmsMessageAgent.Update(VmsMessageType.DNS, VmsMessageSourceType.VmsQueue, VmsMessageCommandType.Status, vuQueue);
            }
        }

        /// <summary>
        /// Returns true at the first pre-queue detail with dynamic content whose recomputed text
        /// differs from its matching queue detail; it returns false when no details exist or
        /// nothing differs.
        /// </summary>
        private bool CheckChangesDynamicContent(long preQueueId, IEnumerable<VmsMessage> dynamicContents)
        {
            bool changed = false;
            var preQueueMessageDetails = vmsMessageAgent.SelectDetail(VmsMessageType.DNS, VmsMessageSourceType.ExchangeDetail, new VmsMessageParameters { Id = preQueueId });
            if (preQueueMessageDetails != null && preQueueMessageDetails.Any())
            {
                // The queue id comes from the first pre-queue detail's QueueIdSent, so all details
                // are assumed to share one queue.
                var vuQueueMessageDetails = vmsMessageAgent.SelectDetail(VmsMessageType.DNS, VmsMessageSourceType.VmsVuQueueDetail, new VmsMessageParameters { Id = preQueueMessageDetails.FirstOrDefault().QueueIdSent });
                if (preQueueMessageDetails.Count() > 0 && vuQueueMessageDetails.Count() > 0)
                {
                    foreach (var detailPreQueue in preQueueMessageDetails)
                    {
                        if (check.HasDynamicContent(detailPreQueue.Message))
                        {
                            // Matches on all four keys; a pre-queue detail with no counterpart is
                            // skipped rather than counted as a change.
                            var detailVuQueue = vuQueueMessageDetails.Where(d => d.ModuleId == detailPreQueue.ModuleId).Where(d => d.VirtualUnitId == detailPreQueue.VirtualUnitId).Where(d => d.OrderNumber == detailPreQueue.OrderNumber).Where(d => d.PageIndex == detailPreQueue.PageIndex).FirstOrDefault();
                            if (detailVuQueue != null)
                            {
                                bool dynamicIsComplete = true;
                                // Only the text is compared; the completeness flag does not affect
                                // the result.
                                if (messageCompute.GetDynamicContentMessage(detailPreQueue.Message, dynamicContents, out dynamicIsComplete) != detailVuQueue.Message)
                                {
                                    changed = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return changed;
        }
        #endregion
    }
}
