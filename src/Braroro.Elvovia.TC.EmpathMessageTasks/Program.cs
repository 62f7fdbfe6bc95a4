using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.EmpathMessageTasks
{
    /// <summary>
    /// EmpathMessageTasks program main entry point class
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Main Entry
        /// </summary>
        /// <returns></returns>
        public static async Task Main()
        {
            // The chassis builds the host from the factory's registrations, so anything not
            // registered in OnInitialize cannot be resolved at runtime.
            await ServiceProgram.Main(DependencyFactory.Instance);
        }
    }
}
