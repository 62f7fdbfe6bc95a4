/*
 * Re-submits stored messages for every message type. For each VmsMessageType value, it reads
 * messages with the AllMessages source and passes each message's Id to
 * processMessage.ProcessMessageType, logging whether it succeeded. An exception stops all
 * remaining types and messages, is logged, and the end message is logged regardless.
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
    #endregion

    public class RecoveryManager : IRecoveryManager
    {
        #region Private Fields
        private readonly IVmsMessageAgent vmsMessageAgent;
        private readonly IProcessMessage processMessage;
        #endregion

        #region Constructors

        public RecoveryManager(
             IVmsMessageAgent vmsMessageAgent,
             IProcessMessage processMessage)
        {
            this.vmsMessageAgent = vmsMessageAgent ?? throw new ArgumentNullException(nameof(vmsMessageAgent));
            this.processMessage = processMessage ?? throw new ArgumentNullException(nameof(processMessage));
        }
        #endregion

        #region Public Methods
        public void ProcessRecovery()
        {
            try
            {
                Logger.Info("Start recovery processing");
                // Enum.GetValues lists the values in order of their underlying numbers, so types
                // are handled in that order, one after another.
                foreach (VmsMessageType vmsMessageType in Enum.GetValues(typeof(VmsMessageType)))
                {
                    var recoveryMessages = GetRecoveryMessages(vmsMessageType);
                    Logger.Info($"Total messages to recovery {vmsMessageType.ToString()}: { recoveryMessages.Count()}");
                    recoveryMessages.ToList().ForEach(message =>
                    {
                        // A false result is only logged; the message is not retried within this
                        // run.
                        if (processMessage.ProcessMessageType(vmsMessageType, message.Id))
                        {
                            Logger.Debug($"Message recovered Id={message.Id} type={vmsMessageType}");
                        }
                        else
                        {
                            Logger.Debug($"Message NOT recovered Id={message.Id} type={vmsMessageType}");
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
                Logger.Info("End recovery processing");
            }
        }
        #endregion

        #region Private Methods
        private IEnumerable<VmsMessage> GetRecoveryMessages(VmsMessageType vmsMessageType)
        {
            // The parameters set no values, so selection depends on message type and the
            // AllMessages source alone.
            return vmsMessageAgent.Select(vmsMessageType, VmsMessageSourceType.AllMessages, new VmsMessageParameters { });
        }
        #endregion
    }
}
