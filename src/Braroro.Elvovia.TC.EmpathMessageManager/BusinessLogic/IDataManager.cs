/*
 * Contract for handling a message by id and type, checking icon images, and activating a panel
 * list.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.BusinessLogic
{
    using Braroro.Elvovia.TC.Libs.DataModels;

    public interface IDataManager
    {
        bool ProcessMessage(long uiId, VmsMessageType vmsMessageType);

        string CheckIconImagesToBuild();

        bool ActivateEmpath(VmsMessage[] panelList);
    }
}
