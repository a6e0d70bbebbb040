namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using Velroren.Ocean.Core.Configuration;
    using Velroren.Ocean.Core.Internal;

    /// <summary>
    /// System structure implementation.
    /// </summary>
    [ModuleAppearance(typeof(OceanCoreAppearance))]
    internal class CoreSystemImpl
    {
        /// <summary>
        /// locks in related setup-operations to make it re-entrant
        /// </summary>
        private readonly object hasFactoryLock = new object();

        /// <summary>
        /// Object for modules management.
        /// </summary>
        internal ModuleManager moduleManager;

        /// <summary>
        /// Object for services management.
        /// </summary>
        private ServiceLocator serviceLocator;

        /// <summary>
        /// The system factory.
        /// </summary>
        private SystemFactory systemFactory;

        /// <summary>
        /// The state of the system.
        /// </summary>
        private SystemState systemState;

        /// <summary>
        /// The manager for the workspaces
        /// </summary>
        private IWorkspaceManager workspaceManager;

        /// <summary>
        /// plugin manager
        /// </summary>
        private PluginRuntimeManager pluginManager;

        /// <summary>
        /// Gets the workspace manager.
        /// </summary>
        /// <value>The workspace manager.</value>
        internal IWorkspaceManager WorkspaceManager
        {
            // This is null until SetupBase runs and again after Teardown or Reset.
            get { return this.workspaceManager; }
        }

        /// <summary>
        /// Gets the state of the system.
        /// </summary>
        /// <value>The state of the.</value>
        public SystemState State
        {
            get
            {
                return this.systemState;
            }
        }

        /// <summary>
        /// Gets the modules accommodated by Ocean System.
        /// </summary>
        /// <value>The modules.</value>
        public ModuleManager Modules
        {
            get
            {
                return this.moduleManager;
            }
        }

        /// <summary>
        /// Gets the plugin runtime manager.
        /// </summary>
        internal PluginRuntimeManager PluginManager
        {
            get
            {
                // The plugin manager exists only after SetupBase has taken it from the factory.
                if (this.pluginManager == null)
                {
                    throw new LifecycleException("Plugin Manager is not initialized.");
                }

                return this.pluginManager;
            }
        }

        /// <summary>
        /// Gets the service locator.
        /// </summary>
        /// <value>The services.</value>
        public ServiceLocator Services
        {
            get
            {
                // This is created on first use and dropped by Reset. After a Reset, services
                // registered earlier are gone.
                if (this.serviceLocator == null)
                {
                    this.serviceLocator = new ServiceLocator();
                }

                return this.serviceLocator;
            }
        }

        /// <summary>
        /// Gets the synchronize invoke instance which can be use to synchronize the calling thread of 
        /// all UI calls from modules.
        /// </summary>
        /// <value>The synchronize invoke.</value>
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get
            {
                // This is looked up on every read and never cached, so it reflects whichever
                // service is registered at that moment.
                ISynchronizeInvoke invoke = GetService(typeof(ISynchronizeInvoke)) as ISynchronizeInvoke;
                if (invoke == null)
                {
                    throw new ServiceException(
                        string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.ExceptionNoSuchService0,
                        typeof(ISynchronizeInvoke)));
                }

                return invoke;
            }
        }

        /// <summary>
        /// Occurs when system state changed.
        /// </summary>
        public event EventHandler<SystemStateEventArgs> SystemStateChanged;

        /// <summary>
        /// Occurs when module state changed.
        /// </summary>
        public event EventHandler<ModuleStateEventArgs> ModuleStateChanged;

        /// <summary>
        /// Alters the system state and fires the system state changed event. This method is intended to call from the Ocean modules.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="exceptions">Exceptions occured.</param>
        internal void SetSystemState(SystemState state, ref Collection<Exception> exceptions)
        {
            // The state is stored before the event is raised, so a handler that reads State
            // already sees the new value.
            this.systemState = state;
            Collection<Exception> moduleExceptions = EventsHelper.DoRaiseEvent(
                this.SystemStateChanged,
                null,
                new SystemStateEventArgs(state));
            // Handler exceptions are added to the caller's collection, which must not be null.
            foreach (Exception e in moduleExceptions)
            {
                exceptions.Add(e);
            }
        }

        /// <summary>
        /// Alters the module state and fires the module state changed event. This method is intended to call from the Ocean modules.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="module">The module.</param>
        /// <param name="exceptions">Exceptions occured.</param>
        internal void SetModuleState(ModuleState state, IModule module, ref Collection<Exception> exceptions)
        {
            // The module is passed as the event sender. The system state is left unchanged.
            Collection<Exception> moduleExceptions = EventsHelper.DoRaiseEvent(
                    this.ModuleStateChanged,
                    module,
                    new ModuleStateEventArgs(state));
            foreach (Exception e in moduleExceptions)
            {
                exceptions.Add(e);
            }
        }

        /// <summary>
        /// Adds the modules to current system.
        /// </summary>
        /// <param name="modules">The modules to be added.</param>
        /// <param name="trust">The trust name of the added modules.</param>
        /// <returns>Exceptions did not impatc system booting.</returns>
        public ReadOnlyCollection<Exception> AddModules(
            ModuleReferenceCollection modules,
            string trust)
        {
            Collection<Exception> exceptions = new Collection<Exception>();
            // This relies on SetupBase having created the ModuleManager; before that, Modules is
            // null.
            this.Modules.AddModules(modules, trust, ref exceptions);
            return new ReadOnlyCollection<Exception>(exceptions);
        }

        /// <summary>
        /// Gets the service associated with the given serviceType.
        /// </summary>
        /// <typeparam name="T">Type of serivce</typeparam>
        /// <returns>The service.</returns>
        public T GetService<T>() where T : class
        {
            return (T)this.GetService(typeof(T));
        }

        /// <summary>
        /// Gets the service associated with the given serviceType and source type.
        /// </summary>
        /// <typeparam name="T">Type of serivce</typeparam>
        /// <param name="sourceType">Type of source module.</param>
        /// <returns>The service.</returns>
        public T GetService<T>(Type sourceType) where T : class
        {
            return (T)this.GetService(sourceType, typeof(T));
        }

        /// <summary>
        /// Gets the service associated with the given serviceType and source.
        /// </summary>
        /// <typeparam name="T">Type of serivce</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>The service.</returns>
        public T GetService<T>(object source) where T : class
        {
            return (T)this.GetService(source, typeof(T));
        }

        /// <summary>
        /// Gets the service associated with the given serviceType.
        /// </summary>
        /// <param name="serviceType">Type of serivce</param>
        /// <returns>The service.</returns>
        public object GetService(Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return this.Services.GetService(serviceType);
        }

        /// <summary>
        /// Gets the service associated with the given source and serviceType.
        /// </summary>
        /// <param name="sourceType">Type of source</param>
        /// <param name="serviceType">Type of serivce</param>
        /// <returns>The service.</returns>
        public object GetService(Type sourceType, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return this.Services.GetService(sourceType, serviceType);
        }

        /// <summary>
        /// Gets the service associated with the given source and serviceType.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="serviceType">Type of serivce</param>
        /// <returns>The service.</returns>
        public object GetService(object source, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return this.Services.GetService(source, serviceType);
        }

        /// <summary>
        /// Setups Ocean System with the given factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        public void Setup(SystemFactory factory)
        {
            this.SetupBase(factory);
            this.SetupPresentation();
        }

        /// <summary>
        /// Setups the base of Ocean System with the given factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <returns>Exceptions occured during the process.</returns>
        public ReadOnlyCollection<Exception> SetupBase(SystemFactory factory)
        {
            // Passing the field as the out argument lets the overload assign the workspace manager
            // straight into this instance.
            return SetupBase(factory, out this.workspaceManager);
        }

        /// <summary>
        /// Setups the base of Ocean System with the given factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <param name="workspaceManager">The workspace manager created during the setup.</param>
        /// <returns>Exceptions occured during the process.</returns>
        public ReadOnlyCollection<Exception> SetupBase(SystemFactory factory, out IWorkspaceManager workspaceManager)
        {
            Collection<Exception> exceptions = new Collection<Exception>();
            ArgumentValidation.CheckForNullReference(factory, "factory");
            // The factory's logger is installed before the state check, so a rejected second setup
            // still replaces the logger. A null logger throws at this point and flushes nothing.
            CoreLogger.Logger = factory.CreateLogger();

            // Only a system in the None state can be set up. Both a fresh instance and one that
            // has been torn down are in that state.
            if (this.systemState != SystemState.None)
            {
                throw new SystemInitializationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.ExceptionUnexpectedStateExpected0Was1,
                        SystemState.None,
                        this.systemState));
            }

            if (factory.InitialModuleTrusts == null)
            {
                throw new ArgumentNullException("factory.InitialModuleTrusts");
            }

            if (factory.InitialModuleCollections == null)
            {
                throw new ArgumentNullException("factory.InitialModuleCollections");
            }

            // The check and the assignment of the factory happen together under the lock, so two
            // concurrent setups cannot both install a factory.
            lock (this.hasFactoryLock)
            {
                if (this.systemFactory != null)
                {
                    throw new SystemInitializationException(Resources.ExceptionIllegalOperationSystemFactoryAlreadySet);
                }

                this.systemFactory = factory;

                // creates the workspace manager
                this.workspaceManager = this.systemFactory.CreateWorkspaceManager();

                // Init ModuleManager
                this.moduleManager = new ModuleManager(factory.ExecuteModuleEventAction);

                this.pluginManager = this.systemFactory.PluginManager;
            }

            // The core's own trust is added only once. A later setup that reuses this instance
            // finds it already present.
            if (this.moduleManager.GetModuleTrust(CoreSystem.OceanTrust.Name) == null)
            {
                this.moduleManager.AddModuleTrust(CoreSystem.OceanTrust);
            }

            this.workspaceManager.Setup(this.systemFactory);
            DataManager.Setup(this.systemFactory);

            // Trusts are registered before any module collections are added, since adding modules
            // refers to a trust name.
            foreach (ModuleTrust moduleTrust in this.systemFactory.InitialModuleTrusts)
            {
                this.moduleManager.AddModuleTrust(moduleTrust);
            }

            foreach (var kvp in this.systemFactory.InitialModuleCollections)
            {
                // A failure in one collection is recorded and the next collection is still added,
                // so one bad collection does not stop the boot.
                Util.TryCatch(delegate
                {
                    this.moduleManager.AddModules(kvp.Key, kvp.Value, ref exceptions);
                }, ref exceptions);
            }

            // Each state change is raised before the matching module stage runs. The order None,
            // Initializing, Integrating, IntegratingPresentation is fixed.
            this.SetSystemState(SystemState.Initializing, ref exceptions);
            this.moduleManager.Initialize(ref exceptions);

            this.SetSystemState(SystemState.Integrating, ref exceptions);
            this.moduleManager.Integrate(ref exceptions);

            this.SetSystemState(SystemState.IntegratingPresentation, ref exceptions);

            // The out value is assigned last. If an earlier step throws, the caller's variable is
            // never set.
            workspaceManager = this.workspaceManager;

            return new ReadOnlyCollection<Exception>(exceptions);
        }

        /// <summary>
        /// Set system to Presentation state in the current setup process.
        /// </summary>
        /// <returns>Exceptions occured during the process.</returns>
        public ReadOnlyCollection<Exception> SetupPresentation()
        {
            Collection<Exception> exceptions = new Collection<Exception>();

            // This stage is valid only right after SetupBase, which leaves the system in
            // IntegratingPresentation.
            if (this.systemState != SystemState.IntegratingPresentation)
            {
                throw new SystemInitializationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.ExceptionUnexpectedStateExpected0Was1,
                        SystemState.IntegratingPresentation,
                        this.systemState));
            }

            this.moduleManager.IntegratePresentation(ref exceptions);

            this.SetSystemState(SystemState.Running, ref exceptions);

            return new ReadOnlyCollection<Exception>(exceptions);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        /// <returns>Exceptions occured during the process.</returns>
        public ReadOnlyCollection<Exception> Teardown()
        {
            Collection<Exception> exceptions = new Collection<Exception>();

            // Teardown is also allowed when SetupPresentation was never run.
            if (this.systemState != SystemState.Running && this.systemState != SystemState.IntegratingPresentation)
            {
                throw new SystemInitializationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.ExceptionUnexpectedStateExpected0Was1,
                        SystemState.Running + "/" + SystemState.IntegratingPresentation,
                        this.systemState));
            }

            this.SetSystemState(SystemState.Disintegrating, ref exceptions);
            // Modules are disintegrated while the state is Disintegrating. The state returns to
            // None before the managers are disposed.
            this.moduleManager.Disintegrate(ref exceptions);
            this.SetSystemState(SystemState.None, ref exceptions);

            this.moduleManager.Dispose();
            DataManager.Teardown();
            this.workspaceManager = null;

            return new ReadOnlyCollection<Exception>(exceptions);
        }

        /// <summary>
        /// Helps to reset everything that has been setup in core-system. CoreDriver uses this method to setup system several times successively.
        /// </summary>
        internal void Reset()
        {
            // The lock is the one SetupBase uses, so a reset cannot interleave with the installing
            // of a factory.
            lock (this.hasFactoryLock)
            {
                Collection<Exception> exceptions = new Collection<Exception>();
                // The None state is raised while the handlers are still attached. Only after that
                // are they dropped.
                this.SetSystemState(SystemState.None, ref exceptions);
                this.SystemStateChanged = null;
                this.ModuleStateChanged = null;
                this.systemFactory = null;
                this.serviceLocator = null;
                this.moduleManager = null;
                this.pluginManager = null;
                if (workspaceManager != null)
                {
                    workspaceManager.Reset();
                    workspaceManager = null;
                }

                DataManager.Reset();
                OceanConfigurationManager.Reset();
            }
        }
    }
}
