/*
 * Turns stored scenarios into queued panel messages and asks a REST service to activate the panels
 * that received static content. ProcessScenarios walks every enabled, non-deleted scenario, while
 * ProcessScenarioById handles one scenario after a gate in IProcessMessage. For each scenario
 * inside its validity range, ProcessScenario picks the matching periods, or one synthetic period
 * for multi-message scenarios. ProcessScenarioPanels then skips panels that already hold a live
 * scenario message, and ProcessQueueDetail or ProcessQueueDefault inserts either a pre-queue
 * record for dynamic content or a queued static message. Scenarios past their end are marked
 * deleted, and processing failures are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
using Braroro.Elvovia.TC.EmpathMessageTasks.Common;
using Braroro.Elvovia.TC.EmpathMessageTasks.Models;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic
{
    public class ScenarioManager : IScenarioManager
    {
        /// <summary>
        /// All five collaborators are required: the constructor throws ArgumentNullException for
        /// any null, so the methods below use them without null checks.
        /// </summary>
        private readonly IVmsMessageAgent vmsMessageAgent;
        private readonly ICheck check;
        private readonly IProcessMessage processMessage;
        private readonly IRestClient restClient;
        private readonly IJsonSerializer jsonSerializer;

        public ScenarioManager(
            IVmsMessageAgent vmsMessageAgent,
            ICheck check,
            IProcessMessage processMessage,
            IRestClient restClient,
            IJsonSerializer jsonSerializer)
        {
            this.vmsMessageAgent = vmsMessageAgent ?? throw new ArgumentNullException(nameof(vmsMessageAgent));
            this.check = check ?? throw new ArgumentNullException(nameof(check));
            this.processMessage = processMessage ?? throw new ArgumentNullException(nameof(processMessage));
            this.restClient = restClient ?? throw new ArgumentNullException(nameof(restClient));
            this.jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
        }

        /// <summary>
        /// Entry point for a full pass; exceptions are logged and swallowed, so the caller sees no
        /// failure and the end log line always runs.
        /// </summary>
        public void ProcessScenarios()
        {
            try
            {
                Logger.Info($"Start scenario processing");

                // Only scenarios that are neither disabled nor deleted take part;
                // ProcessScenarioById applies the same filter.
                var scenarioList = vmsMessageAgent.Select(VmsMessageType.Scenario, new VmsMessageParameters()).Where(m => m.Disabled == false && !m.IsDeleted);

                Logger.Info($"Total scenario to process : {scenarioList.Count()}");

                scenarioList.ToList().ForEach(scenario => { ProcessScenario(scenario: scenario); });

                // Runs once after the loop with an empty message as parameters. ProcessScenario
                // catches its own exceptions, so a failing scenario does not skip this step, but a
                // failure in the select above does.
                vmsMessageAgent.Update(
                    type: VmsMessageType.Message,
                    sourceType: VmsMessageSourceType.AllRecoveries,
                    commandType: VmsMessageCommandType.Deleted,
                    parameters: new VmsMessage());
            }
            catch (Exception ex)
            {
                Logger.Error(ex: ex);
            }
            finally
            {
                Logger.Info($"End scenario processing");
            }
        }

        /// <summary>
        /// Processes one scenario on demand; nothing happens unless ProcessMessageType accepts this
        /// scenario id, and errors are logged, not thrown.
        /// </summary>
        public void ProcessScenarioById(long scenarioId)
        {
            try
            {
                Logger.Debug($"Start scenario processing by ID. Id: {scenarioId}");

                if (processMessage.ProcessMessageType(vmsMessageType: VmsMessageType.Scenario, id: scenarioId))
                {
                    var parameters = new VmsMessageParameters() { Id = scenarioId };
                    // FirstOrDefault yields null both when no row has this id and when the row is
                    // disabled or deleted, and the warning below reports both cases alike.
                    var scenario = vmsMessageAgent.Select(VmsMessageType.Scenario, parameters).Where(m => m.Disabled == false && !m.IsDeleted).FirstOrDefault();

                    // Start scenario
                    if (scenario != null)
                    {
                        ProcessScenario(scenario: scenario);
                    }
                    else
                    {
                        Logger.Warn($"Scenario not found. May be is deleted or disable. Id: {scenarioId}");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex: ex);
            }
            finally
            {
                Logger.Debug($"End scenario processing by ID. Id: {scenarioId}");
            }
        }

        /// <summary>
        /// Handles one scenario: it collects the panels that got a static message queued and, if
        /// there are any, posts them to the activation endpoint in a single request.
        /// </summary>
        private void ProcessScenario(VmsMessage scenario)
        {
            try
            {
                var panelList = new List<VmsMessage>();
                // Read once so that every range and weekday check in this pass compares against
                // the same instant; the expiry check below reads the clock again.
                var refDate = Clock.Now;

                // Example: a scenario valid from the 1st to the 10th is processed on the 5th,
                // while on the 12th it falls to the else branch and is marked deleted.
                if (refDate.InRange(new DateRange(scenario.ValidFrom, scenario.ValidTo)))
                {
                    if (!scenario.IsMultiMsg)
                    {
                        // Validity periods are fetched per scenario id, and each one carries its
                        // own weekday setting and date range.
                        var periodList = vmsMessageAgent.Select(VmsMessageType.Scenario, VmsMessageSourceType.ScenarioValidityPeriods, new VmsMessageParameters { ScenarioId = scenario.Id });

                        // Every period must match both the weekday and the date range. When
                        // several periods match, the panels queued by each of them are activated.
                        periodList.ToList().ForEach(period =>
                        {
                            if (
                                check.CheckValidityDayOfWeek(weekDays: period.PeriodWeekDay, dayOfWeek: refDate.DayOfWeek) &&
                                refDate.InRange(new DateRange(period.ValidFrom, period.ValidTo)))
                            {
                                Logger.Debug($"Scenario processing: {scenario.Id}");

                                panelList.AddRange(ProcessScenarioPanels(scenario: scenario, period: period));
                            }
                        });
                    }
                    else
                    {
                        // Simulate a period without limits
                        Logger.Debug($"Multi message scenario processing: {scenario.Id}");

                        // Only the dates are set, so queued messages take the scenario's own range
                        // and no weekday check applies.
                        var period = new VmsMessage() { ValidFrom = scenario.ValidFrom, ValidTo = scenario.ValidTo };
                        panelList = ProcessScenarioPanels(scenario: scenario, period: period);
                    }
                }
                else
                {
                    // Deferred deletion. Give time to the user to see the status of the expired scenario.
                    if (Clock.Now > scenario.ValidTo)
                    {
                        Logger.Debug($"Expired scenario processing: {scenario.Id}");
                        vmsMessageAgent.Update(type: VmsMessageType.Scenario, commandType: VmsMessageCommandType.Deleted, parameters: scenario);
                    }
                }

                // Panels that only got a pre-queue dynamic-content record are not in the list,
                // because the queue methods return false for them.
                if (panelList.Count > 0)
                {
                    // The panel records go as one JSON array in a single parameter named
                    // jsonPanelList, sent in a POST to ActivateEmpath that asks for a JSON reply.
                    string jsonPanelList = jsonSerializer.Serialize(panelList.ToArray());

                    var request = restClient.CreateRequest("ActivateEmpath", RestMethod.POST).AddHeaderAccept(RestContentType.Json);
                    request.AddParameter("jsonPanelList", jsonPanelList);

                    bool.TryParse(restClient.SendRequest(request: request).Content?.ReadAsString(), out bool result);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged per scenario, so ProcessScenarios carries on with the next
                // one.
                Logger.Error(ex: ex);
            }
        }

        /// <summary>
        /// Returns the panels of the scenario for which a static message was queued in the given
        /// period, handling each panel on its own.
        /// </summary>
        private List<VmsMessage> ProcessScenarioPanels(VmsMessage scenario, VmsMessage period)
        {
            var panelList = new List<VmsMessage>();

            var panelsGroup = vmsMessageAgent.Select(VmsMessageType.Scenario, VmsMessageSourceType.ScenarioPanels, new VmsMessageParameters { ScenarioId = scenario.Id });

            panelsGroup.ToList().ForEach(panel =>
            {
                // The select already passes the panel id, and the PanelId filter keeps only rows
                // for this exact panel.
                var messageList = vmsMessageAgent.Select(VmsMessageType.Message, VmsMessageSourceType.ScenarioMsg, new VmsMessageParameters() { ScenarioId = scenario.Id, Id = panel.PanelId }).Where(q => q.PanelId == panel.PanelId);

                // A panel is skipped while it holds any ByScenario message that is neither expired
                // nor deleted, so repeated runs do not queue it twice. For example, a panel 7 with
                // one live scenario message is only logged.
                if (messageList.Where(q => q.InsertType.Equals((int)MessageInsertType.ByScenario)).Where(q => !q.IsExpired).Where(q => !q.IsDeleted).ToList().Count == 0)
                {
                    // Detailed scenarios read their content per panel id, and the others read
                    // pattern content per panel style id.
                    if (scenario.IsDetailed)
                    {
                        Logger.Debug($"Detailed scenario processing. Scenario: {scenario.Id} - Panel: {panel.PanelId}");

                        if (ProcessQueueDetail(scenario: scenario, period: period, panel: panel))
                            panelList.Add(panel);
                    }
                    else
                    {
                        Logger.Debug($"Default scenario processing. Scenario: {scenario.Id} - Panel: {panel.PanelId}");

                        if (ProcessQueueDefault(scenario: scenario, period: period, panel: panel))
                            panelList.Add(panel);
                    }
                }
                else
                    Logger.Debug($"Scenario queue already processed. Scenario: {scenario.Id} - Panel: {panel.PanelId}");
            });

            return panelList;
        }

        /// <summary>
        /// Builds a queued message from the scenario's priority and the period's dates, then
        /// inserts it as dynamic pre-queue or static content; it returns true only for the static
        /// insert.
        /// </summary>
        private bool ProcessQueueDetail(VmsMessage scenario, VmsMessage period, VmsMessage panel)
        {
            bool result = false;
            var message = new VmsMessage
            {
                ScenarioId = scenario.Id,
                PanelId = panel.PanelId,
                StatusType = (int)VmsMessageStatusType.Queued,
                Priority = scenario.Priority,
                InsertType = (int)MessageInsertType.ByScenario,
                InsertExtId = scenario.InsertExtId,
                InsertBy = scenario.Id,
                ValidFrom = period.ValidFrom,
                ValidTo = period.ValidTo,
            };
            var messageDetailList = vmsMessageAgent.SelectDetail(VmsMessageType.Scenario, VmsMessageSourceType.ScenarioQueueDetail, new VmsMessageParameters() { Id = scenario.Id }).Where(q => q.PanelId == panel.PanelId);

            // One detail with dynamic content is enough to send the whole message to the pre-queue
            // without image or layout, and the method then returns false.
            if (messageDetailList.ToList().Where(m => check.HasDynamicContent(m.Message)).Count() > 0)
            {
                Logger.Debug($"PreQueue dynamic content insert. Scenario: {scenario.Id} - Panel: {panel.PanelId}");
                vmsMessageAgent.Insert(VmsMessageType.Message, VmsMessageSourceType.PreQueueDynamicContentDetailed, message);
            }
            else
            {
                var messageRootList = vmsMessageAgent.SelectDetail(VmsMessageType.Scenario, VmsMessageSourceType.ScenarioMessageRoot, new VmsMessageParameters() { Id = scenario.Id }).Where(q => q.PanelId == panel.PanelId);

                // Static content needs both a detail row and a root row; if either is missing,
                // nothing is inserted and false is returned.
                if (messageDetailList.ToList().Count > 0 && messageRootList.ToList().Count > 0)
                {
                    Logger.Debug($"Queue static content insert. Scenario: {scenario.Id} - Panel: {panel.PanelId}");

                    // The image comes from the first root row and the layout from the first detail
                    // row; any further rows are not used.
                    message.ImageId = messageRootList.FirstOrDefault().ImageId;
                    message.LayoutId = messageDetailList.FirstOrDefault().LayoutId;

                    vmsMessageAgent.Insert(VmsMessageType.Message, VmsMessageSourceType.QueueStaticContentDetailed, message);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same flow as ProcessQueueDetail, but content is matched by panel style id
        /// instead of panel id, the panel may override the priority, and brightness is set to 100.
        /// </summary>
        private bool ProcessQueueDefault(VmsMessage scenario, VmsMessage period, VmsMessage panel)
        {
            bool result = false;
            // Priority example: a panel priority of 5 is used as is, while 0 or 11 falls back to
            // the scenario's priority.
            var message = new VmsMessage
            {
                ScenarioId = scenario.Id,
                PanelId = panel.PanelId,
                StatusType = (int)VmsMessageStatusType.Queued,
                Priority = panel.Priority > 0 && panel.Priority <= 10 ? panel.Priority : scenario.Priority,
                InsertType = (int)MessageInsertType.ByScenario,
                InsertExtId = scenario.InsertExtId,
                InsertBy = scenario.Id,
                ValidFrom = period.ValidFrom,
                ValidTo = period.ValidTo,
                Brightness = 100
            };
            // Pattern details are filtered by StyleId, so every panel that shares a style gets the
            // same content.
            var messageDetailList = vmsMessageAgent.SelectDetail(VmsMessageType.Scenario, VmsMessageSourceType.ScenarioQueuePattern, new VmsMessageParameters() { Id = scenario.Id }).Where(q => q.StyleId == panel.StyleId);

            if (messageDetailList.ToList().Where(m => check.HasDynamicContent(m.Message)).Count() > 0)
            {
                Logger.Debug($"PreQueue dynamic content insert, scenario: {scenario.Id} panel: {panel.PanelId}");
                vmsMessageAgent.Insert(VmsMessageType.Message, VmsMessageSourceType.PreQueueDynamicContent, message);
            }
            else
            {
                var messageRootList = vmsMessageAgent.SelectDetail(VmsMessageType.Scenario, VmsMessageSourceType.ScenarioMessagePattern, new VmsMessageParameters() { Id = scenario.Id }).Where(q => q.StyleId == panel.StyleId);

                if (messageDetailList.ToList().Count > 0 && messageRootList.ToList().Count > 0)
                {
                    Logger.Debug($"Queue static content insert, scenario: {scenario.Id} panel: {panel.PanelId}");

                    message.ImageId = messageRootList.FirstOrDefault().ImageId;
                    message.LayoutId = messageDetailList.FirstOrDefault().LayoutId;

                    vmsMessageAgent.Insert(VmsMessageType.Message, VmsMessageSourceType.QueueStaticContent, message);
                    result = true;
                }
            }

            return result;
        }
    }
}
