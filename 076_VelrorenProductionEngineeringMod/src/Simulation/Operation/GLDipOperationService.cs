/*
 * Runs a gas-lift DIP point calculation on a background task and turns the engine's answer into
 * stored results. RunAsync checks the operation type, sets OutputVariables and starts
 * CalculationServiceThrowAsync. That method builds the request message and the PT profile input,
 * gets a gas-lift service from the engine service and calculates only if AddService accepts that
 * service. Two continuations follow: a fault stops the operation, and otherwise the
 * service/results tuple goes to OnExecutionFinish. OnExecutionFinish releases the service,
 * forwards engine messages, sets the task execution status, writes results through AddResults and
 * raises the finished event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using JetBrains.Annotations;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Newtonsoft.Json;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    partial class GLDipOperationService : GasliftOperationService
    {
        /// <summary>
        /// Generate PT profile input
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public string GeneratePtProfileInput(GLDipOperation operation)
        {
            // The same directory goes to the writer and to the temp file write, so the generated
            // input and its written copy share one location.
            var wd = GasliftOperationExtension.GetOperationWorkingDirectory();             
            // Left empty, so the writer runs without parameter overrides; it receives only a
            // read-only view.
            IDictionary<string, string> overrideParameters = new Dictionary<string, string>();
            var powerwriter = new RockFlowPowerWriter(operation, overrideParameters.AsReadOnly(), OutputVariables, false);
            powerwriter.CurrentWorkingDirectory = wd;
            string operationLines = GenerateOperationLines(operation);
            string powerInput = powerwriter.GenerateSingleBranchInputLines(operationLines, true);
            // The input is both written to a temp file and returned; CalculationServiceThrowAsync
            // passes the returned string to GetGasLiftService.
            GasliftOperationExtension.WriteTempPstFile(operation, wd, powerInput);
            return powerInput;
        }
        #region NewDIP
        /// <summary>
        /// Joins every engine message into one block framed by blank lines and sends it as a single
        /// log event under logKey; it does nothing for null results. OnExecutionFinish calls it
        /// only when the run did not succeed.
        /// </summary>
        private void LogDipResultMessage(IDIPResults pWResults, string logKey)
        {
            if (pWResults == null)
                return;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("");
            foreach (MessageItem msg in pWResults.EngineMessages.Messages)
            {
                sb.AppendLine(msg.Message);
            }
            sb.AppendLine("");
            OnEngineLogReceived(new OperationLogDataEventArgs(logKey, sb.ToString()));
        }
        /// <summary>
        /// Nothing is caught here, so failures from getting the service or calculating fault the
        /// returned task. The service is returned even when no calculation ran, with null results
        /// in that case.
        /// </summary>
        private async Task<Tuple<IGasLiftService, IDIPResults>> CalculationServiceThrowAsync(GLDipOperation operation)
        {
            DIPRequestMessage msg = operation.GenerateDIPRequestMessage();
            string logKey = operation.OperationID;
            OnEngineLogReceived(new OperationLogDataEventArgs(logKey, "Point calculation"));
            OnEngineLogReceived(new OperationLogDataEventArgs(logKey, string.Empty));
            // Stays null when AddService refuses the service, which OnExecutionFinish later treats
            // as a failed run.
            var simulationResults = (IDIPResults)null;
            NuLogger.Info("Get GetGasLiftService", LogCategories.Diagnostic);
            IEngineService engineService = await
                ServiceDirectory.GetService<IEngineServiceClient>().EngineServiceHandler;
            var input = GeneratePtProfileInput(operation);
            var gasLiftService = await engineService.GetGasLiftService(input, null);
            // If AddService returns false the service is terminated without calculating, and the
            // tuple still carries that terminated service.
            if (AddService(operation, gasLiftService))
            {
                simulationResults = await gasLiftService.Calculate(msg);
            }
            else
            {
                NuLogger.Error("Terminating GasliftOperationService after failing to acquire processor", LogCategories.Diagnostic);
                await gasLiftService.Terminate();
            }
            return new Tuple<IGasLiftService, IDIPResults>(gasLiftService, simulationResults);
        }

        /// <summary>
        /// Reached from the non-faulted continuation in RunAsync; task is null when reading the
        /// inner result threw. RemoveService runs first so the service registration is released
        /// whatever the outcome.
        /// </summary>
        private void OnExecutionFinish(IOperationExtension operation, Tuple<IGasLiftService, IDIPResults> task, Task result, Guid operationId)
        {
            RemoveService(operation);

            // Check errors
            if (result.Status != TaskStatus.RanToCompletion)
                NuLogger.Error("Operation calculation was interrupted", result.Exception);
            if (task == null)
                NuLogger.Error("Operation calculation was interrupted");

            IDIPResults simulationResult = task == null ? null : task.Item2;

            AddMessagesToMessageCenter(operation.OperationID, simulationResult);
            // Success needs both a non-null result object and the engine's own success flag.
            bool success = simulationResult != null && simulationResult.Success;
            TaskExecution taskResult = CreateOrRetrieveTaskExecution(operation, "GLDIP");
            if (!success)
                LogDipResultMessage(simulationResult, operation.OperationID);
            // The status is built before results are stored and is raised only at the end, after
            // the result data exists.
            var status = new OperationStatus(success, 0, string.Empty, taskResult, operation, operationId);

            // Create results if possible
            if (task == null)
            {
                // The execution status depends only on whether a tuple arrived, not on success:
                // any tuple leads to converged and to AddResults.
                TaskExecution.ChangeTaskExecutionStatus(taskResult, ResultStatus.statusUndefined);
            }
            else
            {
                TaskExecution.ChangeTaskExecutionStatus(taskResult, ResultStatus.statusConverged);
                AddResults(taskResult, simulationResult, operation);
            }

            // Notify everyone we are done
            OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, "Operation finished."));
            OnOperationFinished(new OperationStatusEventArgs(status));
        }

        /// <summary>
        /// Returns without logging when there are no results, so a failed run without a tuple adds
        /// no messages.
        /// </summary>
        private void AddMessagesToMessageCenter(string operationID, IDIPResults simulationResults)
        {
            if (simulationResults == null) return;

            GasliftOperationExtension.WriteMessagesToMessageCenter(simulationResults.EngineMessages.Messages,
                "Simulation",
                message => OnEngineLogReceived(new OperationLogDataEventArgs(operationID, message)));
        }

        /// <summary>
        /// Adds the relevant results to the datamodel
        /// </summary>
        /// <param name="taskExecution">task execution that manages the operation</param>
        /// <param name="simulationResult">IDIPPointResult object</param>
        /// <param name="operation">operation that was executed</param>
        internal void AddResults(TaskExecution taskExecution, IDIPResults simulationResult, IOperation operation)
        {
            IResultService tw = NuSystem.GetService<IResultService>();
            var items = new List<DataItem>();
            List<ArrayDimension> dimensions = new List<ArrayDimension>();
            // The operation's Context is the single involved entity attached to the result.
            InvolvedEntity inv = tw.CreateInvolvedEntity((INuIdentifiable)operation.Context);
            List<InvolvedEntity> involved = new List<InvolvedEntity>() { inv };

            // Add PT Profile Results
            GasliftOperationExtension.AddPressureProfileResults(simulationResult, tw, dimensions);
            GasliftOperationExtension.AddTemperatureProfileResults(simulationResult, tw, dimensions);

            // The type check comes after the profile results are added, so those helpers run even
            // for another operation type.
            var glDipOperation = operation as GLDipOperation;
            if (glDipOperation == null)
                throw new Exception("Expected to process current operation as GLDipOperation");

            double reservoirPressure = GasliftOperationExtension.GetReservoirPressure(operation);

            // Index 0 marks the single solution point; the same index is used in the result name
            // below.
            GasliftOperationExtension.AddScalarResults(simulationResult, operation, items, tw, glDipOperation.SolutionPointType, 0,
                glDipOperation.LiquidProdRate, glDipOperation.TargetInjectionRate,
                glDipOperation.OperatingInjPressure, reservoirPressure);

            // Success flag 
            items.Add(tw.CreateScalarDataItem(GasliftOperationServiceConstants.DataItems.Success
                , GasliftOperationServiceConstants.ResultCategories.OUTPUT_RESULTS
                , ""
                , GasliftOperationServiceConstants.DataItems.Success
                , GasliftOperationServiceConstants.DataItems.SuccessDisplayName
                , simulationResult.Success));

            // The tabular item is built from the dimensions collected above and added with the
            // scalar items.
            TabularDataItem results = tw.CreateTabularDataItem(GasliftOperationServiceConstants.DataItems.GasliftPerformance, string.Format(GasliftOperationServiceConstants.ResultNames.RESULT_NAME, 0)
                , GasliftOperationServiceConstants.ResultCategories.PROFILE_RESULTS, null, dimensions);

            items.Add(results);
            // All scalar and tabular items are stored as one result under the task execution,
            // named with point index 0.
            tw.CreateResult(taskExecution, String.Format(GasliftOperationServiceConstants.ResultNames.RESULT_NAME, 0), GasliftOperationServiceConstants.ResultCategories.PROFILE_RESULTS, "", "", involved.ToArray(), items, false, operation.GetType());
        }

        #endregion

        /// <summary>
        /// Runs the operation asynchronously
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override Task RunAsync(RunOperationParameters parameters)
        {
            GLDipOperation glOperation = parameters.Operation as GLDipOperation;
            if (glOperation == null)
                throw new Exception("Should call Run with a GLDipOperation");

            // A null list is replaced by an empty array, so GeneratePtProfileInput always hands
            // the writer a non-null set.
            OutputVariables = parameters.EngineSettings.OutputVariables ?? new IOutputVariable[0];
            NuLogger.Info("Execution of DIP operation should start now.", LogCategories.Diagnostic);
            _operationAppMetricsTask = OperationServiceAppMetrics.LogOperationStarted(glOperation, null);

            // StartNew with an async lambda gives a task of a task: the outer task completes once
            // the inner one starts. So the OnlyOnFaulted continuation sees only failures to start,
            // and calculation failures appear later, when the inner result is read.
            var myTask = Task.Factory.StartNew(() => CalculationServiceThrowAsync(glOperation));
            myTask.ContinueWith(x =>
            {
                ContextCoreLogger.Error("Exception caught while starting operation", x.Exception, operationName, LogCategories.Diagnostic);
                LogEngineErrorMessages(parameters, x.Exception);
                Stop(glOperation);
            }, TaskContinuationOptions.OnlyOnFaulted);

            myTask.ContinueWith(x =>
            {
                Tuple<IGasLiftService, IDIPResults> t = null;
                try
                {
                    // Blocks until the inner calculation finishes; its failure surfaces here as an
                    // AggregateException.
                    t = x.Result.Result;
                }
                catch (AggregateException e)
                {
                    ContextCoreLogger.Error("Exception caught while processing operation Results", e, operationName, LogCategories.Diagnostic);
                    OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, "Exception caught while processing operation Results"));
                    LogEngineErrorMessages(parameters, e);
                    // After the operation is stopped, OnExecutionFinish still runs with a null
                    // tuple, so the finished event is raised in this case as well.
                    Stop(parameters.Operation);
                }
                OnExecutionFinish(parameters.Operation, t, x, parameters.OperationId);
            }, TaskContinuationOptions.NotOnFaulted);
            // The returned outer task completes before the calculation ends, so the end of the run
            // is reported only through OnOperationFinished.
            return myTask;
        }
    }
}
