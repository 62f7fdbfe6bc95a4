/*
 * Read-only on/off flag and timer options for the recovery task.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    public interface ITaskRecoveryConfig
    {
        bool Enabled { get; }
        TimerOptions Timer { get; }
    }
}
