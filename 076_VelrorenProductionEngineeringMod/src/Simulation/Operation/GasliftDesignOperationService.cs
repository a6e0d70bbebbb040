/*
 * Runs a gas lift design operation through the engine service and turns the engine's answer into
 * stored results. RunAsync checks the operation and starts RunOperationAsync on a background task,
 * with continuations for the faulted, cancelled and remaining outcomes. RunOperationAsync builds
 * the request, produces the PT profile input through GeneratePtProfileInput, obtains a gas lift
 * service and calculates only when AddService accepts that service. ParseOperationResult then
 * releases the service, marks the task execution converged or unconverged and writes full or
 * partial results. For redesigns that need valves, a temporary well is swapped into the path and
 * boundaries while the input is written, then the original well is restored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using JetBrains.Annotations;

using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// OutputVariables is set in RunAsync and read when GeneratePtProfileInput builds its data
    /// transfer, so RunAsync must assign it before a run generates input.
    /// </summary>
    internal class GasliftDesignOperationService : GasliftOperationService
    {
        /// <summary>
        /// Used as the list-path callback for redesigns. It replaces the caller's path with the
        /// path from the original well to the branch terminator, substituting the temporary well
        /// for the original well. If either well is null, or the producer is itself the branch
        /// terminator, the caller's list is left as it was.
        /// </summary>
        private void RebuildPathDesign(List<NamedItem> path, Equipment originalWell, NamedItem temporaryWell, SingleBranchOperation operation)
        {
            if (originalWell == null || temporaryWell == null)
            {
                return;
            }
            // A producer that is also the branch terminator has no connecting path to search, so
            // the existing list is kept.
            if (ReferenceEquals(operation.Producer, operation.BranchTerminator))
            {
                return;
            }

            var newPath = operation.Model.DefaultNetwork.FindPathsConnectingNodes(originalWell, operation.BranchTerminator, true).ToList();
            // Only the first entry that is the same object as the original well is swapped. For
            // example, [originalWell, pipe, junction] becomes [temporaryWell, pipe, junction].
            for (int i = 0; i < newPath.Count; i++)
            {
                if (ReferenceEquals(newPath[i], originalWell))
                {
                    newPath[i] = temporaryWell;
                    break;
                }
            }

            // The list is changed in place because the callback returns nothing and the caller
            // keeps using the same list instance.
            path.Clear();
            path.AddRange(newPath);
        }

        /// <summary>
        /// Redesign Flows (It is different because when is redesign well is changed cause design wells has no valves
        /// Create the well (Temporary clone of the Well under redesign) with the valves assemblied
        /// </summary>
        public String GeneratePtProfileInput([NotNull]GLDesignOperation operation)
        {
            // The working directory is given to the data transfer and is also where the temporary
            // .pst file is written.
            string wd = GasliftOperationExtension.GetOperationWorkingDirectory();
            // An empty dictionary that is passed read-only; nothing is added to it here.
            var ro = new Dictionary<string, string>();

            var cuurentWell = operation.Producer as WellHead;

            //For Redesign Operations if the design contains difrernt Valves from the well
            //We Will Add the valves needed for calculations
            bool isTemporary = false;
            WellHead tempWell = null;
            // Valves are installed only for redesigns whose type is not ValveOnly. In every other
            // case tempWell stays null, the path callback does nothing and no restore happens.
            var addValves = operation.IsRedesign && operation.GasliftValveInstaller.RedesignType != RedesignEnumType.ValveOnly;
            if (addValves)
            {
                // The steps run in this order: the temporary well is assigned first, then valves
                // are installed on the operation, then the flow path is refreshed so that the
                // later path search sees the installed valves.
                tempWell = operation.AssignTemporaryWell(out isTemporary);
                operation.GasliftValveInstaller.Install(operation);
                operation.WellHead.RefreshFlowPath();
            }

            var dataTransfer = new OperationDataTransfer(operation, ro.AsReadOnly(), OutputVariables, false) { CurrentWorkingDirectory = wd };
            var lines = GenerateOperationLines(operation);

            //ListPathCallback list path callback
            var listUpCallback =
                addValves
                    ? new Action<List<NamedItem>>(list => RebuildPathDesign(list, cuurentWell, tempWell, operation))
                    : new Action<List<NamedItem>>(list => { });

            //FnConnectivityList => For operations the well under analysis is not the last one on the path
            //we need to force the origin to be equal to the well under use instead of the active condition
            Func<WellHead, FluidLink> fnConnect = head =>
                EngineWriterHelper.FindDeepestActiveInflowWithActiveCondition(cuurentWell);

            // Three callbacks shape the branch input. The first rebuilds the path, or does nothing
            // when no valves are added. The second ignores its head argument and always returns
            // the deepest active inflow of the current well. The third relinks boundaries to the
            // temporary well's perforations.
            var pstInput = dataTransfer.GenerateSingleBranchInputLinesGLDesign(
                lines, true, listUpCallback, fnConnect,
                boundaries => RelinkBoundaries(operation, boundaries, tempWell));

            //Save the pst
            operation.WriteTempPstFile(wd, pstInput);

            //Restore well for Redesign
            if (tempWell != null)
            {
                // The restore happens after the .pst file is written, so the file reflects the
                // temporary well while the model goes back to the original. The isTemporary flag
                // from AssignTemporaryWell is passed back here.
                operation.RestoreOriginalWell(cuurentWell, isTemporary, tempWell);
            }

            // Returns the same text that was just written to the temporary .pst file.
            return pstInput;
        }

        /// <summary>
        /// Adds each boundary of the operation to KeepBoundaries, keyed by its node. A later
        /// boundary for the same node overwrites an earlier one. For perforation nodes it also keys
        /// the same boundary by the temporary well's perforation with a matching name, so the
        /// original node and its clone both resolve to one boundary.
        /// </summary>
        private static void RelinkBoundaries(GLDesignOperation operation, Dictionary<NamedItem, IBoundaryPairExtension> KeepBoundaries, WellHead tempWell)
        {

            // Without a temporary well the list stays empty, so the name lookup below finds
            // nothing and only the original nodes are keyed.
            var perfs = new List<Perforation>();
            if (tempWell != null)
            {
                perfs = tempWell.DefaultBorehole.GetInflows().OfType<Perforation>().ToList();
            }
            foreach (BoundaryPair boundary in operation.BoundaryConditions)
            {
                KeepBoundaries[boundary.BoundaryNode] = boundary;

                //Relink redesign Nodes
                var originalPerf = boundary.BoundaryNode as Perforation;
                if (originalPerf == null)
                {
                    continue;
                }
                // Matching is by name and takes the first hit. For example, a boundary on the
                // original "Perf1" is also stored under the temporary well's "Perf1".
                var line = perfs.FirstOrDefault(p => p.Name == originalPerf.Name);
                if (line != null)
                {
                    KeepBoundaries[line] = boundary;
                }
            }
        }

        /// <summary>
        /// Returns the service together with its results. Results stay null when AddService rejects
        /// the service, and the terminated service is still returned in that case. Exceptions are
        /// not caught here and end up in the returned task.
        /// </summary>
        private async Task<Tuple<IGasLiftService, IGasLiftResults>> RunOperationAsync(GLDesignOperation operation)
        {
            // Generate the gaslift design service request message.
            var request = operation.GenerateGasliftDesignRequestMessage();
            OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, ResourceStrings.Running_the_engine));
            // An empty message is logged to separate the start notice from the valve list that
            // follows.
            OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID,string.Empty));

            foreach (var s in request.DisplayFilteredValves(operation))
            {
                OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, s));
            }

            IGasLiftResults results = null;

            NuLogger.Info("Getting engine service..",LogCategories.Diagnostic);
            var engineServiceClient = await ServiceDirectory.GetService<IEngineServiceClient>().EngineServiceHandler;
            // Generating the input also writes the temporary .pst file and, for redesigns,
            // temporarily swaps the well.
            var ptInput = GeneratePtProfileInput(operation);

            NuLogger.Info("Calling Engine Calculate Method", LogCategories.Diagnostic);
            var gasliftService = await engineServiceClient.GetGasLiftService(ptInput, null);

            // Calculation runs only when the service is registered. Otherwise the service is
            // terminated and results stay null, which ParseOperationResult treats as unconverged.
            if (AddService(operation, gasliftService))
            {
                results = await gasliftService.Calculate(request);
            }
            else
            {
                NuLogger.Error("Failure to create Engine Service", LogCategories.Diagnostic);
                await gasliftService.Terminate();
            }
            return new Tuple<IGasLiftService, IGasLiftResults>(gasliftService, results);
        }

        /// <summary>
        /// The service is removed first, whatever the outcome. An incomplete task or a null tuple
        /// is only logged and does not stop processing: both lead to the unconverged branch with
        /// code -1. Every call ends by logging completion and raising OperationFinished.
        /// </summary>
        private void ParseOperationResult(IOperationExtension operation, Tuple<IGasLiftService, IGasLiftResults> serviceAndResults, Task task, Guid guid)
        {
            RemoveService(operation);

            if (task.Status != TaskStatus.RanToCompletion)
                NuLogger.Error(ResourceStrings.GetGasLiftResults_RunOperationAsync_Async_task_not_completed, task.Exception);

            if (serviceAndResults == null)
                NuLogger.Error(ResourceStrings.No_results);

            var gasliftResults = serviceAndResults == null ? null : serviceAndResults.Item2;
            if (gasliftResults != null)
                WriteEngineMessages(operation.OperationID, gasliftResults);

            var taskExecution = CreateOrRetrieveTaskExecution(operation, ResourceStrings.Generate_PTProfile_Results);

            // The result counts as converged only when it is non-null and reports Success. With
            // Success false, the engine messages are logged and partial results are saved. With
            // null results, the status becomes unconverged and nothing is saved.
            var valid = gasliftResults != null && gasliftResults.Success;
            OperationStatus operationStatus;
            if (valid)
            {
                operationStatus = new OperationStatus(true, 0, string.Empty, taskExecution, operation, guid);
                TaskExecution.ChangeTaskExecutionStatus(taskExecution, ResultStatus.statusConverged);
                CreateTaskExecutionResult(taskExecution, gasliftResults, operation);
            }
            else
            {
                var context = operation.OperationID;
                GenerateErrorMessagesForUnconvergedCalcs(gasliftResults, context);
                operationStatus = new OperationStatus(false, -1, ResourceStrings.NA_Error, taskExecution, operation, guid);
                TaskExecution.ChangeTaskExecutionStatus(taskExecution, ResultStatus.statusUnconverged);
                if (gasliftResults != null)
                    //Saves unconverged results!
                    CreateIncompleteTaskExecutionResult(taskExecution, gasliftResults, operation);
            }

            OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, ResourceStrings.Engine_Completed));
            OnOperationFinished(new OperationStatusEventArgs(operationStatus));
        }

        /// <summary>
        /// Sends each engine message to the message center under the downhole engine category, and
        /// echoes it into this operation's engine log.
        /// </summary>
        private void WriteEngineMessages(string operationId, IGasLiftResults gasliftResults)
        {
            if (gasliftResults == null)
                return;

            gasliftResults.EngineMessages.Messages.WriteMessagesToMessageCenter(ResourceStrings.MessageCenterCategory_DownholeEngine, message => OnEngineLogReceived(new OperationLogDataEventArgs(operationId, message)));
        }

        /// <summary>
        /// Fills the array dimensions with pressure, temperature, liquid level, gradient and valve
        /// results, then adds scalar input items. It creates one tabular item and one result, and
        /// finally writes the design inputs as separate results on the same task execution.
        /// </summary>
        internal void CreateTaskExecutionResult(TaskExecution taskExecution, IGasLiftResults gasliftResults, IOperation operation)
        {
            var _resultService = NuSystem.GetService<IResultService>();
            var dataItems = new List<DataItem>();
            var dimensions = new List<ArrayDimension>();
            var involvedEntity = _resultService.CreateInvolvedEntity(operation.Context);
            var involvedEntities = new List<InvolvedEntity> { involvedEntity };

            //Add the results
            var intoResults = gasliftResults.DIPResults;
            intoResults.AddPressureProfileResults(_resultService, dimensions);
            intoResults.AddTemperatureProfileResults(_resultService, dimensions);
            gasliftResults.AddLiquidLevelResults(_resultService, dimensions);
            gasliftResults.AddGradientResults(_resultService, dimensions);

            var design = operation as GLDesignOperation;
            // The extra maximum-gradient results are added only for the IpoPtMinMax design method.
            if (design != null && design.DesignMethodType == DesignMethodType.IpoPtMinMax)
            {
                gasliftResults.AddGradientResultsPpMax( _resultService, dimensions);
            }
            // AddValveResults also returns warning messages. They are logged further down, after
            // the scalar items are built.
            var warningMessages =
                gasliftResults.AddValveResults( _resultService, dimensions, operation as GLDesignOperation).ToList();

            var gasliftDesignOperation = operation as GLDesignOperation;
            // An operation that is not a design operation is rejected here, after the dimensions
            // are filled but before any result is created.
            if (gasliftDesignOperation == null)  throw new ArgumentException(ResourceStrings.Must_be_GasliftDesignOperation);
            var reservoirPressure = operation.GetReservoirPressure();
            var warnings = intoResults.AddScalarResults(operation, dataItems, _resultService,
                gasliftDesignOperation.SolutionPointType, (int)gasliftDesignOperation.DesignMethodType,
                gasliftDesignOperation.LiquidProdRate, gasliftDesignOperation.TargetInjectionRate,
                gasliftDesignOperation.OperatingInjPressure, reservoirPressure);

            var designMethodType = (int)gasliftDesignOperation.OperatingValvesType;
            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.Phantom_DesignMethod, DataItemDic.Category_IPOGLInputs, "", ResourceStrings.Phantom_DesignMethod, DataItemDic.Label_Value, designMethodType));

            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.Phantom_GLDesignDepth, DataItemDic.Category_IPOGLInputs,
                "", ResourceStrings.Phantom_GLDesignDepth,
                DataItemDic.Label_Depth, gasliftDesignOperation.WellheadDepth));

            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.Phantom_IpoTreatAsClosingPressure, DataItemDic.Category_IPOGLInputs, "",
                ResourceStrings.Phantom_IpoTreatAsClosingPressure,
                DataItemDic.Label_Value, gasliftDesignOperation.TreatTransferGradientType == TreatTransferGradientType.ClosingPressure));

            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.AppInput_GaslifterCoverageComplete, DataItemDic.Category_IPOGLInputs,
                "", ResourceStrings.AppInput_GaslifterCoverageComplete,
                DataItemDic.Label_Value, gasliftResults.Success));

            dataItems.Add(_resultService.CreateScalarDataItem( ResourceStrings.Phantom_ValveType, DataItemDic.Category_IPOGLInputs, "",
                ResourceStrings.Phantom_ValveType,
                DataItemDic.Label_Value, gasliftDesignOperation.ValveType));

            var envStatus = VpcFlag.IsVpcActive();
            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.Phantom_CVEnabled, DataItemDic.Category_IPOGLInputs, "",ResourceStrings.Phantom_CVEnabled,
                DataItemDic.Label_Value, envStatus));

            // Stores whether a kickoff pressure was given (that is, the value is not NaN), not the
            // pressure itself.
            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.Phantom_KickoffPressure, DataItemDic.Category_IPOGLInputs, "", ResourceStrings.Phantom_KickoffPressure,
                DataItemDic.Label_Value, gasliftDesignOperation.KickoffPressure.IsNotNaN()));

            // Always stored as true.
            dataItems.Add(_resultService.CreateScalarDataItem(ResourceStrings.Phantom_PrioritizeHighestOptimalDesignRate, DataItemDic.Category_IPOGLInputs, "", ResourceStrings.Phantom_PrioritizeHighestOptimalDesignRate,
                DataItemDic.Label_Value, true));

            foreach (var message in warningMessages)
                OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, message));

            // The interpolated string holds the literal 0, so the name is "Coordinates_0". The
            // same name is used for the result below.
            var pt = _resultService.CreateTabularDataItem(DataItemDic.Category_GLProfile, $"Coordinates_{0}", DataItemDic.Type_Gasliftvalve, null, dimensions);
            dataItems.Add(pt);

            _resultService.CreateResult(
                taskExecution,
                $"Coordinates_{0}",
                DataItemDic.Type_Gasliftvalve,
                "",
                "",
                involvedEntities.ToArray(),
                dataItems,
                false,
                operation.GetType());


            // Input results are written only after the main result has been created.
            var engineRunOutputResult = new GasliftDesignInputsIntoResults(gasliftDesignOperation, taskExecution);
            engineRunOutputResult.GenerateInputResults();
        }

        /// <summary>
        /// Used for unconverged runs. It stores only the output and summary contents, with no
        /// profile dimensions, under the same "Coordinates_0" name as a converged result.
        /// </summary>
        internal void CreateIncompleteTaskExecutionResult(TaskExecution taskExecution, IGasLiftResults gasliftResults, IOperation operation)
        {
            if (gasliftResults == null) return;
            var _resultService = NuSystem.GetService<IResultService>();
            var dataItems = new List<DataItem>();
            var dimensions = new List<ArrayDimension>();
            var involvedEntity = _resultService.CreateInvolvedEntity(operation.Context);
            var involvedEntities = new List<InvolvedEntity> { involvedEntity };

            var design = operation as GLDesignOperation;
            if (design == null) throw new ArgumentException(ResourceStrings.Must_be_GasliftDesignOperation);

            //Add the results
            var intoResults = gasliftResults.DIPResults;
            intoResults.AddOutputAndSummaryContents(operation, dataItems);

            _resultService.CreateResult(
                taskExecution,
                $"Coordinates_{0}",
                DataItemDic.Type_Gasliftvalve,
                "",
                "",
                involvedEntities.ToArray(),
                dataItems,
                false,
                operation.GetType());
        }

        /// <summary>
        /// Joins the engine messages one per line, adds a blank line before and after them, and
        /// sends the whole text as a single log entry.
        /// </summary>
        private void GenerateErrorMessagesForUnconvergedCalcs(
            [CanBeNull]IGasLiftResults gasliftResults,
            [NotNull]string operationId)
        {
            if (gasliftResults == null)
                return;

            var sb = new StringBuilder();
            sb.AppendLine("");
            foreach (var message in gasliftResults.EngineMessages.Messages)
                sb.AppendLine(message.Message);
            sb.AppendLine("");

            OnEngineLogReceived(new OperationLogDataEventArgs(operationId, sb.ToString()));
        }

        /// <summary>
        /// Returns the outer task from StartNew. Because the lambda is async, that task completes
        /// once RunOperationAsync hands back its own task, and failures inside RunOperationAsync
        /// surface later through x.Result.Result.
        /// </summary>
        public override Task RunAsync(RunOperationParameters parameters)
        {
            var glOperation = parameters.Operation as GLDesignOperation;

            if (glOperation == null)
                throw new Exception(ResourceStrings.Expected_DNS_GasliftDesignOperation);

            //If CV is enables all wells with GL Valve on the network cannot be converged
            //Due to imcompatibility between the Well Environment ran at the first moment
            //And ran for vpc
            if (VpcFlag.IsVpcActive() && glOperation.WellHead != null && glOperation.WellHead.UseGasliftValve)
            {
                ContextCoreLogger.Error(ResourceStrings.Phantom_VpcActiveDnsWithValvesUnsupported, ResourceStrings.MessageCenterCategory_GasliftDesign, LogCategories.Diagnostic);
                Stop(glOperation);
            }

            // A missing output variable list is replaced by an empty array, so the data transfer
            // always receives a non-null list.
            OutputVariables = parameters.EngineSettings.OutputVariables ?? new IOutputVariable[0];

            NuLogger.Info(ResourceStrings.Starting_Task, LogCategories.Diagnostic);
            // The metrics task is kept in a field that is shared with the base service.
            _operationAppMetricsTask = OperationServiceAppMetrics.LogOperationStarted(glOperation, null);
            // StartNew runs the generator on the default scheduler, so the engine request is built
            // off the calling thread.
            var serviceTask = Task.Factory.StartNew(() => RunOperationAsync(glOperation));

            serviceTask.ContinueWith(x =>
                {
                    ContextCoreLogger.Error(ResourceStrings.Handling_faulted_task, x.Exception, ResourceStrings.MessageCenterCategory_GasliftDesign, LogCategories.Diagnostic);
                    LogEngineErrorMessages(parameters, x.Exception);
                    Stop(glOperation);
                }, TaskContinuationOptions.OnlyOnFaulted);

            serviceTask.ContinueWith(x =>
                {
                    ContextCoreLogger.Error(ResourceStrings.Handling_cancelled_task, x.Exception, ResourceStrings.MessageCenterCategory_GasliftDesign, LogCategories.Diagnostic);
                    Stop(glOperation);
                }, TaskContinuationOptions.OnlyOnCanceled);

            // NotOnFaulted also fires for cancelled tasks. In that case both this continuation and
            // the cancelled one run, and x.Result throws an AggregateException that is caught
            // below.
            serviceTask.ContinueWith(x =>
                {
                    NuLogger.Info(ResourceStrings.Handling_completed_task, LogCategories.Diagnostic);
                    Tuple<IGasLiftService, IGasLiftResults> serviceAndResult = null;
                    try
                    {
                        // Blocks until the inner RunOperationAsync task finishes. Any exception
                        // from it arrives wrapped in an AggregateException.
                        serviceAndResult = x.Result.Result;
                        NuLogger.Info(ResourceStrings.Task_completed, LogCategories.Diagnostic);
                    }
                    catch (AggregateException e)
                    {
                        ContextCoreLogger.Error(ResourceStrings.Task_failed, e, ResourceStrings.MessageCenterCategory_DownholeEngine, LogCategories.Diagnostic);
                        OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, ResourceStrings.Task_failed));
                        LogEngineErrorMessages(parameters, e);
                        Stop(parameters.Operation);
                    }

                    // Runs even after the catch, with a null tuple, so a failed run still reaches
                    // the unconverged status and raises OperationFinished.
                    ParseOperationResult(parameters.Operation, serviceAndResult, x, parameters.OperationId);
                }, TaskContinuationOptions.NotOnFaulted);

            return serviceTask;
        }

        /// <summary>
        /// Builds the name as the operation name followed by "_PTProfile.pst". A blank name is
        /// replaced by a new GUID, so each such call gives a different name.
        /// </summary>
        public static String DefineFilename(StandardDomain.Operation operation)
        {
            var fileName = String.Format(@"{0}_PTProfile.pst", String.IsNullOrWhiteSpace(operation.Name) ? Guid.NewGuid().ToString() : operation.Name);
            // Every character that is invalid in a file name becomes '_'. For example, "Well A/1"
            // gives "Well A_1_PTProfile.pst".
            fileName = Path.GetInvalidFileNameChars().Aggregate(
                seed: fileName,
                func: (current, c) => current.Replace(c, '_'));
            return fileName;
        }
    }
}
