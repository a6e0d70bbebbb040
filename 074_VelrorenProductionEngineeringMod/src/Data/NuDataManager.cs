using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// This is the central point for the NuCore API. Access to 
    /// data sources, transaction manager and the workspace is 
    /// managed from this class
    /// </summary>
    public static class NuDataManager 
    {
        /// <summary>
        /// One lock guards the factory, the transaction manager, the workspace events and the
        /// workspace lookups.
        /// </summary>
        readonly private static object HasFactoryLock = new object();
        static private Workspace.NuWorkspaceEvents workspaceEvents = null;
        private static INuTransactionManager _transactionManager;
        private static NuSystemFactory _systemFactory;

        public static NuWorkspaceEvents WorkspaceEvents
        {
            get
            {
                // Double-checked creation makes one NuWorkspaceEvents instance; Reset clears its
                // events but keeps the instance.
                if (NuDataManager.workspaceEvents == null)
                {
                    lock (HasFactoryLock)
                    {
                        if (NuDataManager.workspaceEvents == null)
                        {
                            NuDataManager.workspaceEvents = new NuWorkspaceEvents();
                        }
                    }
                }

                return NuDataManager.workspaceEvents;
            }
        }

        /// <summary>
        /// Gets the data source manager.
        /// </summary>
        public static INuDataSourceManager DataSourceManager
        {
            get
            {
                lock (HasFactoryLock)
                {
                    // The workspace manager must be a Zeeland.WorkspaceManager, or the cast gives
                    // null and reading DefaultDataSourceManager throws.
                    var workspaceManager = NuSystem.WorkspaceManager as Zeeland.WorkspaceManager;
                    return workspaceManager.DefaultDataSourceManager;
                }
            }
        }

        /// <summary>
        /// Gets the default instance of the transaction manager.
        /// </summary>
        public static INuTransactionManager TransactionManager
        {
            get
            {
                lock(HasFactoryLock)
                {
                    // Made from the system factory on first use, so Setup must have run first.
                    // After Reset the next access builds a new manager from the new factory.
                    if (_transactionManager == null)
                    {
                        _transactionManager = _systemFactory.CreateTransactionManager();
                    }
                }
                return _transactionManager;
            }
        }

        /// <summary>
        /// Gets the first workspace of the workspace manager.
        /// </summary>
        /// <remarks>It's just there to preserve the binary compatibility.</remarks>
        [Obsolete("Obsolete in 2012.1, will be removed in 2015.1. No replacement. The workspacemanager has the workspace list, that can be used.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static INuWorkspace Workspace
        {
            get
            {
                lock(HasFactoryLock)
                {
                    var list = NuSystem.WorkspaceManager;
                    if (list == null)
                    {
                        throw new InvalidOperationException(ResourceStrings.ExceptionWorkspaceNotSet);
                    }
                    // Returns null when the manager has no workspaces, and throws only when there
                    // is no workspace manager at all.
                    return (list.Workspaces == null || list.Workspaces.Count == 0) ? null : list.Workspaces[0];
                }
            }
        }

        /// <summary>
        /// Gets the NuCore data source pointed to by the parameter.
        /// </summary>
        /// <param name="sourceId">URN of the data source or an alias for a previously added datasource</param>
        /// <returns>A data source matching the parameter</returns>
        public static INuDataSource GetSource(string sourceId)
        {
            INuDataSourceManager t = NuDataManager.DataSourceManager;

            // When there is no default data source manager the result is null rather than an
            // exception.
            if (t == null)
            {
                return null;
            }

            return t.GetSource(sourceId);
        }

        /// <summary>
        /// Starts a transaction with the specified context.
        /// </summary>
        /// <remarks>Guarantees that updates and deletes acros NuCore databases all succeeds, or
        /// none succeeds</remarks>
        /// <param name="context">Transaction context, possible values may depend on the NuSystem implementation</param>
        /// <returns>Transaction instance that can be commited or abandoned</returns>
        public static INuTransaction NewTransaction(object context)
        {
            return NuDataManager.TransactionManager.NewTransaction(context);
        }

        /// <summary>
        /// Starts a transaction with the default context (may depend on the implementation).
        /// </summary>
        /// <remarks>Guarantees that updates and deletes acros NuCore databases all succeeds, or
        /// none succeeds</remarks>
        /// <returns>Transaction instance that can be commited or abandoned</returns>
        public static INuTransaction NewTransaction()
        {
            // TransactionManager is read twice, and each read takes the lock.
            return NuDataManager.TransactionManager.NewTransaction(
                NuDataManager.TransactionManager.DefaultTransactionContext );
        }

        /// <summary>
        /// Resolves the DurableId through the data source manager.
        /// </summary>
        /// <param name="droid">The DurableId to resolve.</param>
        /// <returns>Object that droid addresses</returns>
        public static object Resolve( DurableId droid )
        {
            INuDataSourceManager t = NuDataManager.DataSourceManager;

            // With no data source manager the DurableId resolves to null.
            if (t == null)
            {
                return null;
            }

            return t.Resolve(droid);
        }

        //----Supporting Methods---//
        internal static void Reset()
        {
            // Clears the factory and transaction manager so Setup can run again.
            lock( HasFactoryLock )
            {
                _systemFactory = null;
                _transactionManager = null;
                if (workspaceEvents != null)
                {
                    workspaceEvents.ClearEvents();
                }
            }
        }

        /// <summary>
        /// May run only once until Reset; a second factory is rejected with
        /// SystemInitializationException.
        /// </summary>
        internal static void Setup(NuSystemFactory factory)
        {
            ArgumentValidation.CheckForNullReference( factory, "factory" );
            lock( NuDataManager.HasFactoryLock )
            {
                if (_systemFactory != null)
                {
                    throw new Zeeland.SystemInitializationException( ResourceStrings.ExceptionIllegalOperationSystemFactoryAlreadySet );
                }

                _systemFactory = factory;
                // The workspace events get the same factory.
                NuWorkspaceEvents._systemFactory = factory;
            }
        }

        internal static void Teardown()
        {
            INuWorkspaceManager workspaceManager = NuSystem.WorkspaceManager;
            // Teardown is refused while any workspace is still open, and the check runs outside
            // the lock.
            if (workspaceManager != null && workspaceManager.Workspaces.Count > 0)
            {
                throw new Zeeland.SystemInitializationException(ResourceStrings.ExceptionCannotTeardownTheSystemBeforeTheWorkspaceIsClosed);
            }
            NuDataManager.Reset();
        }
    }
}
