/*
 * Settings for the dynamic-content task: a read-only on/off flag and timer, plus settable options
 * for measure age in minutes, the missing-measure placeholder and the all-measures flag.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Config
{
    public interface ITaskDynamicContentConfig
    {
        bool Enabled { get; }
        TimerOptions Timer { get; }
        short MinutesValidMeasure { get; set; }
        string MissingMeasurePlaceHolder { get; set; }
        bool AuthOnlyIfHasAllMeasures { get; set; }
    }
}
