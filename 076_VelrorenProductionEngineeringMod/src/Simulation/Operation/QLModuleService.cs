/*
 * Runs a gas-lift response calculation for a GLResponseOperation on the engine service and turns
 * its output into stored results. RunAsync checks the operation type, stores the output variables
 * and starts CalculateGasLiftResponseAsync on a background task. That method writes the model
 * input through GeneratePtProfileInput, gets a gas-lift service, registers it with AddService and
 * calculates. If the outer task faults, a continuation logs the error and stops the operation;
 * otherwise CompleteOperation unregisters the service and marks the task execution converged or
 * unconverged, and on success CreateResults stores vectors, tabular data and saved files.
 * OutputVariables must be set in RunAsync before the input is generated.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    #region Namespace

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
    using Velroren.Production.Engineering.EngineService.Client.Managed;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLiftResponse;
    #endregion Namespace

    #region Class QLModuleService

    internal class QLModuleService : GasliftOperationService
    {
        /// <summary>
        /// Builds the model input text with a QLRequestDataWriter, writes it to a temporary file in
        /// the operation working directory and returns that text, which
        /// CalculateGasLiftResponseAsync passes to the engine as the model file.
        /// </summary>
        public string GeneratePtProfileInput(GLResponseOperation operation)
        {
            var workingDirectory = GasliftOperationExtension.GetOperationWorkingDirectory();
            IDictionary<string, string> systemInfo = new Dictionary<string, string>();

            // The writer gets a read-only view of an empty dictionary and the OutputVariables
            // stored by RunAsync, so RunAsync must run before this method.
            var wellPerformanceWriter = new QLRequestDataWriter(operation, systemInfo.AsReadOnly(), OutputVariables, false)
                                            {
                                                CurrentWorkingDirectory = workingDirectory
                                            };
            string operationLine = GasliftOperationService.GenerateOperationLines(operation);

            var ptProfileInput = wellPerformanceWriter.GenerateSingleBranchInputLines(operationLine, true);
            // The same working directory is used for the writer and for the temporary file.
            GasliftOperationExtension.WriteTempPstFile(operation, workingDirectory, ptProfileInput);
            return ptProfileInput;
        }

        /// <summary>
        /// Used only on the unconverged path; a null result raises no event, otherwise every engine
        /// message goes on its own line between blank lines and the whole block is sent as one log
        /// event.
        /// </summary>
        private void WriteFailureMessages(IGasLiftResponseResult gasLiftResult, string operationId)
        {
            if (gasLiftResult == null)
            {
                return;
            }

            var finalMessages = new StringBuilder();
            finalMessages.AppendLine("");
            foreach (var messageItem in gasLiftResult.EngineMessages.Messages)
            {
                finalMessages.AppendLine(messageItem.Message);
            }

            finalMessages.AppendLine("");

            this.OnEngineLogReceived(new OperationLogDataEventArgs(operationId, finalMessages.ToString()));
        }

        /// <summary>
        /// Returns the service together with the result so the caller can unregister it later; any
        /// exception from the awaits faults the returned task, which RunAsync reaches as the inner
        /// task.
        /// </summary>
        private async Task<Tuple<IGasLiftService, IGasLiftResponseResult>> CalculateGasLiftResponseAsync(GLResponseOperation operation)
        {
            var request = operation.GenerateGLRRequestMessage();

            this.OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, ""));
            this.OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, ""));
            IGasLiftResponseResult result = null;

            NuLogger.Info("", LogCategories.Diagnostic);

            var engineServiceClient = ServiceDirectory.GetService<IEngineServiceClient>();

            var engService = await engineServiceClient.EngineServiceHandler;
            var _service = engService;

            // The input file is written before the service is requested, because its content is
            // the model the service is created from.
            var modelFile = this.GeneratePtProfileInput(operation);

            IGasLiftService gasLiftService = await _service.GetGasLiftService(modelFile, null);

            // Calculation runs only when AddService accepts the service; otherwise the service is
            // terminated and the tuple carries a null result, which CompleteOperation treats as
            // unconverged.
            if (this.AddService(operation, gasLiftService))
            {
                result = await gasLiftService.Calculate(request);
            }
            else
            {
                NuLogger.Error("", LogCategories.Diagnostic);

                await gasLiftService.Terminate();
            }
            return new Tuple<IGasLiftService, IGasLiftResponseResult>(gasLiftService, result);
        }

        /// <summary>
        /// Receives the outer task from RunAsync and a tuple that is null when the calculation
        /// threw; RemoveService runs first so the service is unregistered on every path.
        /// </summary>
        private void CompleteOperation(IOperationExtension operation, Tuple<IGasLiftService, IGasLiftResponseResult> serviceResult, Task task, Guid operationId)
        {
            this.RemoveService(operation);

            // With a NotOnFaulted continuation this is reached for a cancelled task, whose
            // Exception is null.
            if (task.Status != TaskStatus.RanToCompletion)
            {
                NuLogger.Error("", task.Exception);
            }

            if (serviceResult == null)
            {
                NuLogger.Error("");
            }

            OperationStatus operationStatus;
            // A null tuple or a null result both give converged false, so a thrown calculation and
            // a rejected service end on the same path.
            var glResult = serviceResult == null ? null : serviceResult.Item2;

            bool converged = glResult != null && glResult.Success;

            // Engine messages are forwarded on both paths; WriteEngineMessages skips a null
            // result.
            WriteEngineMessages(operation.OperationID, glResult);

            var taskExecution = CreateOrRetrieveTaskExecution(operation, "");

            if (converged)
            {
                // Success reports code 0 and stores results before the finished event, so
                // listeners of that event can already see them.
                operationStatus = new OperationStatus(true, 0, string.Empty, taskExecution, operation, operationId);
                TaskExecution.ChangeTaskExecutionStatus(taskExecution, ResultStatus.statusConverged);

                CreateResults(taskExecution, glResult, operation);
            }
            else
            {
                // Failure forwards the messages again as one block and reports code -1 with no
                // results created.
                WriteFailureMessages(glResult, operation.OperationID);
                operationStatus = new OperationStatus(false, -1, "", taskExecution, operation, operationId);
                TaskExecution.ChangeTaskExecutionStatus(null, ResultStatus.statusUnconverged);
            }

            this.OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, ""));
            this.OnOperationFinished(new OperationStatusEventArgs(operationStatus));
        }

        /// <summary>
        /// The identifier is copied into a local that the callback captures, and the helper
        /// receives a callback that raises one log event for the operation per message it is given.
        /// </summary>
        private void WriteEngineMessages(string operationIdentifier, IGasLiftResponseResult gasLiftResult)
        {
            string operationID = operationIdentifier;

            if (gasLiftResult == null)
            {
                return;
            }

            GasliftOperationExtension.WriteMessagesToMessageCenter(
                gasLiftResult.EngineMessages.Messages,
                "",
                message => this.OnEngineLogReceived(new OperationLogDataEventArgs(operationID, message)));
        }

        /// <summary>
        /// Takes five columns from the result rows in row order, so three rows give five arrays of
        /// length 3, and stores them with the output and summary files as one result of the task
        /// execution.
        /// </summary>
        internal void CreateResults(
            TaskExecution taskExecution,
            IGasLiftResponseResult gasLiftResult,
            IOperation operation)
        {
            var resultService = NuSystem.GetService<IResultService>();
            var dataItems = new List<DataItem>();
            var dimensions = new List<ArrayDimension>();
            var ie = resultService.CreateInvolvedEntity(operation.Context);
            var involvedEntities = new List<InvolvedEntity>
                                       {
                                           ie
                                       };

            // All five arrays come from the same Results sequence, so they are either all empty or
            // all the same length.
            var chpVector = gasLiftResult.Results.Select(r => r.CHP).ToArray();
            var alphaVector = gasLiftResult.Results.Select(r => r.Alpha).ToArray();
            var depthVector = gasLiftResult.Results.Select(r => r.DeepestInjectionPoint).ToArray();
            var gasVector = gasLiftResult.Results.Select(r => r.Qinj).ToArray();
            var liqVector = gasLiftResult.Results.Select(r => r.Qliq).ToArray();

            // The arrays are passed to the conversion helpers and then used directly; no returned
            // value is taken.
            GasliftOperationExtension.ConvertPressure(chpVector);
            GasliftOperationExtension.ConvertPressure(alphaVector);
            GasliftOperationExtension.ConvertDepth(depthVector);
            GasliftOperationExtension.ConvertGasRate(gasVector);
            GasliftOperationExtension.ConvertLiquidRate(liqVector);

            // Dimensions are added in the order liquid rate, gas injection, alpha, depth, CHP;
            // with no result rows none are added, yet the tabular item below is still created with
            // an empty list.
            if (liqVector.Length != 0)
            {
                var dimension = resultService.CreateDoubleVector(0.ToString(CultureInfo.InvariantCulture), null, WellPerformanceProfileConstants.LiqRate, " /day", liqVector);
                dimensions.Add(dimension);
            }

            if (gasVector.Length != 0)
            {
                var dimension = resultService.CreateDoubleVector(0.ToString(CultureInfo.InvariantCulture), null, WellPerformanceProfileConstants.GasInj, " /day", gasVector);
                dimensions.Add(dimension);
            }

            if (alphaVector.Length != 0)
            {
                var dimension = resultService.CreateDoubleVector(0.ToString(CultureInfo.InvariantCulture), null, "", "", alphaVector);
                dimensions.Add(dimension);
            }

            if (depthVector.Length != 0)
            {
                var dimension = resultService.CreateDoubleVector(0.ToString(CultureInfo.InvariantCulture), null, WellPerformanceProfileConstants.IPDepth, "ft", depthVector);
                dimensions.Add(dimension);
            }

            if (chpVector.Length != 0)
            {
                var dimension = resultService.CreateDoubleVector(0.ToString(CultureInfo.InvariantCulture), null, "Pipe Head Pressure", "", chpVector);
                dimensions.Add(dimension);
            }

            // A non-gas-lift operation throws here, after the vectors are built and before
            // anything is saved.
            var glOperation = operation as GLResponseOperation;
            if (glOperation == null)
            {
                throw new Exception("");
            }

            var stream = gasLiftResult.OutputFileContent;
            // SaveStream may return null, in which case that file is left out, so the result may
            // hold neither, one or both files.
            var item = GasliftOperationExtension.SaveStream(operation, stream, false);
            if (item != null)
            {
                dataItems.Add(item);
            }

            stream = gasLiftResult.SummaryFileContent;
            item = GasliftOperationExtension.SaveStream(operation, stream, true);
            if (item != null)
            {
                dataItems.Add(item);
            }

            // The table is added after the files, so the item order is output file, summary file,
            // table.
            var dataItem = resultService.CreateTabularDataItem(
                "",
                string.Format(CultureInfo.InvariantCulture, "", 0),
                "htmlLine",
                null,
                dimensions);

            dataItems.Add(dataItem);

            // One result is created per call and tied to the task execution and to the entity made
            // from the operation context.
            resultService.CreateResult(
                task: taskExecution,
                name: string.Format(CultureInfo.InvariantCulture, "", 0),
                resultType: "htmlLine",
                resultTag: "",
                description: "",
                involvedEntities: involvedEntities.ToArray(),
                items: dataItems,
                hasSpotRport: false,
                operationType: operation.GetType());
        }

        /// <summary>
        /// A wrong operation type throws synchronously, before any task starts.
        /// </summary>
        public override Task RunAsync(RunOperationParameters parameters)
        {
            GLResponseOperation glOperation = parameters.Operation as GLResponseOperation;
            if (glOperation == null)
            {
                throw new Exception("Not a GL Operation");
            }

            // Null output variables become an empty array; this must happen before the task starts
            // because input generation reads them.
            this.OutputVariables = parameters.EngineSettings.OutputVariables ?? new IOutputVariable[0];

            NuLogger.Info("", LogCategories.Diagnostic);
            this._operationAppMetricsTask = OperationServiceAppMetrics.LogOperationStarted(glOperation);

            // StartNew with an async lambda yields a task whose result is the inner calculation
            // task; failures inside the calculation land in that inner task, not in the outer one.
            var task = Task.Factory.StartNew(() => CalculateGasLiftResponseAsync(glOperation));
            // Handles only a fault of the outer task itself: it logs the error and stops the
            // operation without calling CompleteOperation.
            task.ContinueWith(
                x =>
                {
                    ContextCoreLogger.Error(
                        "",
                        x.Exception,
                        ContextCategoryValues.Operation,
                        LogCategories.Diagnostic);
                    LogEngineErrorMessages(parameters, x.Exception);
                    this.Stop(glOperation);
                },
                TaskContinuationOptions.OnlyOnFaulted);

            task.ContinueWith(
                x =>
                {
                    Tuple<IGasLiftService, IGasLiftResponseResult> s = null;

                    try
                    {
                        // The first Result gives the inner task, and the second blocks until the
                        // calculation ends, rethrowing its failure as AggregateException.
                        s = x.Result.Result;
                    }
                    catch (AggregateException t)
                    {
                        ContextCoreLogger.Error(
                            "",
                            t,
                            ContextCategoryValues.Operation,
                            LogCategories.Diagnostic);
                        OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, ""));

                        LogEngineErrorMessages(parameters, t);
                        // After stopping, execution falls through to CompleteOperation with a null
                        // tuple, so the failure is still reported as unconverged.
                        this.Stop(parameters.Operation);
                    }

                    this.CompleteOperation(parameters.Operation, s, x, parameters.OperationId);
                },
                TaskContinuationOptions.NotOnFaulted);

            // The outer task completes once the inner task is created, so awaiting it does not
            // wait for the calculation or for the continuations.
            return task;
        }
    }

    #endregion Class QLModuleService
}
