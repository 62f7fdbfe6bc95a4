/*
 * Contract that maps message details to details and content, assembles a VmsMessage from an id,
 * panel, style and content list, and checks icon images.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    using Braroro.Elvovia.TC.Libs.DataModels;
    using System.Collections.Generic;

    public interface IMessageCompute
    {
        IEnumerable<VmsMessageDetail> GetMessages(IEnumerable<VmsMessageDetail> messages);

        VmsMessageContentDetail GetMessageContent(VmsMessageDetail message);

        VmsMessage GetMessage(long id, int panelId, int styleId, List<VmsMessageContentDetail> contents);

        string CheckIconImagesToBuild();
    }
}
