/*
 * Settings for the icon images task. With Enabled false the task returns before starting its
 * timer; otherwise Timer sets its schedule.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    [ConfigSection("TaskIconImages")]
    public class TaskIconImagesConfig : ITaskIconImagesConfig
    {
        public bool Enabled { get; set; }

        public TimerOptions Timer { get; set; }

        public TaskIconImagesConfig()
        { }
    }
}
