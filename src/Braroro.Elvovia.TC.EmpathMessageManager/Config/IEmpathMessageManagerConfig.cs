/*
 * Exposes one read-only integer setting, a minute count for cache refresh.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Config
{
    public interface IEmpathMessageManagerConfig
    {
        int MinutesRefreshCache { get; }
    }
}
