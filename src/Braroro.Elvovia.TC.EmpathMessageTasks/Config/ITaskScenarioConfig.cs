/*
 * Read-only on/off flag and timer options for the scenario task.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    public interface ITaskScenarioConfig
    {
        bool Enabled { get; }
        TimerOptions Timer { get; }
    }
}
