using System;
using System.ComponentModel;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Process-wide lock shared by every DataManager member, so setup, reset and lazy creation of
    /// shared state never interleave.
    /// </summary>
    internal static class SingleLock
    {
        internal static readonly  object LockObject = new object();
    }

    /// <summary>
    /// For accessing the underlying data
    /// </summary>
    public static class DataManager
    {
        #region Member Variables

        internal static IDataSourceManager dataSourceManager;
        private static ITransactionManager _transactionManager;
        internal static IWorkspace workspace;
        private static SystemFactory _systemFactory;
        private static WorkspaceEvents workspaceEvents;
        #endregion

        #region Properties 

        /// <summary>
        /// Gets the workspace events which can be subscribed to in order receive information about workspace events.
        /// </summary>
        /// <value>
        /// A <see cref="WorkspaceEvents"/> instance.
        /// </value>
        public static WorkspaceEvents WorkspaceEvents
        {
            get
            {
                // Double-checked creation: the unlocked test skips the lock once created, and the
                // second test inside the lock keeps two racing callers from each making an
                // instance.
                if (workspaceEvents == null)
                {
                    lock (SingleLock.LockObject)
                    {
                        if (workspaceEvents == null)
                        {
                            workspaceEvents = new WorkspaceEvents();
                        }
                    }
                }

                return workspaceEvents;
            }
        }

        /// <summary>
        /// Gets current active data source manager. This value is not persistent,  every restart of application or plugin the data source managner returned may be changed.
        /// </summary>
        /// <value>
        /// The data source manager.
        /// </value>
        public static IDataSourceManager DataSourceManager
        {
            get
            {
                lock (SingleLock.LockObject)
                {
                    // The cast yields null if the workspace manager is not a WorkspaceManager, and
                    // reading the member then throws NullReferenceException rather than returning
                    // null.
                    return (CoreSystem.WorkspaceManager as WorkspaceManager).DefaultDataSourceManager;                                      
                }
            }
        }

        /// <summary>
        /// Internal use only. Gets the data source manager of a given workspace.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns>The referenced data source manager.</returns>
        internal static IDataSourceManager GetDataSourceManager(IWorkspace workspace)
        {
            return CoreSystem.WorkspaceManager.GetDataSourceManager(workspace);
        }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <value>The transaction manager.</value>
        public static ITransactionManager TransactionManager
        {
            get
            {
                lock (SingleLock.LockObject)
                {
                    // Created lazily on first use; if Setup has not run, _systemFactory is null
                    // and this call throws.
                    if (_transactionManager == null)
                    {
                        _transactionManager = _systemFactory.CreateTransactionManager();
                    }
                }

                // Read outside the lock, so a concurrent Reset can make this return null even
                // after creation.
                return _transactionManager;
            }
        }

        /// <summary>
        /// Obsolete in 2012.1, will be removed in 2016.1. No replacement.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Obsolete in 2012.1, will be removed in 2016.1. No replacement.")]
        public static IWorkspace Workspace
        {
            get
            {
                lock (SingleLock.LockObject)
                {
                    IWorkspaceManager workspaceManager = CoreSystem.WorkspaceManager;
                    if (workspaceManager == null)
                    {
                        throw new InvalidOperationException(Resources.ExceptionWorkspaceNotSet);
                    }

                    // Null or empty workspace lists both give null; otherwise only the first
                    // workspace is returned.
                    return (workspaceManager.Workspaces == null ||
                            workspaceManager.Workspaces.Count == 0)
                               ? null
                               : workspaceManager.Workspaces[0];
                }
            }
        }

        #endregion

        #region Static Methods        

        ///<summary>
        /// Retrives data source for given ID form data source manager
        ///</summary>
        ///<param name="sourceId">Data retrive name</param>
        ///<returns>Retrived data source</returns>
        public static IDataSource GetSource(string sourceId)
        {
            IDataSourceManager mgr = DataSourceManager;

            // No active data source manager gives null rather than an exception.
            if (mgr == null)
            {
                return null;
            }

            return mgr.GetSource(sourceId);
        }

        ///<summary>
        /// Retrives data source for given ID form data source manager
        ///</summary>
        ///<param name="workspace">The workspace</param>
        ///<param name="sourceId">Data retrive name</param>
        ///<returns>Retrived data source</returns>
        public static IDataSource GetSource(IWorkspace workspace, string sourceId)
        {
            // No null check here, unlike the single-argument overload; a missing manager throws.
            return CoreSystem.WorkspaceManager.GetDataSourceManager(workspace).GetSource(sourceId);
        }

        /// <summary>
        /// Returns a new transaction based on the current TransactionManager
        /// </summary>
        /// <param name="context">Transaction context</param>
        /// <returns>A new transaction object</returns>
        public static ITransaction NewTransaction(object context)
        {
            return TransactionManager.NewTransaction(context);
        }

        /// <summary>
        /// Returns a new transaction based on the current TransactionManager
        /// </summary>
        /// <returns>A new transaction object</returns>
        public static ITransaction NewTransaction()
        {
            // The transaction manager is read twice; both reads hit the same lazily created
            // instance unless Reset runs in between.
            return TransactionManager.NewTransaction(TransactionManager.DefaultTransactionContext);
        }

        /// <summary>
        /// Resolves a data id.
        /// </summary>
        /// <param name="droid">The Droid to be resolved.</param>
        /// <returns>The data stored at that Droid.</returns>
        public static object Resolve(Droid droid)
        {
            IDataSourceManager mgr = DataSourceManager;

            if (mgr == null)
            {
                return null;
            }

            return mgr.Resolve(droid);
        }

        /// <summary>
        /// Resolves a data id.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <param name="droid">The Droid to be resolved.</param>
        /// <returns>The data stored at that Droid.</returns>
        public static object Resolve(IWorkspace workspace, Droid droid)
        {
            return CoreSystem.WorkspaceManager.Resolve(workspace, droid);
        }

        /// <summary>
        /// Resets/Clears the system to its initial state.
        /// </summary>
        internal static void Reset()
        {
            // Clearing _systemFactory is what lets Setup succeed again; the events object itself
            // is kept and only emptied, so existing references to it stay valid.
            lock (SingleLock.LockObject)
            {
                dataSourceManager = null;
                workspace = null;

                _systemFactory = null;

                _transactionManager = null;

                if (workspaceEvents != null)
                {
                    workspaceEvents.ClearEvents();
                }
            }
        }

        /// <summary>
        /// Sets up data manager to be able to work. May only be called once.
        /// </summary>
        /// <param name="factory">The factory to be used.</param>
        internal static void Setup(SystemFactory factory)
        {
            ArgumentValidation.CheckForNullReference(factory, "factory");

            lock (SingleLock.LockObject)
            {
                // Setup is one-shot until Teardown or Reset clears the factory.
                if (_systemFactory != null)
                {
                    throw new SystemInitializationException(Resources.ExceptionIllegalOperationSystemFactoryAlreadySet);
                }

                _systemFactory = factory;
                // The workspace events hold their own copy of the factory, set here under the same
                // lock.
                Core.WorkspaceEvents._systemFactory = factory;
            }
        }

        /// <summary>
        /// Tears the system down. May only be called once. After this method is called the Setup is allowed again.
        /// </summary>
        internal static void Teardown()
        {
            IWorkspaceManager wsm = CoreSystem.WorkspaceManager;

            // Teardown is refused while any workspace is open, because Reset would drop managers
            // still in use.
            if (wsm != null && wsm.Workspaces.Count > 0)
            {
                throw new SystemInitializationException(Resources.ExceptionCannotTeardownTheSystemBeforeTheWorkspaceIsClosed);
            }

            Reset();
        }

        #endregion
    }

    /// <summary>
    /// For making calls to the event listeners rethrow so that they are trapped in the 
    /// erro manager/checkers. Being static it is possible to use e.g. with extension methods.
    /// </summary>
    public class SafeEventCall
    {
        #region Member Variables
        /// <summary>
        /// Static and unsynchronised, so logging state is shared by all callers across threads.
        /// </summary>
        private static bool doLogging = false;
        private static string listenerCategory;
        private static System.Collections.Generic.Dictionary<string, int> moduleNameToTime;
        #endregion

        /// <summary>
        /// Enables logging of the calls.
        /// </summary>
        public static void EnableLogging()
        {
            doLogging = true;
            // Enabling again replaces the dictionary and drops any timings collected so far.
            moduleNameToTime = new System.Collections.Generic.Dictionary<string, int>();
        }

        /// <summary>
        /// Disables logging of the calls (it is disabled by default) and writes the collected report.
        /// </summary>
        public static void DisableLoggingAndGenerateReport()
        {
            doLogging = false;
            GenerateProfilingData();
        }


        /// <summary>
        /// Gets/sets the category used for the profiling information.
        /// </summary>
        public static string ListenerCategory
        {
            get
            {
                return listenerCategory;
            }
            set
            {
                listenerCategory = value;
            }
        }

        /// <summary>
        /// Lookup the plugin name of the installed plugin that includes specific assembly
        /// </summary>
        /// <param name="fullNameToFind">plugin to find</param>
        /// <returns>The found plugin name, null otherwise</returns>
        internal static string GetPluginName(string fullNameToFind)
        {
            if (fullNameToFind == null)
            {
                return null;
            }

            string result = null;

            try
            {
                foreach (var info in CoreSystem.Plugins.InstalledPlugins)
                {
                    // Plug-ins with no assembly list or with either of these two trust names are
                    // never matched, so their timings are left out of the report.
                    if (info.Assemblies == null || info.Trust.Name == "PetrelExtension" || info.Trust.Name == "PetrelInternalTrust")
                    {
                        continue;
                    }

                    foreach (var assemblyInfo in info.Assemblies)
                    {
                        // Matching is by exact assembly full name, including version and public
                        // key token.
                        if (((System.Reflection.AssemblyName)assemblyInfo).FullName == fullNameToFind)
                        {
                            result = info.Name;
                            // The break only leaves the inner loop; later plug-ins are still
                            // scanned, so the last match wins.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CoreLogger.Debug("Exception while getting plug-in information.");
                CoreLogger.Debug(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Generates profiling data based on collected information 
        /// </summary>
        private static void GenerateProfilingData()
        {
            string message = "";
            message = "\r\nPerformance report. \r\nModules called and time spent in milliseconds are listed below\r\n\r\n";
            // Selection sort by time: each pass takes the largest remaining entry and removes it,
            // so lines come out in descending order. With times 40, 120 and 7, the report lists
            // 120, 40, then 7.
            while (moduleNameToTime.Count > 0)
            {
                // Starting at Int32.MinValue ensures the first entry is always picked, even with a
                // negative sum.
                int differenceMaximalValue = System.Int32.MinValue;

                string keyEntryWithhighestTime = "";
                string pluginName = "";
                foreach (var entry in moduleNameToTime)
                {
                    if (entry.Value > differenceMaximalValue)
                    {
                        keyEntryWithhighestTime = entry.Key;
                        // The plug-in name is looked up every time a new maximum is found, not
                        // only once per pass.
                        pluginName = GetPluginName(keyEntryWithhighestTime);
                        differenceMaximalValue = entry.Value;
                    }
                }

                // Assemblies with no matching plug-in are left out of the report but still removed
                // from the dictionary.
                if (pluginName != null && pluginName.Trim() != "")
                {
                    message += pluginName + "\t" + differenceMaximalValue + "\r\n";
                }
                moduleNameToTime.Remove(keyEntryWithhighestTime);
            }
            CoreLogger.Write(message + "\r\nEnd of performance report\r\n", listenerCategory, System.Diagnostics.TraceEventType.Information);
            
        }

        /// <summary>
        /// Raises an event where listerners are rethrowing,
        /// in this way the errormanager/checkers can trap the errors
        /// </summary>
        /// <param name="del">The Delegate that should be run</param>
        /// <param name="args">Optional arguments</param>
        public static void DoRaiseEvent(Delegate del, params object[] args)
        {
            // Errors are collected so every listener runs even when earlier ones throw.
            System.Collections.ObjectModel.Collection<Exception> exceptions = new System.Collections.ObjectModel.Collection<Exception>(); 

            if (del != null)
            {
                // Each handler is invoked separately so one failure does not stop the rest of the
                // invocation list.
                foreach (Delegate d in del.GetInvocationList())
                {
                    // Millisecond clock reduced to int. Ticks / 10000 overflows int, so the value
                    // wraps, but the difference of two close readings is still the elapsed time.
                    int start = doLogging ? (int)(System.DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond) : 0;
                                        
                    try
                    {
                        d.DynamicInvoke(args);
                    }
                    catch (System.Reflection.TargetInvocationException exTargetInvocation)
                    {                        
                        // Source is overwritten with the handler method signature so the aggregate
                        // shows which listener failed.
                        exTargetInvocation.InnerException.Source = d.Method.ToString();
                        exceptions.Add(exTargetInvocation.InnerException);
                    }

                    if (doLogging)
                    {
                        
                        // Time is summed per assembly, not per method, so all handlers from one
                        // assembly share one total.
                        string keyString= d.Method.Module.Assembly.FullName;
                        int timePassed = (int)(System.DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond) - start;

                        if (!moduleNameToTime.ContainsKey(keyString))
                        { 
                           moduleNameToTime.Add(keyString, timePassed);
                        }
                        else
                        {
                           moduleNameToTime[keyString] += timePassed;
                        }
                    }
                }
            }            
            if (exceptions.Count > 0)
            {
                // Thrown only after every listener has run; an empty list means no exception.
                throw new AggregateException(exceptions);
            }
        }
    }
}
