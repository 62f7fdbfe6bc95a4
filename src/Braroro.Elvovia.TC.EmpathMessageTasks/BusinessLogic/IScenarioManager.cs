/*
 * Declares a full scenario pass and a pass for one scenario chosen by its id.
 */
namespace Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic
{
    public interface IScenarioManager
    {
        void ProcessScenarios();
        void ProcessScenarioById(long scenarioId);
    }
}
