/*
 * Holds "{{" and "}}" as the shared start and end markers of dynamic content.
 */
namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public static class Constants
    {
        public const string StartDynamicContent = "{{";
        public const string EndDynamicContent = "}}";
    }
}
