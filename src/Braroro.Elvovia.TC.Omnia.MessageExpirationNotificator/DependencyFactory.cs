/*
 * Wires the service: applies the shared microservice defaults, binds IServiceConfig to
 * ServiceConfig from configuration, and registers CoreService as the hosted service.
 */
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator.Config;

namespace Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator
{
    /// <inheritdoc />
    public sealed class DependencyFactory: DependencyFactoryBase<DependencyFactory>
    {
        /// <inheritdoc />
        protected override void OnInitialize()
        {
            this.UseMicroserviceDefaults();
            this.RegisterConfig<IServiceConfig, ServiceConfig>();
            this.RegisterService<CoreService>();
        }
    }
}
