/*
 * Common base of the four timer-driven tasks, adding only an empty GetTest to HostedServiceBase.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Tasks
{
    public abstract class TaskBase : HostedServiceBase
    {
        protected TaskBase()
        {
        }
        
        protected void GetTest()
        {
        }
    }
}
