namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Linq;
    using Hosting;
    using Hosting.Bridge;
    using Transaction;
    using Workspace;
    using Zeeland;
    using global::System.Collections.ObjectModel;

    /// <summary>
    /// The NuSystem class serves as the main entry point to a Nu core running in a Ocean host process.
    /// The NuSystem class is responsible for setting up the entire system and maintaining state about the
    /// process.
    /// </summary>
    public static class NuSystem
    {
        /// <summary>The format of a short date in reports (the culture's short date pattern).</summary>
        public const string NU_ShortDateFormat = "d";

        /// <summary>
        /// Null until first use and again after Teardown, so the next access builds a fresh system.
        /// </summary>
        private static CoreSystemImpl _instance;

        private static readonly object _instanceLock = new object();

        /// <summary>The singleton instance of this class</summary>
        internal static CoreSystemImpl Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two racing threads from both creating one.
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

                return _instance;
            }
        }

        internal static INuWorkspaceManager WorkspaceManager
        {
            get { return Instance.WorkspaceManager; }
        }

        /// <summary>
        /// Gets the current state what can be used for diagnstic and debugging purposes
        /// </summary>
        public static NuSystemState State
        {
            get { return Instance.State; }
        }

        internal static ServiceLocator Services
        {
            get { return Instance.Services; }
        }

        /// <summary>
        /// Occurs when changes to the custom state occured
        /// </summary>
        public static event EventHandler<NuSystemStateEventArgs> SystemStateChanged
        {
            add
            {
                // The handler is attached to the current instance only; after Teardown a new
                // instance starts with no subscribers, so handlers must be added again.
                Instance.SystemStateChanged += value;
            }

            remove
            {
                Instance.SystemStateChanged -= value;
            }
        }

        #region Methods

        /// <summary>
        /// Declares a new NuSystem state complies to the current state which happens for instance after each action happen
        /// </summary>
        /// <param name="state">New state to be setted</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void SetSystemState(NuSystemState state, ref Collection<Exception> exceptions)
        {
            Instance.SetSystemState(state, ref exceptions);
        }

        /// <summary>
        /// <para>Queries the <see cref="NuSystem"/> system for the desired service.</para>
        /// </summary>
        /// <typeparam name="T">Type of the service to hand out.</typeparam>
        internal static T GetService<T>() where T : class
        {
            return (T)GetService(typeof(T));
        }

        internal static T GetService<T>(Type sourceType) where T : class
        {
            return (T)GetService(sourceType, typeof(T));
        }

        /// <summary>
        /// <para>Gets a service specific to a given instance.</para>
        /// </summary>
        internal static T GetService<T>(object source) where T : class
        {
            return (T)GetService(source, typeof(T));
        }

        /// <summary>
        /// <para>Queries the <see cref="NuSystem"/> system for the desired services.</para>
        /// </summary>
        /// <typeparam name="T">Type of the services to hand out.</typeparam>
        public static IEnumerable<T> GetServices<T>()
        {
            return GetServices(typeof(T)).OfType<T>();
        }

        /// <summary>
        /// <para>Queries the <see cref="NuSystem"/> system for the desired service.</para>
        /// </summary>
        /// <returns>The service that was returned.</returns>
        internal static object GetService(Type serviceType)
        {
            // A null service type fails here with ArgumentNullException rather than inside the
            // locator; the source arguments are passed on unchecked.
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetService(serviceType);
        }

        /// <summary>
        /// <para>Queries the <see cref="NuSystem"/> system for the desired service.</para>
        /// </summary>
        /// <returns>The service that was returned.</returns>
        internal static object GetService(Type sourceType, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetService(sourceType, serviceType);
        }

        /// <summary>
        /// <para>Gets a service specific to a given instance.</para>
        /// </summary>
        internal static object GetService(object source, Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetService(source, serviceType);
        }

        /// <summary>
        /// <para>Queries the <see cref="NuSystem"/> system for the desired services.</para>
        /// </summary>
        /// <returns>The services that are returned.</returns>
        internal static IEnumerable GetServices(Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");
            return Services.GetServices(serviceType);
        }

        /// <summary>
        /// <para>Initializes the local information of this object, starts up all modules and finally releases the
        /// unsafe area of this object.</para>
        /// </summary>
        public static void Setup(NuSystemFactory factory, ISystemFactory systemFactory)
        {
            // Here the core system is set up before the unit converter and unit system exist;
            // SetupBase uses the reverse order.
            Instance.Setup(factory, systemFactory);
            IModelUnitConverter unitConverter = systemFactory.CreateUnitConverter();
            ModelUnitConverterFactory.SetupUnitConverter(unitConverter);
            ModelUnitConverterFactory.SetupUnitConverterDictionary(unitConverter);
            ModelUnitConverterFactory.SetupUnitSystem(systemFactory.CreateCurrentUnitSystem());
        }

        /// <summary>
        /// <para>Initializes the local information of this object, starts up all modules and finally releases the
        /// unsafe area of this object.</para>
        /// </summary>
        public static ReadOnlyCollection<Exception> SetupBase(NuSystemFactory factory, ISystemFactory systemFactory)
        {
            // Unit conversion is configured first, so it is already in place while the core system
            // and its modules start.
            IModelUnitConverter unitConverter = systemFactory.CreateUnitConverter();
            ModelUnitConverterFactory.SetupUnitConverter(unitConverter);
            ModelUnitConverterFactory.SetupUnitConverterDictionary(unitConverter);
            ModelUnitConverterFactory.SetupUnitSystem(systemFactory.CreateCurrentUnitSystem());
            return Instance.SetupBase(factory, systemFactory);
        }

        /// <summary>
        /// <para>Initializes the local information of this object, starts up all modules and finally releases the
        /// unsafe area of this object.</para>
        /// </summary>
        public static ReadOnlyCollection<Exception> SetupBase(NuSystemFactory factory, ISystemFactory systemFactory, out INuWorkspaceManager workspaceManager)
        {
            IModelUnitConverter unitConverter = systemFactory.CreateUnitConverter();
            ModelUnitConverterFactory.SetupUnitConverter(unitConverter);
            ModelUnitConverterFactory.SetupUnitConverterDictionary(unitConverter);
            ModelUnitConverterFactory.SetupUnitSystem(systemFactory.CreateCurrentUnitSystem());
            return Instance.SetupBase(factory, systemFactory, out workspaceManager);
        }

        /// <summary>
        /// <para>Start the UI stuff for the core system (presentation factory based services)</para>
        /// </summary>
        public static ReadOnlyCollection<Exception> SetupPresentation()
        {
            return Instance.SetupPresentation();
        }

        /// <summary>
        /// <para>Shuts down the module system and releases all resources that this object controls.</para>
        /// </summary>
        public static ReadOnlyCollection<Exception> Teardown()
        {
            // Teardown runs on the current instance before the reference is cleared; if it throws,
            // the instance is kept.
            ReadOnlyCollection<Exception> result = Instance.Teardown();
            lock (_instanceLock)
            {
                // Clearing under the same lock used for creation stops a concurrent Instance
                // access from seeing a half-replaced value.
                _instance = null;
            }

            return result;
        }

        internal static void Reset()
        {
            Instance.Reset();
        }

        #endregion

        public static readonly string ExceptionPolicy = "OceanCoreExceptionPolicy";
    }
}
