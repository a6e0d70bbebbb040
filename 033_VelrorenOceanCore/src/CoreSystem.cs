namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// CoreSystem is a complete framework, which supports plugin of modules and communication between modules in 
    /// compound document environment.
    /// </summary>
    [ModuleAppearance(typeof(OceanCoreAppearance))]
    public static class CoreSystem
    {
        /// <summary>
        /// Ocean trust name
        /// </summary>
        public static readonly ModuleTrust OceanTrust = new ModuleTrust("OceanTrust", System.Reflection.Assembly.GetAssembly(typeof(CoreSystem)).GetName().GetPublicKeyToken());

        /// <summary>
        /// Exceptions-policy to deal with un-catched exceptions, including ValueValidationException, 
        /// ConceptValidationException, LifecycleException, OnceException, DataSourceLockException, etc.
        /// </summary>
        [Obsolete("Obsolete in 2016.1, will be removed in 2018.1. No replacement.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly string ExceptionPolicy = "OceanCoreExceptionPolicy";

        /// <summary>
        /// Locker in retrieving instance.
        /// </summary>
        private static readonly object _instanceLock = new object();

        /// <summary>
        /// The Ocean System singleton instance.
        /// </summary>
        private static CoreSystemImpl _instance;

        /// <summary>
        /// Gets the Ocean System singleton instance, creating it when it does not exist yet.
        /// </summary>
        private static CoreSystemImpl Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking once an instance exists. The
                // inner test stops two threads that raced past the outer test from each creating
                // an instance.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CoreSystemImpl();
                        }
                    }
                }

                // After Teardown clears the field, the next access creates a fresh CoreSystemImpl
                // with state None, so the system can be set up again.
                return _instance;
            }
        }

        /// <summary>
        /// Gets the workspace manager.
        /// </summary>
        /// <value>The workspace manager.</value>
        internal static IWorkspaceManager WorkspaceManager
        {
            // This is null before SetupBase and after Teardown or Reset.
            get { return Instance.WorkspaceManager; }
        }

        /// <summary>
        /// Gets the state of the system.
        /// </summary>
        /// <value>The state of the.</value>
        public static SystemState State
        {
            get
            {
                return Instance.State;
            }
        }

        /// <summary>
        /// Gets the modules accommodated by Ocean System.
        /// </summary>
        /// <value>The modules.</value>
        public static ModuleManager Modules
        {
            get
            {
                // This is null until SetupBase has created the ModuleManager.
                return Instance.Modules;
            }
        }

        /// <summary>
        /// Gets the plugin runtime manager.
        /// </summary>
        /// <value>The plugin manager.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PluginRuntimeManager Plugins
        {
            get { return Instance.PluginManager; }
        }

        /// <summary>
        /// Gets the plugin runtime manager.
        /// </summary>
        /// <value>The plugin manager.</value>
        internal static PluginRuntimeManager PluginManager
        {
            // This throws a LifecycleException when read before SetupBase has taken the factory's
            // plugin manager.
            get { return Instance.PluginManager; }
        }

        /// <summary>
        /// Gets the service locator.
        /// </summary>
        /// <value>The services.</value>
        public static ServiceLocator Services
        {
            // The locator is created lazily, so services can be looked up even before setup.
            get { return Instance.Services; }
        }

        /// <summary>
        /// Gets the synchronize invoke instance which can be use to synchronize the calling thread of 
        /// all UI calls from modules.
        /// </summary>
        /// <value>The synchronize invoke.</value>
        public static ISynchronizeInvoke SynchronizeInvoke
        {
            // This throws a ServiceException when no ISynchronizeInvoke service is registered.
            get { return Instance.SynchronizeInvoke; }
        }

        /// <summary>
        /// Occurs when system state changed.
        /// </summary>
        public static event EventHandler<SystemStateEventArgs> SystemStateChanged
        {
            // Handlers are stored on the current instance. Teardown replaces that instance, so
            // handlers added before Teardown do not fire for the next setup.
            add { Instance.SystemStateChanged += value; }
            remove { Instance.SystemStateChanged -= value; }
        }

        /// <summary>
        /// Alters the system state and fires the system state changed event. This method is intended to call from the Ocean modules.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="exceptions">Exceptions occured.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void SetSystemState(SystemState state, ref Collection<Exception> exceptions)
        {
            // Exceptions thrown by handlers are appended to the caller's collection rather than
            // propagated.
            Instance.SetSystemState(state, ref exceptions);
        }

        /// <summary>
        /// Alters the module state and fires the module state changed event. This method is intended to call from the Ocean modules.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="module">The module.</param>
        /// <param name="exceptions">Exceptions occured.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void SetModuleState(ModuleState state, IModule module, ref Collection<Exception> exceptions)
        {
            Instance.SetModuleState(state, module, ref exceptions);
        }

        /// <summary>
        /// Occurs when module state changed.
        /// </summary>
        public static event EventHandler<ModuleStateEventArgs> ModuleStateChanged
        {
            add { Instance.ModuleStateChanged += value; }
            remove { Instance.ModuleStateChanged -= value; }
        }

        /// <summary>
        /// Adds the modules to current system.
        /// </summary>
        /// <param name="modules">The modules to be added.</param>
        /// <param name="trust">The trust name of the added modules.</param>
        /// <returns>Exceptions did not impatc system booting.</returns>
        public static ReadOnlyCollection<Exception> AddModules(
            ModuleReferenceCollection modules,
            string trust)
        {
            // Exceptions from adding the modules are collected and returned instead of thrown.
            return Instance.AddModules(modules, trust);
        }

        /// <summary>
        /// Gets the service associated with the given serviceType.
        /// </summary>
        /// <typeparam name="T">Type of serivce</typeparam>
        /// <returns>The service.</returns>
        public static T GetService<T>() where T : class
        {
            return (T)GetService(typeof(T));
        }

        /// <summary>
        /// Gets the service associated with the given serviceType and source type.
        /// </summary>
        /// <typeparam name="T">Type of serivce</typeparam>
        /// <param name="sourceType">Type of source module.</param>
        /// <returns>The service.</returns>
        public static T GetService<T>(Type sourceType) where T : class
        {
            return (T)GetService(sourceType, typeof(T));
        }

        /// <summary>
        /// Gets the service associated with the given serviceType and source.
        /// </summary>
        /// <typeparam name="T">Type of serivce</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>The service.</returns>
        public static T GetService<T>(object source) where T : class
        {
            return (T)GetService(source, typeof(T));
        }

        /// <summary>
        /// Gets the service associated with the given serviceType.
        /// </summary>
        /// <param name="serviceType">Type of serivce</param>
        /// <returns>The service.</returns>
        public static object GetService(Type serviceType)
        {
            // Only serviceType is checked for null. The source type or source object may be null
            // and is passed on unchanged.
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetService(serviceType);
        }

        /// <summary>
        /// Gets the service associated with the given source and serviceType.
        /// </summary>
        /// <param name="sourceType">Type of source</param>
        /// <param name="serviceType">Type of serivce</param>
        /// <returns>The service.</returns>
        public static object GetService(Type sourceType, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetService(sourceType, serviceType);
        }

        /// <summary>
        /// Gets the service associated with the given source and serviceType.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="serviceType">Type of serivce</param>
        /// <returns>The service.</returns>
        public static object GetService(object source, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetService(source, serviceType);
        }

        /// <summary>
        /// Setups Ocean System with the given factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        public static void Setup(SystemFactory factory)
        {
            // Setup ignores the exception collections returned by both stages. Callers that need
            // those exceptions should call SetupBase and SetupPresentation themselves.
            Instance.Setup(factory);
        }

        /// <summary>
        /// Setups the base of Ocean System with the given factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <returns>Exceptions occured during the process.</returns>
        public static ReadOnlyCollection<Exception> SetupBase(SystemFactory factory)
        {
            // The order is SetupBase, then SetupPresentation, then Teardown. Each stage throws if
            // the system is in the wrong state.
            return Instance.SetupBase(factory);
        }

        /// <summary>
        /// Setups the base part of Ocean System with the given factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <param name="workspaceManager">The workspace manager created during the setup.</param>
        /// <returns>Exceptions occured during the process.</returns>
        public static ReadOnlyCollection<Exception> SetupBase(SystemFactory factory, out IWorkspaceManager workspaceManager)
        {
            return Instance.SetupBase(factory, out workspaceManager);
        }

        /// <summary>
        /// Set system to Presentation state in the current setup process.
        /// </summary>
        /// <returns>Exceptions occured during the process.</returns>
        public static ReadOnlyCollection<Exception> SetupPresentation()
        {
            return Instance.SetupPresentation();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        /// <returns>Exceptions occured during the process.</returns>
        public static ReadOnlyCollection<Exception> Teardown()
        {
            // Teardown runs on the old instance first. The field is cleared afterwards, so the
            // next access builds a new instance. If Teardown throws, the instance is kept.
            ReadOnlyCollection<Exception> exceptions = Instance.Teardown();
            lock (_instanceLock)
            {
                _instance = null;
            }

            return exceptions;
        }

        /// <summary>
        /// Helps to reset everything that has been setup in core-system. CoreDriver uses this method to setup system several times successively.
        /// </summary>
        internal static void Reset()
        {
            // Reset clears the existing instance in place and does not replace it.
            Instance.Reset();
        }
    }
}
