/*
 * Declares a weekday-match check and a test for dynamic content in message text.
 */
using System;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public interface ICheck
    {
        bool CheckValidityDayOfWeek(string weekDays, DayOfWeek dayOfWeek);
        bool HasDynamicContent(string message);
    }
}
