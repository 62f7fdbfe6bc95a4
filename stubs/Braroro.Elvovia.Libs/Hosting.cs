// Stand-in for the maker's shared library: dependency injection, service host, hosted services
// and controllers, on ASP.NET Core.
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Braroro.Elvovia.Libs.DependencyInjection
{
    /// <summary>A set of registrations that a host applies to its services.</summary>
    public interface IDependencyFactory
    {
        void Register(Action<IServiceCollection, IConfiguration> registration);
        void Apply(IServiceCollection services, IConfiguration configuration);
    }

    /// <summary>
    /// Creates the factory once, calls OnInitialize, and keeps its registrations for every host
    /// that applies them.
    /// </summary>
    public abstract class DependencyFactoryBase<T> : IDependencyFactory where T : DependencyFactoryBase<T>
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() =>
        {
            var factory = (T)Activator.CreateInstance(typeof(T), nonPublic: true);
            factory.OnInitialize();
            return factory;
        });

        private readonly List<Action<IServiceCollection, IConfiguration>> registrations = new List<Action<IServiceCollection, IConfiguration>>();

        public static T Instance => instance.Value;

        protected abstract void OnInitialize();

        public void Register(Action<IServiceCollection, IConfiguration> registration) => registrations.Add(registration);

        /// <summary>Registers one shared instance.</summary>
        public void RegisterType<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface
            => Register((services, configuration) => services.AddSingleton<TInterface, TImplementation>());

        public void Apply(IServiceCollection services, IConfiguration configuration)
        {
            foreach (var registration in registrations)
            {
                registration(services, configuration);
            }
        }
    }

    internal static class ServiceHost
    {
        /// <summary>
        /// Builds the host from appsettings.json in the working folder, the environment and the
        /// arguments, with the factory's registrations and its controllers mapped.
        /// </summary>
        internal static WebApplication Build(IDependencyFactory factory, string[] args, Action<IServiceCollection, IConfiguration> defaults)
        {
            var builder = WebApplication.CreateBuilder(args ?? Array.Empty<string>());
            builder.Services.AddControllers();
            defaults?.Invoke(builder.Services, builder.Configuration);
            factory.Apply(builder.Services, builder.Configuration);
            var app = builder.Build();
            app.MapControllers();
            return app;
        }
    }
}

namespace Braroro.Elvovia.Libs.MicroserviceBase
{
    using Braroro.Elvovia.Libs.DependencyInjection;

    public static class ServiceProgram
    {
        public static WebApplication Build(IDependencyFactory factory, params string[] args) => ServiceHost.Build(factory, args, null);

        public static Task Main(IDependencyFactory factory) => Build(factory, Environment.GetCommandLineArgs()[1..]).RunAsync();
    }
}

namespace Braroro.Elvovia.TC.Libs.MicroserviceChassis
{
    using Braroro.Elvovia.Libs.DependencyInjection;
    using Braroro.Elvovia.Libs.Serialization;
    using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
    using Braroro.Elvovia.TC.Libs.DataLayer.Mistic.VmsMessages;
    using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
    using Braroro.Elvovia.TC.Libs.Messaging;
    using Braroro.Elvovia.TC.Libs.StatusMap;
    using Microsoft.Extensions.DependencyInjection.Extensions;

    public static class MicroserviceDefaults
    {
        /// <summary>Registers the shared services that a service resolves but does not register itself.</summary>
        public static void UseMicroserviceDefaults(this IDependencyFactory factory) => factory.Register(Add);

        internal static void Add(IServiceCollection services, IConfiguration configuration)
        {
            services.TryAddSingleton<IJsonSerializer, JsonSerializer>();
            services.TryAddSingleton<IXmlSerializer, XmlSerializer>();
            services.TryAddSingleton<IRestClient, RestClient>();
            services.TryAddSingleton<IVmsMessageAgent, VmsMessageAgent>();
            services.TryAddSingleton<IMessageBroker, MessageBroker>();
            services.TryAddSingleton<IStatusMap, StatusMap>();
        }
    }

    /// <summary>The chassis host: the shared services come with it.</summary>
    public static class ServiceProgram
    {
        public static WebApplication Build(IDependencyFactory factory, params string[] args) => ServiceHost.Build(factory, args, MicroserviceDefaults.Add);

        public static Task Main(IDependencyFactory factory) => Build(factory, Environment.GetCommandLineArgs()[1..]).RunAsync();
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Config
{
    using Braroro.Elvovia.Libs.DependencyInjection;

    public static class ConfigRegistration
    {
        /// <summary>Binds the section that the class's ConfigSection names; a missing section gives null.</summary>
        public static void RegisterConfig<TInterface, TConfig>(this IDependencyFactory factory) where TInterface : class where TConfig : class, TInterface
        {
            var section = typeof(TConfig).GetCustomAttribute<ConfigSection>()?.Name ?? typeof(TConfig).Name;
            factory.Register((services, configuration) => services.AddSingleton<TInterface>(provider => configuration.GetSection(section).Get<TConfig>()));
        }
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Hosting
{
    using Braroro.Elvovia.Libs.DependencyInjection;

    public static class ControllerRegistration
    {
        public static void RegisterHostController<TController>(this IDependencyFactory factory) where TController : ControllerBase
            => factory.Register((services, configuration) => services.AddControllers().AddApplicationPart(typeof(TController).Assembly));
    }
}

namespace Braroro.Elvovia.TC.Libs.Hosting.AspNetCore
{
    /// <summary>Base of the controllers that a service host maps.</summary>
    public abstract class HostedControllerBase : ControllerBase
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting
{
    using Braroro.Elvovia.Libs.DependencyInjection;
    using Braroro.Elvovia.TC.Libs.Abstractions.Logging;

    public static class ServiceRegistration
    {
        /// <summary>Adds a hosted service; the same instance can also be resolved by its type.</summary>
        public static void RegisterService<TService>(this IDependencyFactory factory) where TService : class, IHostedService
            => factory.Register((services, configuration) =>
            {
                services.AddSingleton<TService>();
                services.AddSingleton<IHostedService>(provider => provider.GetRequiredService<TService>());
            });
    }

    /// <summary>
    /// A hosted service that runs ExecuteAsync at start and, once StartTimer is called, calls
    /// OnTimerElapsed after the first delay and then every period; a tick never overlaps the next.
    /// </summary>
    public abstract class HostedServiceBase : IHostedService, IDisposable
    {
        private readonly object sync = new object();
        private Timer timer;
        private TimeSpan period;
        private bool stopped;

        protected HostedServiceBase()
        {
        }

        protected abstract Task ExecuteAsync(CancellationToken cancellationToken);

        protected virtual void OnTimerElapsed(object state)
        {
        }

        protected void StartTimer(TimerOptions options)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            period = options.Period;
            timer = new Timer(Tick, null, options.DueTime, Timeout.InfiniteTimeSpan);
        }

        private void Tick(object state)
        {
            lock (sync)
            {
                if (stopped)
                    return;
                try
                {
                    OnTimerElapsed(state);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                if (period > TimeSpan.Zero)
                    timer?.Change(period, Timeout.InfiniteTimeSpan);
            }
        }

        public Task StartAsync(CancellationToken cancellationToken) => ExecuteAsync(cancellationToken);

        public Task StopAsync(CancellationToken cancellationToken)
        {
            lock (sync)
            {
                stopped = true;
                timer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                timer?.Dispose();
        }
    }
}
