/*
 * Registers the service's config, its business logic and helper types, and its HTTP controller
 * with the dependency container. Program hands DependencyFactory.Instance to ServiceProgram.Main,
 * which runs the service with these registrations.
 */
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.EmpathMessageManager.BusinessLogic;
using Braroro.Elvovia.TC.EmpathMessageManager.Common;
using Braroro.Elvovia.TC.EmpathMessageManager.Config;
using Braroro.Elvovia.TC.EmpathMessageManager.Controllers;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Hosting;

namespace Braroro.Elvovia.TC.EmpathMessageManager
{
    /// <summary>
    /// Factory of dependencies for EmpathMessageManager
    /// </summary>
    public sealed class DependencyFactory
        : DependencyFactoryBase<DependencyFactory>
    {
        /// <summary>
        /// The constructor is private, so no other code can create a factory; Program reaches it
        /// only through the Instance property that the base class provides.
        /// </summary>
        private DependencyFactory()
            : base()
        {
        }

        /// <summary>
        /// Initializes required dependencies
        /// </summary>
        protected override void OnInitialize()
        {
            //register configs
            this.RegisterConfig<IEmpathMessageManagerConfig, EmpathMessageManagerConfig>();

            //register internal server dependencies
            this.RegisterType<IDataManager, DataManager>();
            // Each interface maps to one class, so any constructor that asks for an interface,
            // such as the controller's IDataManager, receives the class registered for it here.
            this.RegisterType<IMessageCompute, MessageCompute>();
            this.RegisterType<IMessageMultiTextAttribute, MessageMultiTextAttribute>();
            this.RegisterType<IStatusCache, StatusCache>();
            // ImageCompute draws no image. It returns ids built from a SHA-1 hash of its
            // arguments, and it counts pictogram requests so that CheckIconImagesToBuild can
            // report them.
            this.RegisterType<IImageCompute, ImageCompute>();

            //register controller
            this.RegisterHostController<EmpathMessageManagerController>();
        }
    }
}
