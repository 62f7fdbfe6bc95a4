/*
 * Read-only on/off flag and timer options for the icon images task.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    public interface ITaskIconImagesConfig
    {
        bool Enabled { get; }
        TimerOptions Timer { get; }
    }
}
