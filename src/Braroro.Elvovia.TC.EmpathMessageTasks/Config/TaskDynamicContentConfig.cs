/*
 * Settings for the dynamic content task, bound to the TaskDynamicContent section. The task starts
 * its timer only when Enabled is true.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    [ConfigSection("TaskDynamicContent")]
    public class TaskDynamicContentConfig : ITaskDynamicContentConfig
    {
        public bool Enabled { get; set; }

        public TimerOptions Timer { get; set; }

        /// <summary>
        /// Measures last updated more than this many minutes ago are treated as missing.
        /// </summary>
        public short MinutesValidMeasure { get; set; }

        public string MissingMeasurePlaceHolder { get; set; }

        public bool AuthOnlyIfHasAllMeasures { get; set; }

        public TaskDynamicContentConfig()
        { }
    }
}
