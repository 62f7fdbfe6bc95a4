namespace Braroro.Elvovia.TC.EmpathMessageTasks.Models
{
    /// <summary>
    /// How a queued message was inserted; the values are those of the EMPATH InsertType.
    /// </summary>
    public enum MessageInsertType
    {
        Unknown = 0,
        ByScenario = 1
    }
}
