/*
 * Declares one method that takes message text and dynamic-content records and returns a string
 * plus an out status flag.
 */
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public interface IMessageCompute
    {
        string GetDynamicContentMessage(string message, IEnumerable<VmsMessage> dynamicContents, out bool dynamicContentOK);
    }
}
