/*
 * Calls ProcessMessage.CheckIconImagesToBuild on a timer. That call sends a GET to the
 * CheckIconImagesToBuild endpoint and reads a boolean reply. ExecuteAsync starts the timer only
 * when the task is enabled.
 */
using Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic;
using Braroro.Elvovia.TC.EmpathMessageTasks.Common;
using Braroro.Elvovia.TC.EmpathMessageTasks.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Tasks
{
    public class TaskIconImages : TaskBase
    {
        private readonly IProcessMessage processMessage;
        private readonly ITaskIconImagesConfig config;

        public TaskIconImages(
            IProcessMessage processMessage,
            ITaskIconImagesConfig config
        )
        {
            this.processMessage = processMessage ?? throw new ArgumentNullException(nameof(processMessage));
            this.config = config ?? throw new ArgumentNullException(nameof(config));

        }
        /// <summary>See <see cref="HostedServiceBase"/></summary>
        protected override void OnTimerElapsed(object state)
        {
            try
            {
                Logger.Info($"Work has been started...");
                // The boolean reply is ignored, so "Work done." is logged for true and false
                // alike. Only an exception reaches the catch, where it is logged and not rethrown.
                this.processMessage.CheckIconImagesToBuild();
                Logger.Info($"Work done.");

            }
            catch (Exception ex)
            {
                Logger.Error("Error while accomplishing the task: " + ex.Message);
                Logger.Debug("Details: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns at once when disabled. Otherwise StartTimer uses the configured Timer, and the
        /// method finishes without awaiting anything.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            //no timer configured or is disabled...
            if (this.config.Enabled == false)
            {
                return;
            }
            try
            {
                // A failure here is logged by message only and not rethrown, so ExecuteAsync still
                // completes normally.
                base.StartTimer(this.config.Timer);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message ?? "");
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
