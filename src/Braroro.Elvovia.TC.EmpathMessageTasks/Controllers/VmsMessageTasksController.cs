/*
 * Lets a caller start one scenario by id over HTTP, alongside the timed runs of TaskScenario.
 */
using Microsoft.AspNetCore.Mvc;
using Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic;
using Braroro.Elvovia.TC.Libs.Hosting.AspNetCore;
using System;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Controllers
{

    public class VmsMessageTasksController : HostedControllerBase
    {
        private readonly IScenarioManager scenarioManager;

        public VmsMessageTasksController(IScenarioManager scenarioManager)
        {
            this.scenarioManager = scenarioManager ?? throw new ArgumentNullException(nameof(scenarioManager));
        }

        /// <summary>
        /// Answers true as soon as ProcessScenarioById returns, whatever the scenario did. An
        /// exception from it is not caught here.
        /// </summary>
        [HttpPost]
        [Route("api/[controller]/scenarioStart")]
        public ActionResult<bool> ProcessScenarioStart(long id)
        {
            this.scenarioManager.ProcessScenarioById(id);
            return true;
        }

    }
}
