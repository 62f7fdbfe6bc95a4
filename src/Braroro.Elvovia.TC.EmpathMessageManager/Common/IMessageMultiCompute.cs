/*
 * Declares one contract that turns a VmsMessageMulti into a display-message string.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public interface IMessageMultiCompute
    {
        /// <summary>
        /// MessageMultiCompute returns null when a row fails to convert.
        /// </summary>
        string MakeMessageMulti(VmsMessageMulti dto);
    }
}
