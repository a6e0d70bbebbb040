namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using Velroren.Ocean.Core.Internal;

    /// <summary>
    /// System factory instance creators of ocean system.
    /// </summary>
    public abstract class SystemFactory
    {
        /// <summary>
        /// Stopwatch used to measure module actions. It is restarted on each new Action.
        /// </summary>
        private Stopwatch watch;

        /// <summary>
        /// plugin management
        /// </summary>
        private PluginRuntimeManager _pluginManager;

        /// <summary>
        /// The null logger.
        /// </summary>
        protected static Logger NullLogger = new NullLogger();

        /// <summary>
        /// The null logger
        /// </summary>
        internal static Logger InternalNullLogger = NullLogger;

        /// <summary>
        /// Gets or sets the active module.
        /// </summary>
        /// <value>The active module.</value>
        internal Type ActiveModule { get; set; }

        /// <summary>
        /// Creates the logger.
        /// </summary>
        /// <returns>Logger.</returns>
        protected internal abstract Logger CreateLogger();

        /// <summary>
        /// Gets the initial module collections.
        /// </summary>
        /// <value>The initial module collections.</value>
        protected internal virtual IDictionary<ModuleReferenceCollection, string> InitialModuleCollections
        {
            get
            {
                // By default there are no module collections, only an empty dictionary. It is
                // never null, because SetupBase rejects null.
                return new Dictionary<ModuleReferenceCollection, string>();
            }
        }

        /// <summary>
        /// Gets the initial module trusts.
        /// </summary>
        /// <value>The initial module trusts.</value>
        protected internal virtual IEnumerable<ModuleTrust> InitialModuleTrusts
        {
            get
            {
                // By default there are no trusts, only an empty list. SetupBase rejects null.
                return new List<ModuleTrust>();
            }
        }

        /// <summary>
        /// Creates a data source manager.
        /// </summary>
        /// <returns>
        /// The data source manager.
        /// </returns>
        protected internal virtual IDataSourceManager CreateDataSourceManager()
        {
            return EmptyDataSourceManager.Instance;
        }

        /// <summary>
        /// Creates a data source manager for the given workspace.
        /// </summary>
        /// <param name="workspace">
        /// The workspace. 
        /// </param>
        /// <returns>
        /// The data source manager.
        /// </returns>
        protected internal virtual IDataSourceManager CreateDataSourceManager(IWorkspace workspace)
        {
            return EmptyDataSourceManager.Instance;
        }

        /// <summary>
        /// Creates the transaction manager.
        /// </summary>
        /// <returns>
        /// The transaction manager.
        /// </returns>
        protected internal virtual ITransactionManager CreateTransactionManager()
        {
            return EmptyTransactionManager.Instance;
        }

        /// <summary>
        /// Creates the workspace manager.
        /// </summary>
        /// <returns>
        /// The workspace manager.
        /// </returns>
        protected internal virtual IWorkspaceManager CreateWorkspaceManager()
        {
            return new WorkspaceManager();
        }

        /// <summary>
        /// Executes the method given in the action with the module as a parameter
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="action">The action.</param>
        protected internal virtual void ExecuteModuleEventAction(Type module, string actionName, Action action)
        {
            // This flag records whether the action failed, so the statistics can show it even
            // though the exception is rethrown.
            bool exceptionThrown = false;
            try
            {
                // ActiveModule is set for the duration of the action and cleared in finally. A
                // nested call clears it early.
                ActiveModule = module;

                // The stopwatch is restarted in each call.
                this.StartMeasure();
                action();
            }
            catch (Exception)
            {
                exceptionThrown = true;
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                // Stop the measurement and record the statistics, also when the action has thrown.
                this.StopMeasure(module, actionName, exceptionThrown);
                ActiveModule = null;
            }
        }

        /// <summary>
        /// Gets the manager for runtime plugins.
        /// </summary>
        protected internal virtual PluginRuntimeManager PluginManager
        {
            get
            {
                // The plugin manager is built once per factory and reused.
                if (this._pluginManager == null)
                {
                    // Determine the location of the entry assembly
                    var assembly = Assembly.GetEntryAssembly();
                    // GetEntryAssembly is null when the process is hosted from unmanaged code. In
                    // that case a null location is passed on.
                    var location = assembly != null ? assembly.Location : null;

                    var additionalProviders = PluginManagerExtensions.GetPluginProviderSettings(location);
                    // The legacy configuration wraps the factory's initial modules and trusts, so
                    // they also become plugin providers.
                    additionalProviders.Add(new Configuration.LegacyPluginConfiguration(this.InitialModuleCollections, this.InitialModuleTrusts));
                    Configuration.IPluginSecurityProvider securityProvider = PluginManagerExtensions.GetPluginSecurityProviderSettings(location);

                    this._pluginManager = new PluginRuntimeManager(additionalProviders, securityProvider);
                }

                return this._pluginManager;
            }
        }

        /// <summary>
        /// Starting Stopwatch to measure module performance statistics
        /// </summary>
        private void StartMeasure()
        {
            // There is a single stopwatch per factory, so nested or concurrent actions overwrite
            // each other's timing.
            if (this.watch == null)
            {
                this.watch = new Stopwatch();
            }

            // Restart resets the elapsed time to zero, so each action is timed on its own.
            this.watch.Restart();
        }

        /// <summary>
        /// Stops the Stopwatch and records the amount of time used for the specific module action
        /// </summary>
        /// <param name="moduleType">Module type</param>
        /// <param name="actionName">Action performed on module</param>
        /// <param name="exceptionThrown">If an exception was thrown by the Action or not</param>
        private void StopMeasure(Type moduleType, string actionName, bool exceptionThrown)
        {
            this.watch.Stop();

            // A null module type stops the timer but records nothing.
            if (moduleType == null)
            {
                return;
            }

            var stat = CoreSystem.Modules.GetOrCreateModuleStatistics(moduleType);

            // The action names must match these literals exactly. Any other name is timed but not
            // stored.
            switch (actionName)
            {
                case "Instantiate":
                    stat.ConstructTime = this.watch.Elapsed;
                    stat.ExceptionThrownInConstructor = exceptionThrown;
                    break;
                case "Initialize":
                    stat.InitializeTime = this.watch.Elapsed;
                    stat.ExceptionThrownInInitialize = exceptionThrown;
                    break;
                case "Integrate":
                    stat.IntegrateTime = this.watch.Elapsed;
                    stat.ExceptionThrownInIntegrate = exceptionThrown;
                    break;
                case "IntegratePresentation":
                    stat.IntegratePresentationTime = this.watch.Elapsed;
                    stat.ExceptionThrownInIntegratePresentation = exceptionThrown;
                    break;
                // Only the most recent workspace open is kept, because each call overwrites the
                // previous one.
                case "WorkspaceOpened":
                    stat.LastProjectOpenTime = this.watch.Elapsed;
                    stat.ExceptionThrownDuringLastProjectOpen = exceptionThrown;
                    break;
            }
        }
    }
}
