using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    /// <summary>
    /// The parts of one order, page and logical unit joined together by MessageCompute.
    /// </summary>
    public class VmsMessageLayout : VmsMessageDetail
    {
        public string LogicalUnitType { get; set; }
        public string[] Messages { get; set; }
        public bool IsDynamicContent { get; set; }
    }
}
