/*
 * Declares a yes/no gate for a message type and id, and a check for icon images to build.
 */
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public interface IProcessMessage
    {
        bool ProcessMessageType(VmsMessageType vmsMessageType, long id);
        bool CheckIconImagesToBuild();
    }
}
