using Braroro.Elvovia.TC.EmpathMessageTasks.Config;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Libs.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public class MessageCompute : IMessageCompute
    {
        private readonly ITaskDynamicContentConfig config;
        private readonly IRestClient restClient;

        public MessageCompute(
            ITaskDynamicContentConfig config,
            IRestClient restClient)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            this.restClient = restClient ?? throw new ArgumentNullException(nameof(restClient));
        }

        public string GetDynamicContentMessage(
            string message,
            IEnumerable<VmsMessage> dynamicContents,
            out bool dynamicContentOK
        )
        {
            // Only the first "{{...}}" placeholder in the message is replaced.
            string messageDynamicContentTemplate = GetDynamicContentTemplate(message);
            string messageDynamicContentValue = GetDynamicContentValue(
                messageDynamicContentTemplate,
                dynamicContents,
                Clock.Now.AddMinutes(this.config.MinutesValidMeasure * -1)
            );

            // The check searches for the placeholder text, so a real value that contains it also
            // counts as not OK.
            dynamicContentOK = (messageDynamicContentValue.Contains(this.config.MissingMeasurePlaceHolder) == false);

            return message.Replace(messageDynamicContentTemplate, messageDynamicContentValue);
        }

        /// <summary>
        /// Returns dynamic content template from post message
        /// </summary>
        /// <param name="message">message to check if has dynamic content template</param>
        /// <returns></returns>
        private string GetDynamicContentTemplate(string message)
        {

            // Everything before the first "{{" is dropped, and the rest is cut after the first
            // "}}".
            string dynamicContent = message.Remove(0, message.IndexOf(Constants.StartDynamicContent));
            if (dynamicContent.IndexOf(Constants.EndDynamicContent) + 2 < dynamicContent.Length)
            {
                // For "A {{12-speed}} km", this gives "{{12-speed}}"; for "{{1-a}} {{2-b}}", "{{1-a}}".
                dynamicContent = dynamicContent.Remove(dynamicContent.IndexOf(Constants.EndDynamicContent) + 2);
            }

            return dynamicContent;
        }

        /// <summary>
        /// Get Dynamic content corresponding value
        /// </summary>
        /// <param name="message">dynamic content template message</param>
        /// <returns>dynamic content message with update value</returns>
        private string GetDynamicContentValue(
            string message,
            IEnumerable<VmsMessage> dynamicContents,
            DateTime fromDate
        )
        {
            string dynamicContentValue = "";
            int dynamicContentId = -1;
            // The id is the number before the first "-"; "{{12-speed}}" gives 12. Without a "-",
            // no id is read and the missing measure placeholder is used.
            if (int.TryParse(message.Replace(Constants.StartDynamicContent, "").Split('-')[0], out dynamicContentId))
            {
                // If several rows share an id, the most recent one inside the time window wins.
                VmsMessage dynamicContent = dynamicContents.Where(
                    f => f.Id == dynamicContentId &&
                    f.LastUpdate >= fromDate
                ).OrderByDescending(f => f.LastUpdate).FirstOrDefault();

                if (!(dynamicContent is null))
                {
                    dynamicContentValue = dynamicContent.Value;
                }
            }
            // An empty value is treated the same as no measure at all.
            if (string.IsNullOrEmpty(dynamicContentValue))
            {
                dynamicContentValue = this.config.MissingMeasurePlaceHolder;
            }

            return dynamicContentValue;

        }
    }
}
