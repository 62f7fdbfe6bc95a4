/*
 * Entry point that passes the singleton DependencyFactory to the shared service program and awaits
 * it.
 */
using Braroro.Elvovia.Libs.MicroserviceBase;
using System;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator
{
    public static class Program
    {
        public static async Task Main()
        {
            await ServiceProgram.Main(DependencyFactory.Instance);
        }
    }
}
