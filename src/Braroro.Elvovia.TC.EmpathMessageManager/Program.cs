using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.EmpathMessageManager
{
    /// <summary>
    /// EmpathMessageManager program main entry point class
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Main Entry
        /// </summary>
        public static async Task Main()
        {
            await ServiceProgram.Main(DependencyFactory.Instance);
        }
    }
}
