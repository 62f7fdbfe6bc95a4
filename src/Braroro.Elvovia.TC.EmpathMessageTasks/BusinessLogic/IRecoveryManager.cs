/*
 * Declares one parameterless void operation that runs recovery processing.
 */
namespace Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic
{
    public interface IRecoveryManager
    {
        void ProcessRecovery();
    }
}
