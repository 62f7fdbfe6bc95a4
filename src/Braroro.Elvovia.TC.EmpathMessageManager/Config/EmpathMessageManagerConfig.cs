/*
 * Settings bound from the EmpathMessageManager section named by ConfigSection; the class holds a
 * single integer setting, MinutesRefreshCache.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Config
{
    [ConfigSection("EmpathMessageManager")]
    public class EmpathMessageManagerConfig : IEmpathMessageManagerConfig
    {
        public int MinutesRefreshCache { get; set; }

        public EmpathMessageManagerConfig()
        { }
    }
}
