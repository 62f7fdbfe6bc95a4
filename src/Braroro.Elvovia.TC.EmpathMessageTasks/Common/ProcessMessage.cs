/*
 * Asks a REST service yes-or-no questions with GET requests that accept plain text, reading the
 * reply body as a boolean. Both methods return false when the body is missing or is not boolean
 * text.
 */
using System;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public class ProcessMessage : IProcessMessage
    {
        private readonly IRestClient restClient;

        public ProcessMessage(IRestClient restClient)
        {
            this.restClient = restClient ?? throw new ArgumentNullException(nameof(restClient));

        }

        /// <summary>
        /// The request path is the enum member's name, so renaming a VmsMessageType member changes
        /// the endpoint called. The id goes as a parameter.
        /// </summary>
        public bool ProcessMessageType(VmsMessageType vmsMessageType, long id)
        {
            IRestRequest request = restClient.CreateRequest(
                vmsMessageType.ToString(),
                RestMethod.GET
            ).AddHeaderAccept(RestContentType.PlainText)
            .AddParameter("id", id.ToString());

            RestResponse response = this.restClient.SendRequest(request);

            bool.TryParse(response.Content?.ReadAsString(), out bool result);
            return result;
        }
        public bool CheckIconImagesToBuild()
        {
            IRestRequest request = restClient.CreateRequest(
              "CheckIconImagesToBuild",
              RestMethod.GET
          ).AddHeaderAccept(RestContentType.PlainText);

            RestResponse response = this.restClient.SendRequest(request);

            bool.TryParse(response.Content?.ReadAsString(), out bool result);
            return result;

        }
    }
}
