/*
 * Base factory for core system parts, whose virtual defaults subclasses may override: they return
 * empty data source and transaction managers, or a new workspace manager. ExecuteModuleEventAction
 * runs a module's action while recording the module in ActiveModule and timing it with a Stopwatch
 * that is kept across calls.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
    using global::System;
    using global::System.Diagnostics;
    using Data;
    using Hosting;
    using Transaction;
    using Workspace;
    using Zeeland.Internal;
    using Zeeland;

    /// <summary>
    /// The NuSystemFactory serves as the root component factory. Most of the methods are abstract, ensuring a factory gets implemented before the NuSystem can get setup.
    /// </summary>
    public abstract class NuSystemFactory
    {
        /// <summary>
        /// ExecuteModuleEventAction sets this before running the action and resets it to null in
        /// its finally block.
        /// </summary>
        internal Type ActiveModule { get; set; }

        // Measure the time it takes for a module to load a project.
        private Stopwatch watch;

        protected internal virtual INuDataSourceManager CreateDataSourceManager()
        {
            return EmptyDataSourceManager.Instance;
        }

        protected internal virtual INuDataSourceManager CreateDataSourceManager(INuWorkspace workspace)
        {
            return EmptyDataSourceManager.Instance;
        }

        protected internal virtual INuTransactionManager CreateTransactionManager()
        {
            return EmptyTransactionManager.Instance;
        }

        protected internal virtual INuWorkspaceManager CreateWorkspaceManager()
        {
            return new WorkspaceManager();
        }

        /// <summary>
        /// The finally block stops the watch and clears ActiveModule whether the action returns or
        /// throws; the catch only flags the failure and rethrows the same exception.
        /// </summary>
        protected internal virtual void ExecuteModuleEventAction(Type module, string actionName, Action action)
        {
            bool exceptionThrown = false;
            try
            {
                ActiveModule = module;
                StartMeasure();
                action();
            }
            catch (Exception)
            {
                exceptionThrown = true;
                throw;
            }
            finally
            {
                StopMeasure(module, actionName, exceptionThrown);
                ActiveModule = null;
            }
        }

        /// <summary>
        /// The watch is created on first use and then reused, and Restart zeroes it and starts it.
        /// </summary>
        private void StartMeasure()
        {
            if (watch == null)
            {
                watch = new Stopwatch();
            }

            watch.Restart();
        }

        private void StopMeasure(Type moduleType, string actionName, bool exceptionThrown)
        {
            watch.Stop();
        }
    }
}
