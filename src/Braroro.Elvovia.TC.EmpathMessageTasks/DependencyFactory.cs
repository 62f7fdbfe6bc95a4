/*
 * Maps each interface this service uses to its implementation and registers four configs, the
 * managers and helpers, four hosted tasks and the HTTP controller. Program hands
 * DependencyFactory.Instance to ServiceProgram.Main. Adding a task means adding its config, its
 * dependencies and its RegisterService call in OnInitialize.
 */
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic;
using Braroro.Elvovia.TC.EmpathMessageTasks.Common;
using Braroro.Elvovia.TC.EmpathMessageTasks.Config;
using Braroro.Elvovia.TC.EmpathMessageTasks.Controllers;
using Braroro.Elvovia.TC.EmpathMessageTasks.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Hosting;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.DataLayer.Mistic.VmsMessages;
using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;

namespace Braroro.Elvovia.TC.EmpathMessageTasks
{
    /// <summary>
    /// Factory of dependencies for EmpathMessageTasks
    /// </summary>
    public sealed class DependencyFactory
        : DependencyFactoryBase<DependencyFactory>
    {
        /// <summary>
        /// Protected, so code outside the class hierarchy reaches the factory through
        /// DependencyFactory.Instance rather than by construction.
        /// </summary>
        protected DependencyFactory()
            : base()
        {
        }

        /// <summary>
        /// Initializes required dependencies
        /// </summary>
        protected override void OnInitialize()
        {
            //register configs
            this.RegisterConfig<ITaskScenarioConfig, TaskScenarioConfig>();
            // Each config interface is paired with the class whose ConfigSection attribute names
            // its section. The tasks receive these through their constructors.
            this.RegisterConfig<ITaskDynamicContentConfig, TaskDynamicContentConfig>();
            this.RegisterConfig<ITaskRecoveryConfig, TaskRecoveryConfig>();
            this.RegisterConfig<ITaskIconImagesConfig, TaskIconImagesConfig>();

            //register internal server dependencies
            this.RegisterType<IScenarioManager, ScenarioManager>();
            this.RegisterType<IDynamicContentManager, DynamicContentManager>();
            this.RegisterType<IRecoveryManager, RecoveryManager>();
            this.RegisterType<IVmsMessageProvider, VmsMessageProvider>();

            // ProcessMessage is what TaskIconImages calls on each tick. Check and MessageCompute
            // are the helpers for schedules and dynamic content text.
            this.RegisterType<ICheck, Check>();
            this.RegisterType<IMessageCompute, MessageCompute>();
            this.RegisterType<IProcessMessage, ProcessMessage>();

            //register services
            this.RegisterService<TaskScenario>();
            // Each of these services starts its timer only when its config has Enabled set.
            this.RegisterService<TaskDynamicContent>();
            this.RegisterService<TaskRecovery>();
            this.RegisterService<TaskIconImages>();

            //register controller
            this.RegisterHostController<VmsMessageTasksController>();
        }


    }
}
