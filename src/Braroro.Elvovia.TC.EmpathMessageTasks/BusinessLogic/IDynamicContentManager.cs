/*
 * Declares one parameterless void operation that processes dynamic content and returns nothing.
 */
namespace Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic
{
    public interface IDynamicContentManager
    {
        void ProcessDynamicContent();
    }
}
