/*
 * Maps three HTTP routes onto IDataManager, and each action returns what it gets back as plain
 * text through Content. ActivateEmpath first deserializes its JSON argument into a VmsMessage
 * array, and ProcessMessage passes on the id and the message type, in that order.
 */
using Microsoft.AspNetCore.Mvc;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.EmpathMessageManager.BusinessLogic;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Hosting.AspNetCore;
using System;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Controllers
{
    /// <summary>
    /// Serves the requests of EmpathMessageTasks; results go back as plain text.
    /// </summary>
    [ApiController]
    public class EmpathMessageManagerController : HostedControllerBase
    {
        private readonly IDataManager dataManager;
        private readonly IJsonSerializer jsonSerializer;

        public EmpathMessageManagerController(IDataManager dataManager, IJsonSerializer jsonSerializer)
        {
            // Both null checks run at construction, so a missing registration fails when the
            // controller is created, not in the middle of a request.
            this.dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
            this.jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
        }

        [HttpGet]
        [Route("api/[controller]/CheckIconImagesToBuild")]
        public ContentResult CheckIconImagesToBuild()
        {
            return Content(this.dataManager.CheckIconImagesToBuild());
        }

        /// <summary>
        /// Under ApiController a string parameter is a simple type, so jsonPanelList is bound from
        /// the query string, not from the request body.
        /// </summary>
        [HttpPost]
        [Route("api/[controller]/ActivateEmpath")]
        public ContentResult ActivateEmpath(string jsonPanelList)
        {
            return Content(this.dataManager.ActivateEmpath(this.jsonSerializer.Deserialize<VmsMessage[]>(jsonPanelList)).ToString());
        }

        /// <summary>
        /// The literal route CheckIconImagesToBuild outranks this parameter route, so that GET
        /// still reaches its own action. Any other last segment must bind to a VmsMessageType name
        /// or number, or ApiController answers 400 before the action runs. The id is read from the
        /// query string.
        /// </summary>
        [HttpGet]
        [Route("api/[controller]/{vmsMessageType}")]
        public ContentResult ProcessMessage(VmsMessageType vmsMessageType, long id)
        {
            return Content(this.dataManager.ProcessMessage(id, vmsMessageType).ToString());
        }
    }
}
