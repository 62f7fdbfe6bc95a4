/*
 * Turns stored sign-message records into composed panel messages, writes the results back through
 * the message agent, and asks the Empath SOAP service to refresh the panels. ProcessMessage is the
 * entry point: it refreshes the font cache, loads the header and detail rows for one id, and
 * builds a bracketed layout string for each detail that has layout XML. It then passes the
 * details, either as one batch or as groups, to ProcessMessageDetail. That method stores the
 * computed details and updates the composed message. After a successful Manual update it triggers
 * the panel refresh and can call ProcessMessage again for a matching recovery record. The shared
 * status cache holds the fonts and character decoders that the message agent returns.
 */
using Braroro.Elvovia.TC.EmpathMessageManager.Common;
using Braroro.Elvovia.TC.EmpathMessageManager.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.Libs.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroro.Elvovia.TC.EmpathMessageManager.BusinessLogic
{
    /// <summary>
    /// Stateless apart from the injected collaborators, so every call works only on what the
    /// message agent currently returns.
    /// </summary>
    public class DataManager : IDataManager
    {
        private readonly IVmsMessageAgent vmsMessageAgent;
        private readonly IMessageCompute messageCompute;
        private readonly IXmlSerializer xmlSerializer;
        private readonly IMessageMultiTextAttribute messageMultiTextAttribute;
        private readonly IStatusCache statusCache;
        private readonly IEmpathMessageManagerConfig config;


        /// <summary>
        /// Every dependency is required; passing null for any of them throws ArgumentNullException.
        /// </summary>
        public DataManager(
            IVmsMessageAgent vmsMessageAgent,
            IMessageCompute messageCompute,
            IXmlSerializer xmlSerializer,
            IMessageMultiTextAttribute messageMultiTextAttribute,
            IStatusCache statusCache,
            IEmpathMessageManagerConfig config
            )
        {
            this.vmsMessageAgent = vmsMessageAgent ?? throw new ArgumentNullException(nameof(vmsMessageAgent));
            this.messageCompute = messageCompute ?? throw new ArgumentNullException(nameof(messageCompute));
            this.xmlSerializer = xmlSerializer ?? throw new ArgumentNullException(nameof(xmlSerializer));
            this.messageMultiTextAttribute = messageMultiTextAttribute ?? throw new ArgumentNullException(nameof(messageMultiTextAttribute));
            this.statusCache = statusCache ?? throw new ArgumentNullException(nameof(statusCache));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        /// <summary>
        /// Returns true only when the detail rows were found and every resulting update succeeded.
        /// Any exception is logged and turns into false instead of being rethrown.
        /// </summary>
        public bool ProcessMessage(long uiId, VmsMessageType vmsMessageType)
        {
            bool returnValue = true;
            // Starts as an empty header rather than null, so types other than Manual and
            // Predefined still have a header object when its EmpathEndpoint is read further down.
            VmsMessage vmsMessageHeader = new VmsMessage();

            try
            {
                Logger.Debug($"Message processing request uiId={uiId} type={vmsMessageType}");

                // Runs before any message work, so the font and char-decoder data is loaded or
                // refreshed first.
                CheckCache();

                // Defaults to true, so only the Manual branch can stop the detail processing; a
                // Predefined id with no header still goes on to read its details.
                bool isHeaderInserted = true;
                // Stays false except for a Predefined header that is not detailed, and it selects
                // both the detail source and the grouping key below.
                bool fromDefault = false;
                VmsMessageParameters p = new VmsMessageParameters { Id = uiId };

                if (vmsMessageType == VmsMessageType.Manual)
                {
                    vmsMessageHeader = vmsMessageAgent.Select(vmsMessageType, VmsMessageSourceType.Mediator, p).FirstOrDefault();
                    if (vmsMessageHeader != null)
                    {
                        // Set to zero the information after publish
                        vmsMessageAgent.Update(VmsMessageType.Manual, VmsMessageSourceType.Mediator, VmsMessageCommandType.PublishHeader, vmsMessageHeader);
                        // Runs after the PublishHeader update on the same header object; a failed
                        // insert skips all detail processing but still reaches the Ok update in
                        // the finally block.
                        isHeaderInserted = vmsMessageAgent.Insert(vmsMessageType, vmsMessageHeader);
                        if (!isHeaderInserted)
                        {
                            Logger.Debug("Message header not inserted");
                        }
                    }
                    else
                    {
                        Logger.Debug("Message header not founded");
                        isHeaderInserted = false;
                    }
                }
                else if (vmsMessageType == VmsMessageType.Predefined)
                {
                    vmsMessageHeader = vmsMessageAgent.Select(vmsMessageType, p).FirstOrDefault();
                    if (vmsMessageHeader != null)
                    {
                        // A header without detail rows of its own is composed from default
                        // details, e.g. IsDetailed false gives fromDefault true.
                        fromDefault = !vmsMessageHeader.IsDetailed;
                        Logger.Debug("Message default type");
                    }
                    else
                    {
                        Logger.Debug("Message header not founded");
                    }
                }

                if (isHeaderInserted)
                {
                    IEnumerable<VmsMessageDetail> vmsMessageDetails;
                    // Default-composed Predefined messages read from the composer-details source.
                    // Otherwise the source depends on the message type, as noted below.
                    if (fromDefault)
                    {
                        vmsMessageDetails = vmsMessageAgent.SelectDetail(vmsMessageType, VmsMessageSourceType.MediatorMessageComposerDetails, p);
                    }
                    else
                    {
                        // For default messages we look in the no detailed table (VmsMessageSourceType.MediatorMessageComposer)
                        vmsMessageDetails = vmsMessageAgent.SelectDetail(vmsMessageType, vmsMessageType == VmsMessageType.Default ? VmsMessageSourceType.MediatorMessageComposer : VmsMessageSourceType.MediatorDetails, p);
                    }

                    // An empty detail set counts as a failure, even when the header was handled.
                    if (vmsMessageDetails.Any())
                    {
                        // Get text messages with formatting of attribute
                        foreach (var m in vmsMessageDetails)
                        {
                            // Details with null or empty layout XML keep whatever MessageMulti
                            // they already had.
                            if (m.LayoutFileXml != null && m.LayoutFileXml != "")
                            {
                                // LogicalUnitId and VirtualUnitId are 1-based, so an id of 1
                                // selects element 0. An id outside the layout's range throws, and
                                // the catch below turns that into a false result.
                                var vUnit = xmlSerializer.Deserialize<SignLayout>(m.LayoutFileXml).LogicalUnit[m.LogicalUnitId - 1].VirtualUnit[m.VirtualUnitId - 1];
                                m.MessageMulti = GetMULTIString(vUnit, m.Message, vmsMessageType);
                            }
                        }

                        if (vmsMessageType == VmsMessageType.Predefined)
                        {
                            // Group messages by StyleId or PanelId to create a single composed message.
                            IEnumerable<IGrouping<int, VmsMessageDetail>> byStyles;
                            // The grouping key decides how many composed messages come out. For
                            // example, six details spread over two StyleIds give two calls to
                            // ProcessMessageDetail.
                            if (fromDefault)
                            {
                                // Grouping by styles
                                byStyles = vmsMessageDetails.GroupBy(x => x.StyleId);
                            }
                            else
                            {
                                // Grouping by panel
                                byStyles = vmsMessageDetails.GroupBy(x => x.PanelId);
                            }
                            foreach (var d in byStyles)
                            {
                                // Starts from true and uses &=, so every group is still processed
                                // after a failure, but a single failed group makes the overall
                                // result false.
                                returnValue &= ProcessMessageDetail(d, vmsMessageType, fromDefault, "");
                            }
                        }
                        else
                        {
                            // All non-Predefined details go through in one batch, together with
                            // the header's endpoint; only the Manual path later uses that
                            // endpoint.
                            returnValue = ProcessMessageDetail(vmsMessageDetails, vmsMessageType, fromDefault, vmsMessageHeader.EmpathEndpoint);
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                }

            }
            catch (Exception ex)
            {
                returnValue = false;
                Logger.Error(ex);
            }
            finally
            {
                if (returnValue)
                {
                    Logger.Debug($"Processing completed successfully uiId={uiId} type={vmsMessageType}");
                }
                else
                {
                    Logger.Debug($"Processing not completed uiId={uiId} type={vmsMessageType}");
                }
                // Runs after every Manual attempt, whether it succeeded, failed or threw, and sets
                // the Ok command on the header that was selected.
                if (vmsMessageType == VmsMessageType.Manual)
                {
                    vmsMessageAgent.Update(VmsMessageType.Manual, VmsMessageSourceType.Mediator, VmsMessageCommandType.Ok, vmsMessageHeader);
                }
            }
            return returnValue;
        }

        public string CheckIconImagesToBuild()
        {
            // Pure delegation; the result string comes straight from the message compute
            // component.
            return messageCompute.CheckIconImagesToBuild();
        }

        public bool ActivateEmpath(VmsMessage[] panelList)
        {
            // Becomes false if the call for any endpoint fails, but the remaining endpoints are
            // still attempted.
            bool res = true;
            // Group messages by empath endpoint url to call the relevant web service
            foreach (var empathEndpointUrl in panelList.GroupBy(f => f.EmpathEndpoint))
            {
                try
                {
                    // Collects the panel ids that share this endpoint, so each endpoint gets one
                    // UpdatePanelList call carrying all of its panels.
                    int[] panelIds = panelList.Where(f => f.EmpathEndpoint == empathEndpointUrl.Key).Select(f => f.PanelId).ToArray();
                    EmpathSoap.EmpathSoapClient soapClient = new EmpathSoap.EmpathSoapClient();
                    soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress(empathEndpointUrl.Key);
                    soapClient.UpdatePanelList(panelIds);
                    soapClient.Close();
                }
                catch (Exception)
                {
                    Logger.Warn($"panelId {panelList[0].PanelId}. It's not possible to call EmpathService. Check EmpathEndPoint on S_VMS_FEPS table");
                    res = false;
                }
            }
            return res;
        }

        /// <summary>
        /// Process a message with IMS frame building
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="vmsMessageType"></param>
        /// <param name="fromDefault"></param>
        /// <param name="empathEndpoint"></param>
        /// <returns></returns>
        private bool ProcessMessageDetail(IEnumerable<VmsMessageDetail> messages, VmsMessageType vmsMessageType, bool fromDefault, string empathEndpoint)
        {
            // Stays false unless an Update call succeeds, so a failed insert or empty content also
            // gives false.
            bool isMessageUpdated = false;
            var contents = new List<VmsMessageContentDetail>();
            bool inserted = true;
            int panelId = 0;
            int styleId = 0;
            // Callers only pass non-empty sequences (after an Any check or from a group), so the
            // first element exists. Its Id becomes the id of the composed message.
            long uiId = messages.FirstOrDefault().Id;

            // For default we don't need to log the detail, we log only the header
            if (vmsMessageType != VmsMessageType.Default)
            {
                // With ".ToList()" we force the execution of all foreach of inside messageCompute.GetMessages()
                messageCompute.GetMessages(messages).ToList().ForEach(message =>
                {
                    // Overwritten on each iteration, so the composed message uses the panel and
                    // style of the last computed message.
                    panelId = message.PanelId;
                    styleId = message.StyleId;
                    // Save into S_VMS_Predefined_Message_Detail or S_VMS_Manual_Message_Detail
                    if (vmsMessageType != VmsMessageType.Recovery)
                    {
                        if (fromDefault)
                        {
                            // Uses &=, so one failed detail insert leaves inserted false and
                            // blocks the message update, while later details are still inserted.
                            inserted &= vmsMessageAgent.InsertDetail(vmsMessageType, VmsMessageSourceType.MessageComposer, message);
                        }
                        else
                        {
                            inserted &= vmsMessageAgent.InsertDetail(vmsMessageType, VmsMessageSourceType.MediatorMessageComposer, message);
                        }
                    }
                    // Content is collected for every computed message, including Recovery ones
                    // that are not stored as details.
                    contents.Add(messageCompute.GetMessageContent(message));
                });
            }
            else // For Default messages we don't log anything on S_VMS_Predefined_Message_Detail/S_VMS_Manual_Message_Detail/S_VMS_Recovery_Message_Detail table
            {
                // Default details skip the compute step and the detail insert, so inserted stays
                // true and only the content is built.
                messages.ToList().ForEach(message =>
                {
                    panelId = message.PanelId;
                    styleId = message.StyleId;
                    contents.Add(messageCompute.GetMessageContent(message));
                });
            }

            if (inserted)
            {
                // The list is never null here; the check guards against no messages having been
                // computed.
                if (contents?.Count > 0)
                {

                    if (vmsMessageType == VmsMessageType.Predefined)
                    {
                        // Update S_VMS_Predefined_Message or S_VMS_Automatic_Message table
                        if (fromDefault)
                        {

                            // Both Predefined branches build the same composed message and differ
                            // only in the source type passed to Update.
                            isMessageUpdated = vmsMessageAgent.Update(
                                vmsMessageType, VmsMessageSourceType.MessageComposer,
                               messageCompute.GetMessage(uiId, panelId, styleId, contents)
                               );

                        }
                        else
                        {

                            isMessageUpdated = vmsMessageAgent.Update(
                               vmsMessageType, VmsMessageSourceType.MediatorMessageComposer,
                                messageCompute.GetMessage(uiId, panelId, styleId, contents)
                                );

                        }
                    }
                    else
                    {
                        // Update S_VMS_Manual_Message or S_VMS_Recovery_Message/S_Status_Recovery_Message table
                        isMessageUpdated = vmsMessageAgent.Update(vmsMessageType, messageCompute.GetMessage(uiId, panelId, styleId, contents));
                    }

                    if (isMessageUpdated && vmsMessageType == VmsMessageType.Manual)
                    {
                        // Call EMPATH web service
                        // The panel is refreshed only after a successful Manual update. The call
                        // uses the endpoint taken from the message header.
                        ActivateEmpath(new[] { new VmsMessage { PanelId = panelId, EmpathEndpoint = empathEndpoint } });

                        // Read S_Status_Recovery_Message to update time fields 
                        foreach (VmsMessage m in GetRecoveryMessages(VmsMessageType.Manual))
                        {
                            // Only the first recovery record for the same panel with InsertType 9
                            // is reprocessed. This recursion into ProcessMessage runs its own
                            // Manual flow, including another Empath call if it succeeds.
                            if (m.PanelId == panelId && m.InsertType == 9)
                            {
                                ProcessMessage(m.Id,VmsMessageType.Manual);
                                break;
                            }
                        }

                    }

                    if (!isMessageUpdated)
                    {
                        Logger.Debug("Message not updated");
                    }
                }
                else
                {
                    Logger.Debug("Message details not inserted");
                }
            }
            else
            {
                Logger.Debug("Message details not inserted");
            }

            // For Predefined groups, this value is combined across all groups by the caller.
            return isMessageUpdated;
        }

        /// <summary>
        /// Returns a list of recovery messages
        /// </summary>
        /// <param name="vmsMessageType">Message type manual/default</param>
        /// <returns></returns>
        private IEnumerable<VmsMessage> GetRecoveryMessages(VmsMessageType vmsMessageType)
        {
            // Empty parameters are passed, so all recovery rows of the given type are returned,
            // and the caller filters them by panel.
            return vmsMessageAgent.Select(vmsMessageType, VmsMessageSourceType.Recovery, new VmsMessageParameters());
        }

        /// <summary>
        /// Get multi xml formatted string
        /// </summary>
        /// <param name="vUnit"></param>
        /// <param name="message"></param>
        /// <param name="vmsMessageType"></param>
        /// <returns></returns>
        private string GetMULTIString(SignLayoutLogicalUnitVirtualUnit vUnit, string message, VmsMessageType vmsMessageType)
        {
            string sMulti = "";
            // The match is case-insensitive and uses a substring, so any unit type containing
            // "text" takes the text branch; a null Type throws.
            if (vUnit.Type.ToLower().Contains("text"))
            {
                // Get formatting from text
                sMulti = "[tr" +
                    vUnit.StartPosition.X.ToString().Trim() + "," +
                    vUnit.StartPosition.Y.ToString().Trim() + "," +
                    (vUnit.EndPosition.X - vUnit.StartPosition.X + 1).ToString().Trim() + "," +
                    (vUnit.EndPosition.Y - vUnit.StartPosition.Y + 1).ToString().Trim() + "]" +
                    messageMultiTextAttribute.GetStringMultiFromTA(message, vmsMessageType);
            }
            else
            {
                // Simple multi string
                sMulti = "[g#" + message + "#," +
                    vUnit.StartPosition.X.ToString() + "," +
                    vUnit.StartPosition.Y.ToString() + "]";
            }
            return sMulti;
        }

        /// <summary>
        /// Refreshes panels on a single endpoint; failures are only logged, so the caller gets no
        /// success indication.
        /// </summary>
        private void ActivateEmpath(string empathEndpointUrl, int[] panelList)
        {
            try
            {
                EmpathSoap.EmpathSoapClient soapClient = new EmpathSoap.EmpathSoapClient();
                soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress(empathEndpointUrl);
                soapClient.UpdatePanelList(panelList);
                soapClient.Close();
            }
            catch (Exception)
            {
                Logger.Warn($"panelId {panelList[0]}. It's not possible to call EmpathService. Check EmpathEndPoint on S_VMS_FEPS table");
            }
        }
        /// <summary>
        /// Check if the static cache is empty or if the elements are probably obsolete to refresh it
        /// </summary>
        private void CheckCache()
        {
            // If the cache is empty or need to be refreshed we read it from the DB
            if (!(statusCache == null || statusCache.GetAllFonts().Count == 0 || ((DateTime.Now - statusCache.GetLastUpdate()).TotalMinutes > config.MinutesRefreshCache)))
            {
                // Skips both database reads when the cache is populated and recent.
                return;
            }

            // Get Fonts and char decoders
            var fonts = vmsMessageAgent.SelectFont();
            // Re/Build the cache
            foreach (VmsMessageFont dtFont in fonts)
            {
                // Fonts are keyed by font name, so a re-read overwrites existing entries; this
                // code removes none.
                statusCache.AddOrUpdateFont(dtFont.fontName, dtFont);
            }
            var chars = vmsMessageAgent.SelectFontCharDecoder();
            // Manage FontCharDecoder table
            foreach (var dtFontCharDecoder in chars)
            {
                // Decoders are keyed by font name and char code together, so the same char code
                // can exist under different fonts.
                statusCache.AddOrUpdateFontCharDecoder(dtFontCharDecoder.fontName, dtFontCharDecoder.charCode, dtFontCharDecoder);
            }


        }
        
    }
}
