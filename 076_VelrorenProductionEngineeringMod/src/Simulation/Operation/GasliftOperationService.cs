using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Base version of Gaslift operation service
    /// </summary>
    public abstract class GasliftOperationService : IOperationService
    {
        protected System.Threading.Tasks.Task<Guid> _operationAppMetricsTask;

        private bool _isClosing;
        private readonly ConcurrentDictionary<IOperationExtension, IGasLiftService> _gasOperation = new ConcurrentDictionary<IOperationExtension, IGasLiftService>();
        private IEnumerable<IOutputVariable> _outputVariables;
        private int _operationCount;

        /// <summary>
        /// Run the operation asynchronously
        /// </summary>
        /// <param name="parameters">A reference to the operation to run asynchronousy</param>
        /// <returns></returns>
        public abstract Task RunAsync(RunOperationParameters parameters);

        /// <summary>
        /// Indicates if the service is in the process of closing
        /// </summary>
        protected bool IsClosing { get { return _isClosing; } private set { _isClosing = value; } }

        /// <summary>
        /// Get the output variables of the simulation
        /// </summary>
        protected IEnumerable<IOutputVariable> OutputVariables
        {
            get { return _outputVariables; }
            set { _outputVariables = value; }
        }

        /// <summary>
        /// Create an operationExecution. There is one per run
        /// </summary>
        /// <param name="operation">The operation associated to the execution</param>
        /// <param name="taskType">The task type to create (results name)</param>
        /// <returns>A new operationExecution</returns>
        internal static TaskExecution CreateOrRetrieveTaskExecution(IOperationExtension operation, string taskType)
        {
            var study = operation.Study;
            var config = operation.DurableId.ToString();
            var criteria = new TaskExecutionAccessor.QueryCriteria
            {
                Study = study,
                Type = taskType,
                ConfigurationReference = config
            };

            var execution = FacadeAccessor.Query<TaskExecution>(operation.DataSource, criteria).FirstOrDefault();
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (execution != null)
                {
                    transaction.Lock(execution);
                    FacadeAccessor.Delete(execution);
                }
                execution = study.CreateTaskExecution(operation.Name, taskType, operation.Description, new INuIdentifiable[] { operation.Context });
                execution.ConfigurationReference = config;
                execution.InsertDate = execution.UpdateDate = DateTime.Now;
                execution.Status = ResultStatus.statusConverged.ToString();
                transaction.Commit();
            }
            return execution;
        }

        /// <summary>
        /// Generates the pressure lines of a Dip Operation to be inserted in the gaslift engine
        /// </summary>
        /// <param name="operation">The Dip operation</param>
        /// <returns>The pressure lines of the operation</returns>
        protected static string GenerateOperationLines(IDipOperation operation)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[OUTLET_PRESSURE]");
            var pLine = EngineHelper.Format(Constants.P, BasicTemplates.EngineQuantityPressure, operation.OutletPressure);
            sb.AppendLine(pLine);
            sb.AppendLine("[PRESSURE_GRADIENT]");
            sb.AppendLine("[END]");
            return sb.ToString();
        }

        /// <summary>
        /// Add an operation / service to the list of running services. It means the task is running
        /// </summary>
        /// <param name="operation">The operation executed</param>
        /// <param name="gasLiftService">The service executing the operation</param>
        /// <returns>True if service was added false if an error occured</returns>
        protected bool AddService(IOperationExtension operation, IGasLiftService gasLiftService)
        {
            if (!_gasOperation.TryAdd(operation, gasLiftService))
            {
                return false;
            }

            Interlocked.Increment(ref _operationCount);
            return true;
        }

        /// <summary>
        /// Remove an operation from the list of running services. The operation is not possible to track anymore
        /// </summary>
        /// <param name="operation">The executed operation</param>
        /// <returns>True if service was removed false the service wasn't found</returns>
        protected bool RemoveService(IOperationExtension operation)
        {
            IGasLiftService gasLiftService;
            if (!_gasOperation.TryRemove(operation, out gasLiftService))
            {
                return false;
            }

            Interlocked.Decrement(ref _operationCount);
            gasLiftService.Terminate();
            return true;
        }

        /// <summary>
        /// Stops the operation service asynchronously
        /// </summary>
        /// <param name="operation">The operation</param>
        /// <returns>True if the operation was stopped</returns>
        public bool Stop(IOperationExtension operation)
        {
            RemoveService(operation);
            OnOperationFinished(new OperationStatusEventArgs(new OperationStatus(false, 0, "Operation was stopped", null, operation, Guid.Empty)));
            return true;
        }

        /// <summary>
        /// Restarts the operation service asynchronously
        /// </summary>
        /// <param name="operation">The operation</param>
        /// <param name="engineSettings">Engine settings to use</param>
        public void Restart(IOperationExtension operation, EngineSettings engineSettings)
        {
            RunAsync(new RunOperationParameters(operation, engineSettings, default(Guid)));
        }

        /// <summary>
        /// Occurs when a operation service handling the executable is done executing
        /// </summary>
        public event EventHandler<OperationStatusEventArgs> OperationFinished;

        /// <summary>
        /// Occurs when there is an update available on the progress on the operation
        /// </summary>
        public event EventHandler<OperationProgressEventArgs> OperationProgress;

        /// <summary>
        /// Occurs when the operation service received log data from a process running on the server
        /// </summary>
        public event EventHandler<OperationLogDataEventArgs> EngineLogReceived;

        /// <summary>
        /// Occurs when the subscriber wants to manage some kind of custom message received from engine
        /// </summary>
        public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;

        /// <summary>
        /// Stop all running processes and put in closing to avoid double events and Notify user
        /// </summary>
        public void Close()
        {
            try
            {
                IsClosing = true;
                // Stop running processes in gaslift operations
                foreach (var operation in _gasOperation.Keys)
                {
                    try
                    {
                        Stop(operation);
                    }
                    catch (Exception ex)
                    {
                        NuLogger.Error("Error has occured trying to stop running gaslift operation", ex);
                    }
                }
                while (_operationCount > 0)
                {
                    Thread.SpinWait(1000);
                }
            }
            finally
            {
                IsClosing = false;
            }
        }

        private void Notify<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Notify our subscribers that the operation has finished, only if the workspace is valid (i.e. not deleted by user)
        /// </summary>
        /// <param name="e">The status of the operation</param>
        protected void OnOperationFinished(OperationStatusEventArgs e)
        {
            // If workspace is valid
            if (WorkspaceDataRoot.IsWorkspaceValid)
            {                
                Notify(OperationFinished, e);
            }
            OperationServiceAppMetrics.LogOperationFinished(_operationAppMetricsTask, null);
        }

        /// <summary>
        /// Notify our subscribers that the operation has received new progress
        /// </summary>
        /// <param name="e">The status of the operation</param>
        private void OnOperationProgress(OperationProgressEventArgs e)
        {
            Notify(OperationProgress, e);
        }

        /// <summary>
        /// Notify our subscribers that we have received engine log data
        /// </summary>
        /// <param name="e">The logdata event argument</param>
        protected void OnEngineLogReceived(OperationLogDataEventArgs e)
        {
            Notify(EngineLogReceived, e);
        }

        /// <summary>
        /// Notify our subscribers that we have received a custom engine message
        /// </summary>
        /// <param name="e">The message event argument</param>
        protected void OnEngineMessageReceived(OperationMessagesEventArgs e)
        {
            Notify(OperationMessageReceived, e);
        }

        /// <summary>
        /// Log error messages received by engine
        /// </summary>
        /// <param name="parameters">Operation parameters</param>
        /// <param name="ex">Exception instance</param>
        protected void LogEngineErrorMessages(RunOperationParameters parameters, AggregateException ex)
        {
            if (ex == null)
            {
                return;
            }

            var lMessageItems = ex.Flatten().InnerExceptions.OfType<Engineering.EngineService.Client_CLR.SimulationException>();
            foreach (var simEx in lMessageItems)
            {
                foreach (var item in simEx._message_items)
                {
                    OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, item.message));
                    NuLogger.Error(item.message);
                }
            }

            foreach (var exception in ex.Flatten().InnerExceptions.Except(lMessageItems))
            {
                OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, exception.Message));
                NuLogger.Error("Operation error", exception);
            }
        }
    }
}
