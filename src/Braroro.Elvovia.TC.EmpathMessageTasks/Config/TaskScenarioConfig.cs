/*
 * Settings for the scenario task. With Enabled false its timer is never started; otherwise Timer
 * drives each run.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    [ConfigSection("TaskScenario")]
    public class TaskScenarioConfig : ITaskScenarioConfig
    {
        public bool Enabled { get; set; }

        public TimerOptions Timer { get; set; }

        public TaskScenarioConfig()
        { }
    }
}
