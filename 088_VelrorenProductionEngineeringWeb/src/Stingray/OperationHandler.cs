/*
 * Queues and runs simulation operations, tracking each one as a RunOperation in a shared list that
 * is guarded by locking the list itself. Run resolves the operation, adds it to that list and
 * calls RunNextOperation. RunNextOperation starts every unfinished operation unless another of the
 * same operation type is running. StartRun calls the service's RunAsync and chains continuations
 * that record a fault and then restart the queue. Service events reach the handler through
 * subscriptions made once per service type: messages are appended to the operation, and a progress
 * event that carries the beginning-of-simulation message creates a well calibration result
 * manager. The finish event fills in the results, disposes that manager and deletes sensitivities.
 * GetSavedResults builds a finished RunOperation from stored task executions without running
 * anything, and DeleteResults removes a finished operation and can purge cached results.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net;
    using System.Web;
    using System.Web.Http;
    using System.Threading.Tasks;
    using Controllers.Helpers;
    using Controllers.Interfaces;
    using Encoding;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Ocean.Units;
    using Interfaces;
    using Model.Infrastructure;
    using Model.Infrastructure.Basics;
    using Model.Infrastructure.Data;
    using Model.Infrastructure.Engine;
    using Model.Infrastructure.Subscription;
    using Model.Infrastructure.Toolkit.Cache;
    using Model.Infrastructure.Toolkit.Common;
    using Model.Infrastructure.Transaction;
    using Model.StandardDomain;
    using Model.StandardDomain.Simulation.Operation;
    using Model.StandardDomain.Simulation.Operation.WellCalibration;
    using Newtonsoft.Json;
    using Properties;
    using Stingray.Units;
    using Stingray.Variables;
    using WebApiCommon;
    using VariableType = Stingray.Variables.VariableType;

    /// <summary>
    /// This class implements the IOperationHandler.
    /// 
    /// </summary>
    /// <seealso cref="IOperationHandler"/>
    public class OperationHandler : IOperationHandler
    {
        #region private variables

        /// <summary>
        /// Supplies the operation type and the service and parameter pairs used to start each run.
        /// </summary>
        private readonly IOperationProvider _operationProvider;
        /// <summary>
        /// Every operation submitted through Run, kept until DeleteResults removes it. Run, event
        /// handlers, task continuations and the query methods take this list's own lock before
        /// reading or changing it.
        /// </summary>
        private readonly List<RunOperation> _activeOperations = new List<RunOperation>();
        /// <summary>
        /// Holds at most one set of three event subscriptions per operation service type. The set
        /// is disposed and cleared once every tracked operation is finished.
        /// </summary>
        private readonly List<ISubscription> _subscriptions = new List<ISubscription>();
        private IDomainObjectMetadataProvider _metadataProvider;
        /// <summary>
        /// Each call to Run or GetSavedResults overwrites this helper and _status. Populating
        /// results and reporting simulation errors use the values from the most recent call, not
        /// necessarily the call that started the operation.
        /// </summary>
        private IUrlHelper _urlHelper;
        private IVariablesResponse _variablesResponse;
        private IStatus _status;
        /// <summary>
        /// The nested "Console Messages" region under operationHandlerStatus. It is created the
        /// first time a message or populate message needs it and is then reused.
        /// </summary>
        private IStatus consoleMessageRegion = null;
        
        #endregion // private variables

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationHandler"/> class.
        /// </summary>
        /// <param name="provider">The provider which gets the engine and the parameters for simulation. </param>
        /// <param name="metadataProvider">The metadata provider with the metadata needed for encoding</param>
        /// <param name="variablesResponse">The provider with the units and measurements that are supported by the server</param>
        public OperationHandler(IOperationProvider provider, IDomainObjectMetadataProvider metadataProvider, IVariablesResponse variablesResponse)
        {
            _operationProvider = provider; // For running the engine
            _metadataProvider = metadataProvider;
            _variablesResponse = variablesResponse;
        }

        #region private methods
        /// <summary>
        /// Clears the subscriptions.
        /// </summary>
        private void ClearSubscriptions()
        {
            // Disposing each subscription before emptying the list stops the handlers from
            // receiving further events. A later Subscribe call then sees no subscription for the
            // service type and creates a new set.
            foreach (var sub in _subscriptions)
            {
                sub.Dispose();
            }
            _subscriptions.Clear();
        }

        /// <summary>
        /// Logs the error message.
        /// </summary>
        /// <param name="t">The task.</param>
        /// <param name="runOperation">The run operation</param>
        private void SimulationError(Task t, RunOperation runOperation)
        {
            // Only the OnlyOnFaulted continuation calls this method, so the exception is present.
            // Flatten unwraps nested aggregate exceptions, so each underlying exception is
            // signalled on its own before the general failure message.
            var ex = t.Exception;
            var innerExceptions = ex.Flatten().InnerExceptions;
            foreach (var innerException in innerExceptions)
            {
                _status.SignalException(innerException);
            }

            _status.SignalError("Simulation failed");
            // Recording the operation as finished and unsuccessful lets it count as finished in
            // the all-finished check and in HaveResults and DeleteResults.
            runOperation.Success = false;
            runOperation.RunOperationStatus = RunOperationStatus.Finished;
        }

        /// <summary>
        /// Attempts to run the next queued operation
        /// </summary>
        private void RunNextOperation()
        {
            // The lock keeps the list stable while runs are started. The continuation that calls
            // this method and Run also serialise on it.
            lock (_activeOperations)
            {
                // The snapshot holds references to the live RunOperation objects, so state that
                // StartRun changes during the loop is visible to later checks. For example, with A
                // (running, type X), B (waiting, type X) and C (waiting, type Y): A matches itself
                // and is skipped, B is skipped because A is running, and C is started.
                var operationsToBeRun = _activeOperations.Where(a => a.IsFinished == false).ToList();
                foreach (var operation in operationsToBeRun)
                {
                    operation.Status.SignalMessage("Run next operation");
                    var operationType = operation.Operation.GetType();

                    if (operationsToBeRun.Any(a => a.IsRunning && a.Operation.GetType() == operationType))
                    {
                        operation.Status.SignalMessage(string.Format("{0} is still running", operationType.FullName));
                        continue;
                    }

                    // Only the first pair the provider returns is used. If the provider returns no
                    // pairs, First throws.
                    var operationServicePair = _operationProvider.GetOperationParameters(operation.Operation).First();

                    // The handlers are subscribed before the run starts, so events raised by the
                    // new run are not missed.
                    Subscribe(operationServicePair.Value, operation.Status);
                    StartRun(operation, operationServicePair.Value);
                }
            }
        }

        private void Subscribe(IOperationService operationService, IStatus status)
        {
            var serviceType = operationService.GetType();

            // Duplicates are detected by the publisher's type, not its instance. A second service
            // instance of an already subscribed type gets no handlers of its own.
            if (_subscriptions.Any(o => o.Publisher.GetType() == serviceType))
                return;

            var operationStatusSubscription = new OperationFinishedSubscription(operationService, OperationFinished, true);
            _subscriptions.Add(operationStatusSubscription);

            var operationMessageSubscription = new OperationMessageReceivedSubscription(operationService, OperationMessageReceived, true);
            _subscriptions.Add(operationMessageSubscription);

            var progressSubscription = new OperationProgressSubscription(operationService, OperationProgress, true);
            _subscriptions.Add(progressSubscription);

            status.SignalMessage("Operation subscribed");
        }

        private void WriteToConsole(string message, Guid g, IStatus status)
        {
            // Produces text such as "Operation finished ID:<guid>". The same line goes to the
            // console and to the given status.
            string line = string.Format("{0} ID:{1}", message, g);
            Console.WriteLine(line);
            status.SignalMessage(line);
        }

        private void OperationMessageReceived(object sender, OperationMessagesEventArgs e)
        {
            lock(_activeOperations)
            {
                // An event whose operation id matches no tracked operation is logged as an error
                // on the handler status and then dropped.
                var operation = _activeOperations.FirstOrDefault(op => op.OperationId.Equals(e.OperationId));
                if (operation == null)
                {
                    // should not really happen since we are in the middle of a simulation
                    operationHandlerStatus.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.SimulationIdNotValid, StringResources.SimulationIdNotValid, null);
                    return;
                }
            // The first message for an operation is preceded by a "Beginning simulation..." entry
            // with sequence number 0. Later messages take the pre-incremented SequenceNumber, so
            // the first real message gets 1, then 2, and so on.
            if (operation.GetSimulationMessagesCount() == 0)
            {
                operation.AddSimulationMessages(new SimulationMessageInfo(OperationMessage.MessageType.Info, DateTime.UtcNow, "Beginning simulation...", 0));
            }
            operation.AddSimulationMessages(new SimulationMessageInfo(e.Message.Type, e.Message.DateTime, e.Message.Message, ++operation.SequenceNumber));

            // Created on first use and shared by all operations afterwards.
            if (consoleMessageRegion == null)
            {
                consoleMessageRegion = operationHandlerStatus.EnterNestedRegion("Console Messages", null);
            }
            // Messages with null text are stored on the operation but are not signalled to the
            // console region.
            if(e.Message.Message!=null)
                consoleMessageRegion.SignalMessage(e.Message.Message);
            }
            // This runs after the lock is released and echoes every message to the console and to
            // Trace, tagged with the operation id.
            var line = string.Format("{0} received at {1} Content: {2}", e.Message.Type, e.Message.DateTime, e.Message.Message);
            string exLine = string.Format("{0} ID:{1}", line, e.OperationId);
            Console.WriteLine(exLine);
            Trace.WriteLine(exLine);
        }
        
        /// <summary>
        /// Handle the progress event and initiate the result manager for well calibration
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OperationProgressEventArgs" /> instance containing the event data.</param>
        private void OperationProgress(object sender, OperationProgressEventArgs e)
        {
            //we use the Progress event with the BeginningSim message as the opportunity to create the well calibration result manager because the cumulative result is only available on this event
            if (e.Message != CoreResourceStrings.BeginningSim)
            {
                return;  
            }

            var cumulativeResult = e.CumulativeResult;//cumulative result contains the Result for the Operation
            if (cumulativeResult == null)
            {
                return;  
            }

            // Only well calibration results that have no Tag get a manager. The dictionary is
            // keyed by the cumulative result, so OperationFinished can find the manager through
            // the finished status's Result. Assigning through the indexer replaces any entry
            // already stored for the same result.
            if (cumulativeResult.Type == "Well calibration" && cumulativeResult.Tag == null)
            {
                
                WellCalibrationResultManagerSync wellCalibrationManager =
                     new WellCalibrationResultManagerSync(cumulativeResult);

                lock (_wellCalibrationResultManagers)
                {
                    _wellCalibrationResultManagers[cumulativeResult] = wellCalibrationManager;//track result managers to dispose after the simulation
                }
                // When the result names its configuring operation, the operation is resolved by
                // durable id. It is given the manager only if it resolves to a well calibration
                // operation.
                if(cumulativeResult.ConfigurationReference != null)
                {
                    var wc = FacadeAccessor.Resolve<WellCalibrationOperation>(new DurableId(cumulativeResult.ConfigurationReference));
                    if (wc != null)
                        wc.SetResultsManager(wellCalibrationManager);  //root operation sets results manager to know how to retrieve results
                }
            }
        }

        /// <summary>
        /// Disposes the well calibration result manager.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        private void DisposeWellCalibrationResultManager(TaskExecution taskExecution)
        {
            // A finish event without a result has no manager to dispose.
            if (taskExecution == null)
            {
                return;
            }

            lock (_wellCalibrationResultManagers)
            {
                WellCalibrationResultManagerSync resultManager;
                // The entry is removed before the manager is disposed. A second finish for the
                // same result then finds nothing and does not dispose the manager twice.
                if(_wellCalibrationResultManagers.TryGetValue(taskExecution,out resultManager))
                {
                    _wellCalibrationResultManagers.Remove(taskExecution);
                    resultManager.Dispose();
                    operationHandlerStatus.SignalMessage(string.Format("WellCalibration result manager disposed for TaskExecution {0}", taskExecution.Id));
                }
            }
        }

        /// <summary>
        /// Steps run in a fixed order under the list lock. The operation is marked finished before
        /// results are populated and before the all-finished check, so that check can count this
        /// operation when deciding whether to drop subscriptions.
        /// </summary>
        private void OperationFinished(object sender, OperationStatusEventArgs e)
        {
            lock (_activeOperations)
            {
                var key = e.Status.Guid;
                var operation = _activeOperations.FirstOrDefault(o => o.OperationId.Equals(key));
                if (operation == null)
                {
                    // should not really happen since we are in the middle of a simulation
                    operationHandlerStatus.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.SimulationIdNotValid, StringResources.SimulationIdNotValid, null);
                    return;
                }

                // The closing entry uses the current message count as its sequence number instead
                // of incrementing SequenceNumber. For example, a begin entry (0) plus two messages
                // (1, 2) gives a count of 3, so the entry gets 3.
                int count = operation.GetSimulationMessagesCount();
                operation.AddSimulationMessages(new SimulationMessageInfo(OperationMessage.MessageType.Info, DateTime.UtcNow, "Finished simulation", count));
                operation.ResultSource = e.Status.Result;
                operation.Success = e.Status.Status;
                // Assigns a branch id to each keyword, built from this operation's id.
                operation.OperationInput = ProcessOperationInput(e.Status.OperationInput, operation.OperationId.ToString());

                operation.RunOperationStatus = RunOperationStatus.Finished;

                // Results are populated while the lock is still held, so query methods cannot see
                // a finished operation whose results are not yet set.
                operation.PopulateResults = PopulateResults(operation);
                DisposeWellCalibrationResultManager(e.Status.Result);
            
                DeleteSensitivity(operation);

                // With two tracked operations where one is still running, the subscriptions stay.
                // They are cleared only after the second operation finishes too.
                if (_activeOperations.All(a => a.RunOperationStatus == RunOperationStatus.Finished))
                {
                    //remove subscriptions only if all operations are finished, to allow concurrent operations
                    ClearSubscriptions();
                }

                LogOperationStatusEventMessage(e, operation.Status);

                OutputMesages(e, key, operation.Status);
            }
        }

        /// <summary>
        /// Deletes the sensitivity.
        /// </summary>
        /// <param name="runOperation">The run operation.</param>
        protected virtual void DeleteSensitivity(RunOperation runOperation)
        {
            // Deletes the sensitivities in the run input whose Operation is null, all within one
            // transaction. When the sensitivity list is null, the transaction is disposed without
            // a commit.
            using (var transaction = NuDataManager.NewTransaction())
            {
                if (runOperation.SimulationInputParameters.Sensitivities != null)
                {
                    foreach (var sensitivity in runOperation.SimulationInputParameters.Sensitivities.OfType<SensitivityVariable>().Where(s => s.Operation == null))
                    {
                        transaction.Lock(sensitivity);
                        sensitivity.Operation = null;
                            FacadeAccessor.Delete(sensitivity);
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Populates the results.
        /// </summary>
        /// <param name="runOperation">The run operation.</param>
        /// <returns>The results</returns>
        protected virtual IPopulateResults PopulateResults(RunOperation runOperation)
        {
            // A PopulateResults object is always returned. It is only filled when the run produced
            // a result source, so a run without one yields an unfilled object.
            var ret = new Simulation.PopulateResults(runOperation.ResultSource, _variablesResponse);

            // ToList makes a separate list, so the sensitivity and custom variables added below do
            // not change the run's OutputVariables.
            var variables = runOperation.SimulationInputParameters.OutputVariables.ToList();
            if (runOperation.ResultSource != null)
            {
                AddSensitivityAndCustomVariables(runOperation, variables);
               
                ret.Populate(runOperation, _status, variables, _metadataProvider, _urlHelper);

                AddPopulateMessagesToSimulationMessages(runOperation, ret);
            }

            return ret;
        }

        private void AddPopulateMessagesToSimulationMessages(RunOperation runOperation, Simulation.PopulateResults ret)
        {
            // Each populate message is written to the console and Trace, stored on the operation
            // with the next sequence number, and signalled to the shared console region.
            foreach (var populateMessage in ret.PopulateMessages)
            {
                string msgLine = "Populating results message:" + populateMessage;
                Console.WriteLine(msgLine);
                Trace.WriteLine(msgLine);

                runOperation.AddSimulationMessages(new SimulationMessageInfo(OperationMessage.MessageType.Console, DateTime.Now, msgLine, ++runOperation.SequenceNumber));
                if (consoleMessageRegion == null)
                {
                    consoleMessageRegion = operationHandlerStatus.EnterNestedRegion("Console Messages");
                }
                consoleMessageRegion.SignalMessage(msgLine);
            }
        }

        private void AddSensitivityAndCustomVariables(RunOperation runOperation, List<VariableInfo> variables)
        {
            // Only single branch operations have sensitivity and custom calculated variables added
            // to their output. Any other operation keeps just its requested variables.
            var operation = runOperation.Operation as SingleBranchOperation;
            if (operation == null)
            {
                return;
            }

            var encoder = new BasicEncoder();
            // The encoded operation provides an IdTypePair. Its id is then replaced by the id
            // parsed from the operation's durable id instance string.
            var opDict = encoder.Encode(operation, _urlHelper, operationHandlerStatus, _metadataProvider);
            var opid = new IdTypePair(opDict, operationHandlerStatus);
            var durableId = operation.DurableId;
            var result = Utility.ExtractTypeAndIdFromString(operationHandlerStatus, durableId.Instance);
            // If the ID extraction fails, a warning is raised and no extra variables are added.
            if (result.IsNone)
            {
                operationHandlerStatus.SignalWarning("Problem encoding the operation");
                return;
            }
            opid.Id = result.Value.Id;
            var sens = runOperation.SimulationInputParameters.Sensitivities;
            if (sens != null)
            {
                SensitivityVariablesResponse sensitivityVariablesResponse = new SensitivityVariablesResponse();
                var sensVariables = sensitivityVariablesResponse.GetPipesimSensitivitiesForOperation(operation, opid, operationHandlerStatus);
                if (sensVariables.IsNone)
                {
                    operationHandlerStatus.SignalWarning("Was not able to get the sensVariables list for Operation");
                    return;
                }
                // A sensitivity is matched to its display entry by property name, base object and
                // property owner. If any sensitivity finds no match, the method returns with a
                // warning, so later sensitivities and the custom variable are not added.
                foreach (var sensitivity in sens.Where(s => (s.BaseObject != null)))
                {
                    var pair = sensVariables.Value.FirstOrDefault(c => c.Value.PropertyName == sensitivity.PropertyName &&
                                                                       c.Value.BaseObject == sensitivity.BaseObject &&
                                                                       c.Value.PropertyOwner == sensitivity.PropertyOwner);
                        // When nothing matches, FirstOrDefault on key-value pairs returns the
                        // default pair, so comparing with default detects a missing match.
                        if (pair.Equals(default(KeyValuePair<string, SensitivityVariableDisplay>)))
                    {
                        operationHandlerStatus.SignalWarning("Was not able to find the sensitivity variable for operation");
                        return;

                    }
                    VariableInfo v = CreateVariableInfoFromSensitivity(pair.Value, pair.Key);
                    variables.Add(v);
                }
            }
            // Only operations whose calculation variable type is custom get their single
            // calculated variable added. It is matched on the same three properties, and a miss is
            // skipped silently.
            if (operation.CalculationVariableType == CalcVariableType.calcCustom)
            {
                CalculatedVariablesResponse calcVarsResponse = new CalculatedVariablesResponse();
                var calcVariables = calcVarsResponse.GetPipesimCalcVarsForOperation(operation, opid,
                    operationHandlerStatus);
                if (calcVariables.IsNone)
                {
                    operationHandlerStatus.SignalWarning("Was not able to get the calcVariables list for Operation");
                    return;
                }
                var pair = calcVariables.Value.FirstOrDefault(c => c.Value.PropertyName == operation.CalcVariable.PropertyName &&
                                                                   c.Value.BaseObject == operation.CalcVariable.BaseObject &&
                                                                   c.Value.PropertyOwner == operation.CalcVariable.PropertyOwner);
                if (pair.Equals(default(KeyValuePair<string, SensitivityVariableDisplay>)))
                    return;
                VariableInfo v = CreateVariableInfoFromSensitivity(pair.Value, pair.Key);
                variables.Add(v);

            }
        }

        private VariableInfo CreateVariableInfoFromSensitivity(SensitivityVariableDisplay sensitivity, string id)
        {
            var s = sensitivity;
            UnitInfo unit = null;
                // An empty measurement name or "Dimensionless" maps to the dimensionless
                // measurement. Any other name is looked up by name in the server's measurements.
                var measurement = String.IsNullOrEmpty(s.UnitMeasurementName)
                ? _variablesResponse.UnitMeasurements.DimensionlessMeasurement
                    : s.UnitMeasurementName == "Dimensionless"
                            ? _variablesResponse.UnitMeasurements.DimensionlessMeasurement
                            : _variablesResponse.UnitMeasurements.MeasurementsByName[s.UnitMeasurementName];
            IUnit u = UnitHelpers.GetUnit(measurement.Name);
            // The unit is found by the symbol of the unit that UnitHelpers returns for the
            // measurement. If no server unit has that symbol, the variable's unit stays null.
            _variablesResponse.UnitMeasurements.UnitsBySymbol.TryGetValue(u.Symbol, out unit);
            // The engine name, name, short name and long name all use "<base object
            // name>-<property name>". For example, base object "Well1" and property "Pressure"
            // give "Well1-Pressure".
            string mname = s.BaseObject.Name + "-" + s.PropertyName;
            var v = new VariableInfo
            {
                EngineName = mname,
                VariableType = VariableType.System,
                DataType = "http://www.w3.org/2001/XMLSchema#double",
                Measurement = measurement,
                Name = mname,
                Unit = unit,
                ShortName = mname,
                LongName = mname,
                Id= id
            };
            return v;
        }

        private void LogOperationStatusEventMessage(OperationStatusEventArgs e, IStatus status)
        {
            // Error messages are signalled first, then info messages, then warnings. Null entries
            // in each list are skipped.
            if (e.Status.OperationMessages.ErrorMessages.Any())
            {
                foreach (var item in e.Status.OperationMessages.ErrorMessages)
                {
                    if (item != null)
                    {
                        status.SignalError(item);
                    }
                }
            }

            if (e.Status.OperationMessages.InfoMessages.Any())
            {
                foreach (var item in e.Status.OperationMessages.InfoMessages)
                {
                    if (item != null)
                    {
                        status.SignalMessage(item);
                    }
                }
            }

            if (e.Status.OperationMessages.WarningMessages.Any())
            {
                foreach (var item in e.Status.OperationMessages.WarningMessages)
                {
                    if (item != null)
                    {
                        status.SignalWarning(item);
                    }
                }
            }
        }

        private OperationInput ProcessOperationInput(OperationInput operationInput, string operationId)
        {
            // A null input, or one with an empty keyword map, is returned unchanged.
            if (operationInput == null || !operationInput.KeywordInfoMap.Values.Any())
            {
                return operationInput;
            }
            var branchIndex = 1;
            Dictionary<int, KeywordInfo> keywordMap = operationInput.KeywordInfoMap;
            // Keywords are grouped by branch name in order of first appearance while the map is
            // enumerated. Keywords with an empty branch name keep whatever BranchId they already
            // have.
            IEnumerable<IGrouping<string, KeyValuePair<int, KeywordInfo>>> groupBy = keywordMap.Where(x => !String.IsNullOrEmpty(x.Value.BranchName)).GroupBy(x => x.Value.BranchName);
            foreach (var group in groupBy)
            {
                foreach (var kwInfo in group)
                {
                    string encodedName = HttpUtility.UrlEncode(kwInfo.Value.BranchName);
                    // Every keyword in a group shares one index. For operation id "abc" and branch
                    // names "Main", "Side A", "Main", the results are "abc#Branches#1#Main",
                    // "abc#Branches#2#Side+A" and "abc#Branches#1#Main", because UrlEncode turns
                    // the space into "+".
                    kwInfo.Value.BranchId = string.Format("{0}#Branches#{1}#{2}", operationId, branchIndex, encodedName);
                }
                branchIndex++;
            }
            return operationInput;
        }

        private void OutputMesages(OperationStatusEventArgs e, Guid key, IStatus status)
        {
            Console.WriteLine("");
            WriteToConsole("Operation finished", key, status);
            // A non-empty status message is written to standard error and signalled in place of
            // the success line.
            if (!string.IsNullOrEmpty(e.Status.Message))
            {
                Console.Error.WriteLine(e.Status.Message);
                status.SignalMessage(e.Status.Message);
            }
            else
            {
                WriteToConsole("Simulation was successful", key, status);
            }
            Console.WriteLine("");
        }

        private void StartRun(RunOperation runOperation, IOperationService operationService)
        {
            if (runOperation == null)
            {
                  operationHandlerStatus.SignalMessage("Run operation is empty");
                return;
            }
            ////If operation is a network operation we need to refresh flowpath data for facilities
            RefreshFlowpathHelper.RefreshFlowPath(runOperation.Operation, _metadataProvider);
              

            runOperation.Status.SignalMessage(string.Format("Start run operation ID:{0}", runOperation.OperationId));

            // The status is set to running before RunAsync is called. RunNextOperation relies on
            // it to hold back other operations of the same type.
            runOperation.RunOperationStatus = RunOperationStatus.Running;

            var variablesHelper = new VariablesHelper(_variablesResponse);
            // The requested output variables are converted to engine output variables and stored
            // in the engine settings passed to the run.
            var tmp = variablesHelper.GetOutVarsFromVariableInfo(runOperation.SimulationInputParameters.OutputVariables).ToList();
           
            runOperation.EngineSettings.OutputVariables = tmp.ToArray();
            
            IEnumerable<ISensitivityVariableExtension> sensitivity = runOperation.SimulationInputParameters.Sensitivities;
            IEnumerable<IBoundaryPairExtension> boundaries = runOperation.SimulationInputParameters.BoundaryConditions;
            var engine = ServiceDirectory.GetService<IEnginePathProviderService>();

            RunOperationParameters parameters ;
         

            // RefreshFlowPath is set only for network simulation operations. The argument passed
            // as null is not used by this handler.
            parameters = new RunOperationParameters(runOperation.Operation, runOperation.EngineSettings, runOperation.OperationId, null, boundaries, sensitivity, engine)
            {
                RefreshFlowPath = runOperation.Operation is INetworkSimOperation
            };

            // The task is not awaited, so StartRun returns while the simulation runs. Completion
            // is reported through the OperationFinished event and the continuations below.
            var task = operationService.RunAsync(parameters);

            var errorTask = task.ContinueWith(t =>
            {
                SimulationError(t, runOperation);
            }, TaskContinuationOptions.OnlyOnFaulted);

            // This continuation runs whether the task succeeded, faulted or was cancelled. It
            // restarts the queue so a waiting operation of the same type can start. It runs
            // after the fault continuation above has completed or been cancelled.
            errorTask.ContinueWith(t => RunNextOperation());
        }

        #endregion // private methods

        #region public methods

        /// <summary>
        /// Execute a simulation to its end asynchronously.
        /// </summary>
        /// <param name="idTypePair">The id(and type) of operation</param>
        /// <param name="provider">The domain provider</param>
        /// <param name="status">The status for this operation</param>
        /// <param name="simInput">The parameters for the simulation : outputvariables boundaryconditions and similar</param>
        /// <param name="urlHelper">The service needed to create the urls needed for the encoding</param>
        /// <returns>Unique ID</returns>
        public IFallibleOption<Guid> Run(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status, ISimulationInputParameters simInput, IUrlHelper urlHelper)
        {
            // ThrowIfFailed throws when the operation cannot be resolved, instead of returning a
            // failed option.
            var op = GetOperation(idTypePair, provider, status);
            op.ThrowIfFailed();
            _urlHelper = urlHelper;
            _status = status;

            OperationTypeEnum opType;
            // An operation type the provider does not support raises ArgumentException. It is
            // turned into a BadRequest failure, and nothing is queued.
            try
            {
               opType = _operationProvider.OperationType(op.Value);

            }
            catch (ArgumentException)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.InvalidRequest, StringResources.OperationNotSuported, null);
                return FallibleOption.Failed<Guid>(new HttpResponseException(HttpStatusCode.BadRequest));

            }

            // Each RunOperation is created with the handler-wide status and carries the id
            // returned below.
            var runOperation = new RunOperation(op.Value, operationHandlerStatus, simInput, opType);
            lock (_activeOperations)
            {
                _activeOperations.Add(runOperation);
                runOperation.Status.SignalMessage(string.Format("Run operation ID:{0} is added to active operations", runOperation.OperationId));
            }

            // The new operation may start at once or wait behind a running operation of the same
            // type. Either way, its id is returned immediately so the caller can poll HaveResults
            // and GetRunOperation.
            RunNextOperation();
            return FallibleOption.Some(runOperation.OperationId);
        }

        /// <summary>
        /// Gets the saved results from an operation.
        /// </summary>
        /// <param name="op">The operation</param>
        /// <param name="variables">The variables.</param>
        /// <param name="status">The status.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <returns>The results</returns>
        public IStrictOption<IRunOperation> GetSavedResults(IOperationExtension op, IEnumerable<VariableInfo> variables, IStatus status, IUrlHelper urlHelper)
        {
            _status = status;
            _urlHelper = urlHelper;
            // The stored results are read with fixed options: parallelism 1, no restart, and no
            // output file or dynamic results.
            var simInput = new SimulationInputParameters(variables, Enumerable.Empty<IBoundaryPairExtension>(), Enumerable.Empty<ISensitivityVariableExtension>(),
                new SimulationRunOptions { Parallelism = 1, Restart = false, GenerateOutputFile = false, GenerateDynamicResults = false });
            var opType = _operationProvider.OperationType(op);
            // This RunOperation is never added to _activeOperations, so HaveResults, IsValid,
            // GetRunOperation and DeleteResults cannot find it.
            var runOperation = new RunOperation(op, operationHandlerStatus, simInput, opType);

            var items = GetResults(op as global::Velroren.Production.Engineering.Model.StandardDomain.Operation, op.Study);

            // With no stored task execution for the operation, an error is signalled and None is
            // returned.
            if (items == null || items.Length == 0)
            {
                status.SignalError("No Results available for Operation");
                return StrictOption.None<IRunOperation>();
            }
            var sensitivity = ModelApiFacade.GetSensitivities(op);
            var boundaries = op.BoundaryConditions;
            var operationService = ServiceDirectory.GetService(op.GetType(), typeof(IOperationService)) as IOperationFileService;

            // The operation input is regenerated from the operation's current sensitivities and
            // boundary conditions, because no run event supplies it here.
            var opInput = operationService.GenerateOperationInputString(op,  sensitivity, boundaries, null);
            // GetResults orders by newest update first, so the most recent stored execution is
            // used.
            runOperation.ResultSource = items[0];
            runOperation.Success = true;
            runOperation.OperationInput = ProcessOperationInput(opInput, runOperation.OperationId.ToString());
            runOperation.RunOperationStatus = RunOperationStatus.Finished;
            //call this for the load results to populate other metrics we require on load and the one we would normally 
            ////get on the OperationFinished
         
            runOperation.PopulateResults = PopulateResults(runOperation); 

            return StrictOption.Some(runOperation);

        }

        private static TaskExecution[] GetResults(Operation operation, Study study)
        {
            // Keeps the study's task executions whose configuration reference equals the
            // operation's durable id string, newest first. An empty array is returned when none
            // match.
            var results = new List<TaskExecution>(
                study.TaskExecutions.Where(te => te.ConfigurationReference == operation.DurableId.ToString())
                    .OrderByDescending(te => te.UpdateDate));
            return results.ToArray();

        }

        /// <summary>
        /// Determines whether the specified operation has results.
        /// </summary>
        /// <param name="operationId">The operation id.</param>
        /// <returns>
        ///   <c>true</c> if the specified operation has results; otherwise, <c>false</c>.
        /// </returns>
        public bool HaveResults(Guid operationId)
        {
            bool isAvailable;

            lock (_activeOperations)
            {
                // Only finished operations count, so a queued or running id returns false even
                // though IsValid accepts it.
                isAvailable = _activeOperations.Any(o => o.IsFinished && o.OperationId.Equals(operationId));
            }
            return isAvailable;
        }

        /// <summary>
        /// Determines whether [contains simulation identifier] [the specified guid].
        /// </summary>
        /// <param name="operationId">The operation id.</param>
        /// <returns>
        /// <c>true</c> if [contains simulation identifier] [the specified guid]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid(Guid operationId)
        {
            bool isAvailable;

            lock (_activeOperations)
            {
                // Any tracked id is valid, whether it is queued, running or finished.
                isAvailable = _activeOperations.Any(o => o.OperationId.Equals(operationId));
            }
            return isAvailable;
        }

        /// <summary>
        /// Gets the run operation.
        /// </summary>
        /// <param name="guid">The unique Id.</param>
        /// <returns>
        /// IRunOperation instance or none if not found
        /// </returns>
        public IStrictOption<IRunOperation> GetRunOperation(Guid guid)
        {
            IRunOperation runOperation;
         
            lock (_activeOperations)
            {
                // Returns the tracked object itself, so a caller sees later changes made by the
                // event handlers.
                runOperation = _activeOperations.FirstOrDefault(o => o.OperationId.Equals(guid));
            }

            return StrictOption.Apply(runOperation);
        }

        /// <summary>
        /// Deletes the results.
        /// </summary>
        /// <param name="guid">The unique operation Id.</param>
        /// <returns>
        /// true if results were deleted; false if there is not finished simulation for provided operation Id
        /// </returns>
        public bool DeleteResults(Guid guid)
        {
            lock (_activeOperations)
            {
                var runOperation = _activeOperations.FirstOrDefault(o => o.OperationId.Equals(guid));
                if (runOperation == null)
                {
                    operationHandlerStatus.SignalWarning(StringResources.SimulationIdNotValid);
                    return false;
                }
                // An operation that is queued or running is kept, and false is returned with a
                // warning.
                if (!runOperation.IsFinished)
                {
                    operationHandlerStatus.SignalWarning(StringResources.SimulationNotFinished);
                    return false;
                }
                _activeOperations.Remove(runOperation);
                var startupFlagsService = ServiceDirectory.GetService<IStartupFlagsService>();
                // Cached results are purged only when the in-memory store flag is set and the run
                // produced a result source.
                var deleteFromCache = startupFlagsService != null && startupFlagsService.InMemoryStore &&
                                      runOperation.ResultSource != null;
                if (deleteFromCache)
                {
                    var resultService = ServiceDirectory.GetService<IResultService>();
                    resultService.DeleteResults(runOperation.ResultSource);
                    // After the results are deleted, the scavenger expires its entries, and a
                    // forced collection plus waiting for finalizers releases the memory they held.
                    var scavenger = ServiceDirectory.GetService<IScavengerService>();
                    scavenger.ExpireAll(1000);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                  runOperation.Status.SignalMessage(string.Format("Simulation results deleted ID: {0}", guid));

                return  true;



            }
        }


        /// <summary>
        /// Determines whether this instance is busy.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsBusy()
        {
            // True while any tracked operation is queued or running.
            return _activeOperations.Any(a => a.RunOperationStatus != RunOperationStatus.Finished);
        }

        #endregion // public methods

        #region protected methods

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <param name="idTypePair">The identifier type pair.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="status">The status.</param>
        /// <returns>The operation</returns>
        protected virtual IFallibleOption<IOperationExtension> GetOperation(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Being virtual, the lookup can be overridden by a subclass. This base version
            // forwards to OperationHandleHelper.
            return OperationHandleHelper.GetOperation(idTypePair, provider, status);
        }
        
        #endregion // protected methods

        #region private fields

        /// <summary>
        /// wellCalibrationResultManagers Tracks results managers per execution so they can be disposed once the simulation is finished
        /// </summary>
        private  readonly Dictionary<TaskExecution, WellCalibrationResultManagerSync> _wellCalibrationResultManagers = new Dictionary<TaskExecution, WellCalibrationResultManagerSync>(); 
                /// <summary>
                /// The handler-wide status. It receives messages not tied to one operation, is
                /// passed to each new RunOperation, and holds the nested console message region.
                /// </summary>
                internal readonly IStatus operationHandlerStatus = Status.AnyReadable("OperationHandler");

        #endregion
    }
}
