// ReSharper disable RedundantCaseLabel

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using Newtonsoft.Json;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.EngineService.Client_CLR;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
    using Velroren.Production.EngineService;

    /// <summary>
    /// Turns a WellOptimizerOperation into an optimizer request message, can write the engine input
    /// files next to it, and runs the optimization on a background task. It keeps at most one
    /// active OptimizerRunInfo, which is swapped atomically and disposed when replaced. Results and
    /// stop notices reach listeners through the four events.
    /// </summary>
    public class WellOptimizerOperationService : IOperationService, IOperationFileService, IStartStopOperation
    {

        #region Fields

        /// <summary>
        /// Starts as an empty list. WriteOperationFile and PopulateOutputVariables replace it, and
        /// the network output writer and the end header read it, so it must never be null when
        /// GenerateOperationFile runs.
        /// </summary>
        private System.Collections.Generic.IEnumerable<IOutputVariable> _outputVariables = new List<IOutputVariable>();
        /// <summary>
        /// Maps each well head to a tuple whose Item1 becomes the well uid in the request.
        /// GenerateOperationFile replaces the whole map, so GenerateRequestMessage can only read it
        /// after GenerateOperationInput has run.
        /// </summary>
        private System.Collections.Generic.Dictionary<WellHead, Tuple<int, string>> _wellProfileLines = new System.Collections.Generic.Dictionary<WellHead, Tuple<int, string>>();
        /// <summary>
        /// The run currently registered with the engine. It is written only through
        /// ReplaceActiveService, which swaps it with Interlocked.Exchange and disposes the previous
        /// run.
        /// </summary>
        private OptimizerRunInfo _optimizerRun;
        /// <summary>
        /// Set by RunAsync before any work starts so that a second call returns at once.
        /// DoOptimization clears it once the run info is registered, and Stop clears it too.
        /// CanStart and CanStop read it.
        /// </summary>
        private bool _started;
        /// <summary>
        /// Handle returned by LogOperationStarted in RunAsync. OnOperationFinished passes it back
        /// to LogOperationFinished.
        /// </summary>
        private Task<Guid> _operationMetricsTask;
        /// <summary>
        /// Gives the text written after WELL_CURVES, and only when the network solver is not
        /// Advanced. A UseWellCurves value missing from this table throws KeyNotFoundException
        /// during file generation.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<UseWellCurves, string> _wellCurveDictionary = new Dictionary<UseWellCurves, string>
                                                                                                                {
                                                                                                                    {
                                                                                                                        UseWellCurves.No,
                                                                                                                        "NETWORK_VALVE"
                                                                                                                    },
                                                                                                                    {
                                                                                                                        UseWellCurves.AsRequired,
                                                                                                                        "AS_REQUIRED"
                                                                                                                    },
                                                                                                                    {
                                                                                                                        UseWellCurves.Always,
                                                                                                                        "ALWAYS"
                                                                                                                    }
                                                                                                                };
        /// <summary>
        /// Backing field of the private disposing property, which is true only while Close runs.
        /// </summary>
        private bool _started1;

        #endregion Fields 

        #region Properties

        /// <summary>
        /// Output variables written into the OUTPUT_PARAMETERS section and passed to the network
        /// output writer.
        /// </summary>
        protected IEnumerable<IOutputVariable> OutputVariables
        {
            get { return _outputVariables; }
            private set { _outputVariables = value; }
        }

        // ReSharper disable once InconsistentNaming
        private bool disposing
        {
            // Close sets this to true and its finally block always resets it.
            get { return _started1; }
            set { _started1 = value; }
        }

        /// <summary>
        /// Exposes the well-to-line map built by the last GenerateOperationFile call.
        /// </summary>
        public Dictionary<WellHead, Tuple<int, string>> WellProfileLines
        {
            get { return _wellProfileLines; }
            private set { _wellProfileLines = value; }
        }

        #endregion Properties 

        #region Methods

        // Public Methods

        public void Close()
        {
            // Clears the active run first, which unsubscribes and disposes it, and then asks the
            // engine client from the service directory to stop every process. Any exception is
            // logged and not rethrown.
            try
            {
                disposing = true;
                ReplaceActiveService(null);
                ServiceDirectory.GetService<IEngineServiceClrClient>().StopAll();
            }
            catch (Exception ex)
            {
                NuLogger.Error(@"Could not close well optimizer", ex);
            }
            finally
            {
                disposing = false;
            }
        }

        /// <summary>
        /// Builds the request in the temporary folder without writing any files and returns only
        /// the OperationInput. The request message and the well maps built along the way are
        /// discarded.
        /// </summary>
        public OperationInput GenerateOperationInputString(IOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, IStatus status)
        {
            // Keeps OutputVariables non-null, because the end header enumerates it while the
            // operation file is generated.
            if (OutputVariables == null) OutputVariables = new IOutputVariable[0];
            if (OutputVariables == null) OutputVariables = new IOutputVariable[0];

            var wellNames = new Dictionary<int, string>();
            var wells = new Dictionary<int, WellHead>();

            OperationInput operationInput;
            // Passing false for writeFiles keeps the operation file, the per-well .pst files and
            // the request JSON off disk.
            GenerateRequestMessage(operation as WellOptimizerOperation, TempRandomFile.GetTempPath(), wellNames, wells,
                out operationInput, false, status);
            return operationInput;
        }

        /// <summary>
        /// Takes the output variables from the engine settings and generates the request with
        /// writeFiles true. This writes the operation file, one .pst per well and both request
        /// files into the working directory. It then returns the same path that SaveOperationFile
        /// used, and errorMessage comes from that second path lookup.
        /// </summary>
        public string WriteOperationFile(IOperation operation, EngineSettings engineSettings, out string errorMessage, out OperationInput opInput, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, IStatus status)
        {
            opInput = null;
            var workingDir = engineSettings.WorkingDirectory;
            // A null list from the settings becomes an empty array, so the end header writer can
            // enumerate it.
            OutputVariables = engineSettings.OutputVariables ?? Array.Empty<IOutputVariable>();

            var wellNames = new Dictionary<int, string>();
            var wells = new Dictionary<int, WellHead>();

            // The request message returned here is not kept, because its serialized forms already
            // sit in opInput and on disk.
            GenerateRequestMessage(operation as WellOptimizerOperation, workingDir, wellNames, wells, out opInput, true, status);
            var fullpath = GenerateOptimizerOperationFileFullPath(operation, workingDir, out errorMessage);
            return fullpath;
        }

        /// <summary>
        /// Returns workingDir itself and creates the directory when it is missing. It returns null
        /// with a message when the path is blank, or when building the DirectoryInfo throws, for
        /// example on a malformed path.
        /// </summary>
        public string GetOperationFileLocation(string workingDir, out string errorMessage)
        {
            errorMessage = null;
            var path = workingDir;
            if (string.IsNullOrWhiteSpace(path))
            {
                errorMessage = CoreResourceStrings.EngineOutputPathNotDefined;
                return null;
            }

            try
            {
                var di = new DirectoryInfo(path);
                // Only logs when the directory exists. A missing directory is handled further
                // down.
                if (di.Exists)
                {
                    DebugLogger.Debug(DebugLogger.LogInfoType.OperationService, @"WriteOperationFile: engine output directory exists: " + di.FullName + @".");
                }
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CoreResourceStrings.EngineOutputPathDoesNotExist, path);
                NuLogger.Debug(@"WriteOperationFile: unable to use di.Exists, will proceed assuming that directory does not exist; ex: " + ex.Message);
                return null;
            }

            // Directory.Exists returns false instead of throwing. An exception from
            // CreateDirectory, such as access denied, is not caught here and reaches the caller.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// Builds "model_operation.well-optimizer", using empty text for a missing name. For
        /// example, model "North" with operation "Op1" gives "North_Op1.well-optimizer", and a
        /// blank operation name gives "North_.well-optimizer".
        /// </summary>
        public string GetOperationFileName(IOperation operation)
        {
            var operationName = string.IsNullOrEmpty(operation.Name) ? 
                string.Empty : operation.Name;

            var modelName = string.IsNullOrEmpty(operation.Model.Name) ?
                   string.Empty : operation.Model.Name;

            var fileName = modelName + @"_" + operationName;
            if (!string.IsNullOrWhiteSpace(fileName)) return fileName + @".well-optimizer";
            
            return string.Empty;
        }

        /// <summary>
        /// GenerateOperationFile fills the new input's Body, KeywordInfoMap and RefrencedFiles. As
        /// a side effect it also replaces WellProfileLines on this service.
        /// </summary>
        public OperationInput GenerateOperationInput(WellOptimizerOperation operation, string currentWorkingDirectory, IEnumerable<IBoundaryPairExtension> boundaries)
        {
            var operationInput = new OperationInput();
            GenerateOperationFile(operation, currentWorkingDirectory, operationInput, boundaries);
            return operationInput;
        }

        /// <summary>
        /// Merges the spot report variables into the caller's lists. When the engine settings carry
        /// a list, that merged list is written back into the settings and wins, because it is
        /// assigned last. When both lists are null, OutputVariables keeps its previous value.
        /// </summary>
        public void PopulateOutputVariables(RunOperationParameters parameters)
        {
            IEnumerable<IOutputVariable> spotReportOutputVariables = OperationServiceBase<WellOptimizerOperation>.GetSpotReportOutputVariables();
            if (parameters.OutputVariables != null)
                OutputVariables = OperationServiceBase<WellOptimizerOperation>.AppendToOutputVars(spotReportOutputVariables, parameters.OutputVariables);
            if (parameters.EngineSettings.OutputVariables != null)
            {
                parameters.EngineSettings.OutputVariables = 
                    OperationServiceBase<WellOptimizerOperation>.AppendToOutputVars(spotReportOutputVariables, parameters.EngineSettings.OutputVariables).ToArray();
                OutputVariables = parameters.EngineSettings.OutputVariables;
            }
        }

        /// <summary>
        /// Starts a fresh run and drops the returned task. The call is ignored while a run is still
        /// being set up.
        /// </summary>
        public void Restart(IOperationExtension operation, EngineSettings engineSettings)
        {
            RunAsync(new RunOperationParameters(operation, engineSettings));
        }

        /// <summary>
        /// Starts DoOptimization on the thread pool and attaches two mutually exclusive
        /// continuations, one for a faulted task and one for every other outcome. The returned task
        /// is the optimization task itself, so a caller awaiting it sees its exception directly.
        /// </summary>
        public Task RunAsync(RunOperationParameters parameters)
        {
            if (_started)
            {
                Console.WriteLine(@"already started.. cannot restart");
                return NuTaskDone.Done;
            }

            _started = true;

            // Output variables must be merged before DoOptimization generates the operation file,
            // because the file's output section is written from them.
            PopulateOutputVariables(parameters);

            var optimizerOperation = parameters.Operation as WellOptimizerOperation;
            // The metrics entry opened here is closed by OnOperationFinished, whether the run ends
            // with results or is stopped.
            _operationMetricsTask = OperationServiceAppMetrics.LogOperationStarted(optimizerOperation, null);
            var rstask = Task.Factory.StartNew(() => DoOptimization(optimizerOperation, parameters));
            // Runs only when DoOptimization threw. Message items carried by SimulationException
            // instances are forwarded to the engine log first. The error is logged only while
            // _started is still true, which holds when the fault happened before DoOptimization
            // cleared the flag. Stop then removes the run and reports it as stopped.
            rstask.ContinueWith(x =>
            {
                var exceptions = x.Exception.Flatten().InnerExceptions.OfType<SimulationException>();
                foreach (var ex in exceptions)
                {
                    foreach (var m in ex._message_items)
                    {
                        OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, m.message));
                    }
                }
                if (_started)
                    ContextCoreLogger.Error(@"WellOptimizer: DoOptimization failed", x.Exception, @"Perform DoOptimization", LogCategories.Diagnostic);

                Stop(parameters.OperationId);
            }, 
            TaskContinuationOptions.OnlyOnFaulted);
            // Runs for completed and cancelled tasks. Reading Result on a cancelled task throws
            // AggregateException, which is logged and followed by Stop, leaving rm null.
            rstask.ContinueWith(x =>
            {
                WellOptimizerResponseMessage rm = null;
                try
                {
                    rm = x.Result;
                }
                catch (AggregateException ex)
                {
                    ContextCoreLogger.Error(@"DoOptimization failed", ex, @"DoOptimization", LogCategories.Diagnostic);
                    OnEngineLogReceived(new OperationLogDataEventArgs(parameters.Operation.OperationID, @"DoOptimization failed"));
                    Stop(parameters.OperationId);
                }
                // Results are processed only if the workspace is still valid and the active run is
                // still this operation's run. A run that Stop cleared, or that a newer run
                // replaced, is ignored. A null rm is treated as a failure in
                // SaveAndProcessResults.
                if (WorkspaceDataRoot.IsWorkspaceValid && _optimizerRun != null)
                {
                    if (_optimizerRun.OpId.Equals(parameters.OperationId))
                    {
                        SaveAndProcessResults(parameters.Operation, rm, x, parameters.OperationId, _optimizerRun);
                    }
                }
            }, 
            TaskContinuationOptions.NotOnFaulted);
            return rstask;
        }

        /// <summary>
        /// Clears _started and removes the active run when its id matches opId. An empty Guid or no
        /// active run also counts as a match. Only when a run was actually removed does it log a
        /// blank line and a stop message and raise a failed OperationFinished. Otherwise it returns
        /// without raising any events.
        /// </summary>
        public void Stop(Guid opId)
        {
            _started = false;
            try
            {
                var svr = ReplaceActiveService(opId, null);
                if (svr == null)
                    return;
                OnEngineLogReceived(new OperationLogDataEventArgs(svr.Operation.OperationID, ""));
                OnEngineLogReceived(new OperationLogDataEventArgs(svr.Operation.OperationID, @"Operation had to be stopped"));
                OnOperationFinished(new OperationStatusEventArgs(new OperationStatus(false, 0, @"Operation had to be stopped", null, svr.Operation)));
            }
            catch (Exception ex) 
            {
                NuLogger.Error(@"Error stopping operation", ex);
            }
        }

        /// <summary>
        /// Refuses with a log message when CanStop is false. Otherwise it stops the registered run
        /// by that run's own id. It returns false when no run is registered even though CanStop
        /// allowed the call, and the operation argument only supplies the id used for logging.
        /// </summary>
        public bool Stop(IOperationExtension operation)
        {
            if (!CanStop)
            {
                OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, @"Cannot stop well optimizer operation"));
                return false;
            }

            if (_optimizerRun != null)
            {
                Stop(_optimizerRun.OpId);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Builds the request in a fixed order. First come the base message and the operation file,
        /// which also fills WellProfileLines, then the flowline and sink constraints and the well
        /// maps. Next comes the per-well loop, which adds curve data and optimized or unoptimized
        /// entries, then the global constraints, the couplings, the options and the diagnostics.
        /// Last, the request is serialized both as JSON and as Avro, and both forms are written
        /// when writeFiles is true.
        /// </summary>
        public WellOptimizerRequestMessage GenerateRequestMessage(WellOptimizerOperation operation, string workingDir, Dictionary<int, string> wellNames, Dictionary<int, WellHead> wells, out OperationInput operationInput, bool writeFiles, IStatus status)
        {
            Stopwatch sw = Stopwatch.StartNew();
            
            operation.CategoriesHelper.Reset();
            // Groups the uids of optimized wells by control variable type. For example, gas-lift
            // wells with uids 3 and 7 give GasLiftRate → [3, 7]. AddGlobalConstraints uses these
            // groups as constraint scopes.
            var groupUidMap = new Dictionary<ControlVariableType, List<int>>();
            var req = operation.GenerateRequestMessage();
            // Must run before WellProfileLines is read below, because generating the file replaces
            // that map and the well uids come from it.
            operationInput = GenerateOperationInput(operation, workingDir, operation.BoundaryConditions);
            if (writeFiles)
            {
                SaveOperationFile(operation, operationInput, workingDir);
            }

            // Keyword entries whose durable ids belong to the flowline table feed the flowline
            // constraints. The same helper is called again with false for the sink table.
            var fdict = GetGeneratedFluidDictionary(operationInput, typeof(Flowline));
            var linecons = WellOptimizerLocalConstraintHelper.AddLocalConstraintsFlowlineSink(operation, fdict, true);
            foreach (LocalConstraint lc in linecons)
            {
                req.flowline_constraints.Add(lc);
            }

            var fdict2 = GetGeneratedFluidDictionary(operationInput, typeof(Sink));
            linecons = WellOptimizerLocalConstraintHelper.AddLocalConstraintsFlowlineSink(operation, fdict2, false);
            foreach (LocalConstraint lc in linecons)
            {
                req.sink_constraints.Add(lc);
            }

            // Item1 of each profile line becomes the key of both maps. Dictionary.Add throws
            // ArgumentException if two wells share a uid or if the caller passes maps that already
            // hold one.
            foreach (var wellProfileLine in WellProfileLines)
            {
                wellNames.Add(wellProfileLine.Value.Item1, wellProfileLine.Key.Name);
                wells.Add(wellProfileLine.Value.Item1, wellProfileLine.Key);
            }

            var wellIds = new List<int>(wellNames.Keys);
            var constraints = new List<LocalConstraintItem>();
            // Good well-head boundary nodes whose boundary condition changed after the last PWI
            // save. In AsNeeded mode, KeepOptimized uses them to force curve regeneration.
            // ToDictionary throws if the same well head appears in two boundary conditions.
            var rectSinks =
                (
                    from bc in operation.BoundaryConditions
                    where bc.BoundaryNode.IsGood && bc.BoundaryNode is WellHead && bc.LastChanged > operation.LastPwiSaved
                    select bc.BoundaryNode as WellHead
                ).ToDictionary(w => w);

            // The keyword helper is disposed once every well's .pst content has been produced.
            using (var keywordHelper = new WellOptimizerKeywordHelper())
            {
                foreach (var wellId in wellIds)
                {
                    var well = wells[wellId];

                    LocalConstraintItem localConstraint;
                    // Decides whether the well is optimized and hands back its local constraint,
                    // which can be null.
                    bool wellToBeOptimized = well.IsOptimizerWell(operation, out localConstraint);
                    // A well turned off for the optimizer is skipped completely. It gets no .pst
                    // content, no curve data and no optimized or unoptimized entry, and it is left
                    // out of the couplings.
                    if (!well.IsTurnedOffForOptimizer(operation, localConstraint))
                    {
                        if (localConstraint != null)
                        {
                            constraints.Add(localConstraint);
                        }

                        string defaultWellCurvePstContent = keywordHelper.GetKeywordsForWell(well, wellToBeOptimized, operation, status, workingDir);
                        // The .pst content is stored by the well's durable id, so a later run can
                        // find the default curve keywords without regenerating them.
                        operationInput.WellCurvesPstContentMap[well.DurableId] = defaultWellCurvePstContent;

                        if (writeFiles)
                        {
                            SaveWellCurveFile(defaultWellCurvePstContent, well.Name + ".pst", workingDir);
                        }

                        // Every well that is not turned off gets one well curve entry, whether it
                        // is optimized or not.
                        RegenerateCurves(operation, localConstraint, workingDir, wellNames, req, wellId, well, wellToBeOptimized, defaultWellCurvePstContent, rectSinks);

                        if (!wellToBeOptimized)
                        {
                            // An unoptimized well takes its shut-in permission straight from its
                            // local constraint.
                            var unoptimizedWellData = new UnOptimizedWellData()
                            {
                                well_uid = wellId,
                                status_control = localConstraint.WellMayShutIn
                            };
                            req.unoptimized_wells.Add(unoptimizedWellData);
                        }
                        else
                        {
                            // The control type both labels the well's entry and chooses the group
                            // that the global constraints scope over.
                            var controlType = OptimizerResultsGenerator.GetControlVariableType(well, operation);
                            if (!groupUidMap.ContainsKey(controlType))
                            {
                                groupUidMap[controlType] = new List<int>();
                            }
                            groupUidMap[controlType].Add(wellId);

                            // Item1, Item2 and Item3 become the minimum, maximum and first guess.
                            // All three are NaN when no local constraint matches the well.
                            var pair = GetConstraint(well, operation);
                            var wellMayShutIn = false;
                            if (localConstraint != null)
                            {
                                wellMayShutIn = localConstraint.WellMayShutIn;
                            }
                            var optimizedWellData = new OptimizedWellData()
                            {
                                well_uid = wellId,
                                control_type = controlType,
                                control_min = pair.Item1,
                                control_max = pair.Item2,
                                control_guess = pair.Item3,
                                local_constraints = new List<LocalConstraint>(),
                                active_guess = true,
                                status_control = wellMayShutIn
                            };

                            // Gas-lift-valve wells are flagged here, and AddWellCouplings never
                            // pairs them.
                            if (well.UseGasliftValve)
                            {
                                optimizedWellData.additional_well_data = new EquipmentSpecificWellData() {is_gas_lift_valve_system = true};
                            }                            

                            // Fills the per-well local_constraints list that was created empty
                            // above.
                            WellOptimizerLocalConstraintHelper.AddLocalConstraints(operation, optimizedWellData, well, wellId);
                            req.optimized_wells.Add(optimizedWellData);
                        }
                    }
                }
            }


            // Global constraints are added only after every well is grouped, because their scopes
            // come from groupUidMap. Couplings are built from the constraints collected in the
            // loop.
            AddGlobalConstraints(operation, req, groupUidMap);
            AddWellCouplings(req, wells, constraints);

            WellOptimizerOptionsHelper.AddOptions(req, operation);
            OptimizerDiagnosticsFileHelper.AddDiagnostics(req);
            // The JSON form is indented, writes enums by name and leaves out the Avro Schema
            // property. The X64 form is the Avro binary encoding in Base64.
            operationInput.RequestMessage = SerializeRequestMessage(req);
            operationInput.RequestMessageX64 = SerializeRequestMessageX64(req);

            //Save the json text
            if (writeFiles)
            {
                // The Base64 text is decoded back to raw bytes, so the .x64.request.json file
                // holds Avro binary despite its extension.
                WriteRequestMessageBase64String(operation, workingDir, operationInput.RequestMessageX64);
                WriteRequestMessageString(operation, workingDir, operationInput.RequestMessage);
            }

            sw.Stop();
            // Logs whether files were written and the elapsed milliseconds, both to the trace
            // output and to NuLogger.
            var str = string.Format(@"GenerateRequestMessageAndDefaultPwiFiles: savefiles: {0} - elapsed(ms): {1}", writeFiles, sw.ElapsedMilliseconds);
            Trace.WriteLine(str);
            NuLogger.Info(str);
            return req;
        }

        // Protected Methods

        protected OperationStatus Validate(WellOptimizerOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // Reports success, with code 0 and an empty message, for every operation.
            return new OperationStatus(true, 0, string.Empty, null, operation, default(Guid));
        }

        protected string GenerateOperationFile(WellOptimizerOperation operation,
            string currentWorkingDirectory, OperationInput operationInput,
            IEnumerable<IBoundaryPairExtension> boundaries)
        {
            //Prime first, if needed
            var taskPrimeFluids= Task.Factory.StartNew(() =>
            {
                ModelPriming.PrimeFluids(operation.Model);
            });

            var taskPrimeEquipment = Task.Factory.StartNew(() =>
            {
                ModelPriming.PrimeEquipment(operation.Model);
            });

            var builder = new StringBuilder();

            //Begin Header
            builder.Append(GenerateOperationFileBeginHeader(operation));

            builder.AppendLine("<RUNSPEC>");

            // FIX_OIL_RATES is written only when the option is set and true. An unset or false
            // option writes nothing.
            var fixRates = operation.Model.GetBoolOption(ModelOptions.GasInjectionRateFix);
            if (fixRates.HasValue)
            {
                if (fixRates.Value)
                    builder.AppendLine(@"FIX_OIL_RATES");
            }

            builder.AppendLine((new OptionWriter(operation)).GetOptionLine());
            var geoType = (int) operation.Model.GetDefaultOption(ModelOptions.GeothermalOption);
            KeywordWriterHelper.WriteGeothermalOption(builder, geoType);
            builder.AppendLine(KeywordWriterHelper.GetUnitSystemLine(ModelUnitConverterFactory.CurrentUnitSystem));
            // Any fluid mode other than fluidBlackOil is written as COMPOSITIONAL.
            builder.AppendLine(operation.Model.FluidType == FluidMode.fluidBlackOil ? "BLACK_OIL" : "COMPOSITIONAL");
            builder.AppendLine("<SOLUTION>");
            var netTolerance = operation.Model.NetTolerance;
            var netMaxIters = operation.Model.NetMaxIterations;
            // Invariant culture keeps a dot as the decimal separator and plain digits in the
            // iteration count, whatever the machine's locale.
            var netTolStr = string.Format(CultureInfo.InvariantCulture, "NETWORK_TOLERANCE {0}, {1}",
            EngineHelper.Format("Dou&#65533;bleTole&#65533;ranceUnit", netTolerance), netMaxIters.ToString(CultureInfo.InvariantCulture));
            builder.AppendLine(netTolStr);
            var solver = operation.Model.NetSolver;
            // The Advanced solver writes NETWORK_STANDARD_SOLVER and no WELL_CURVES line. Every
            // other solver writes SOLVER followed by the WELL_CURVES keyword from the table.
            var solverStr = solver == NetSolver.Advanced ? "NETWORK_STANDARD_SOLVER" : "SOLVER";
            builder.AppendLine(solverStr);
            if (solver != NetSolver.Advanced)
            {
                builder.AppendFormat("WELL_CURVES {0}", this._wellCurveDictionary[operation.Model.UseWellCurves]);
                builder.AppendLine();
            }
            builder.AppendLine();

            var networkSimWriter = new NetworkSimWriter(operation, currentWorkingDirectory, false);
            try
            {
                // If fluid priming threw, Wait raises AggregateException and the method returns an
                // empty string. Body is not set, WellProfileLines keeps its earlier value, and the
                // equipment priming task is not awaited.
                taskPrimeFluids.Wait();
            }
            catch
            {
                return "";
            }

            // An exception from equipment priming is not caught here and reaches the caller.
            taskPrimeEquipment.Wait();
            // The network output writer fills this set through ref. It is then handed to
            // NetworkSimWriter, so the output writer has to run first.
            HashSet<Fluid> refFluid = new HashSet<Fluid>();
            var networkOutput = new NetworkOutputWriter(operation, OutputVariables, boundaries, false);
            networkOutput.GenerateNetworkSimulationInputLines(out string outputString, out string globalDebugString, ref refFluid, out string endHeader);
            // The tuples in this map supply the well uids used by GenerateRequestMessage.
            WellProfileLines = networkOutput.WellProfileLines;
            foreach (var keyInfo in networkOutput.KeywordInfoMap)
            {
                // Add throws on a duplicate key. GenerateOperationInput always passes a fresh
                // input, so the map starts empty.
                operationInput.KeywordInfoMap.Add(keyInfo.Key, keyInfo.Value);
            }

            builder.Append(networkSimWriter.GenerateInputLines(operation.Model, refFluid));
            foreach (var file in networkSimWriter.RefrencedFiles)
            {
                operationInput.RefrencedFiles.Add(file);
            }

            // The body is laid out in this order: network simulation lines, output lines, global
            // debug lines, the end header and finally the writer's own closing text.
            builder.AppendLine(outputString).AppendLine(globalDebugString);

            builder.Append(GenerateOperationFileEndHeader(operation));
            builder.Append(endHeader);
            operationInput.Body = builder.ToString();
            return operationInput.Body;
        }

        /// <summary>
        /// The first line carries the build version and the local date and time, so two generations
        /// of the same operation never produce identical text. After it come the optional top
        /// keywords, a marker line, DESCRIPTION, the operation name and the unit lines.
        /// </summary>
        protected virtual string GenerateOperationFileBeginHeader(Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var builder = new StringBuilder();

            builder.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Well Optimizer build {0} - run on {1} at {2}",
                Simulation.Helper.VersionInfo, DateTime.Now.ToLongDateString(),
                DateTime.Now.ToLongTimeString()));
            var extraHeader = operation.Model.NetTopKeywords;
            if (!string.IsNullOrWhiteSpace(extraHeader))
            {
                // Ensures the user's top keywords end with the comment character. The marker text
                // appended next on the same line then follows that character.
                if (!extraHeader.EndsWith(KeywordWriterHelper.CommentCharacter))
                {
                    extraHeader = string.Format("{0} {1}", extraHeader, KeywordWriterHelper.CommentCharacter);
                }

                builder.Append(extraHeader);
            }

            builder.Append(@" Rnuni4tlc30b_az91_WellOptimizerOperation_for_model_");
            builder.Append(operation.Model.Name);
            builder.AppendLine(@" written by CurveGen");

            builder.AppendLine(string.Format(@"<DESCRIPTION> {0}", operation.Model.Name));

            //More info
            builder.AppendLine(string.Format(@"*OPERATION *NAME {0}", string.IsNullOrWhiteSpace(operation.Name) ? operation.GetType().Name : operation.Name));
            UnitsWriter.Append(operation.Model, builder, 1);

            return builder.ToString();
        }

        /// <summary>
        /// Writes OUTPUT_PARAMETERS with node variables under *NODES and object variables under
        /// *COMPONENT. Variables of any other type are not written. The optional bottom keywords
        /// follow, closed with the comment character, and then the TESTING section.
        /// </summary>
        protected virtual string GenerateOperationFileEndHeader(Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var builder = new StringBuilder();

            builder.AppendLine().AppendLine(@"<OUTPUT_PARAMETERS>");
            var outputVarsNodes = OutputVariables.Where(x => x.VariableType == OutputVariableType.Node);
            WriteOutputVariables(@"*NODES", builder, outputVarsNodes);
            var outputVarsComponents = OutputVariables.Where(x => x.VariableType == OutputVariableType.Object);
            WriteOutputVariables(@"*COMPONENT", builder, outputVarsComponents);

            var footer = operation.Model.NetBottomKeywords;
            if (!string.IsNullOrWhiteSpace(footer))
            {
                if (!footer.EndsWith(KeywordWriterHelper.CommentCharacter))
                {
                    footer = string.Format("{0} {1}", footer, KeywordWriterHelper.CommentCharacter);
                }

                builder.Append(footer);
            }

            builder.AppendLine().AppendLine(@"<TESTING>").AppendLine();            
            return builder.ToString();
        }

        /// <summary>
        /// Acts as a guarded swap. While a different run is active, a non-empty id that does not
        /// match leaves everything unchanged and returns null. For example, with run A active, Stop
        /// called with B's id returns null and A keeps running. An empty id matches any run.
        /// </summary>
        protected OptimizerRunInfo ReplaceActiveService(Guid requiredActiveServiceOpId, OptimizerRunInfo newActiveService)
        {
            if (_optimizerRun != null && requiredActiveServiceOpId != Guid.Empty && _optimizerRun.OpId != requiredActiveServiceOpId)
            {
                return null;
            }
            return ReplaceActiveService(newActiveService);
        }

        /// <summary>
        /// Swaps the field atomically, so two threads can never dispose the same run. The previous
        /// run is unsubscribed, disposed and returned, and null means nothing was registered. Stop
        /// relies on that null to decide whether to raise events.
        /// </summary>
        protected OptimizerRunInfo ReplaceActiveService(OptimizerRunInfo newActiveService)
        {
            var oldservice = Interlocked.Exchange(ref _optimizerRun, newActiveService);
            if (oldservice == null)
                return null;
            oldservice.Unsubscribe();
            oldservice.Dispose();
            return oldservice;
        }

        protected void OnEngineMessageReceived(OperationMessagesEventArgs e)
        {
            if (OperationMessageReceived == null) return;
            // Handlers run synchronously on the calling thread, which for run results is a task
            // continuation thread.
            Notify(OperationMessageReceived, e);
        }

        protected void OnEngineLogReceived(OperationLogDataEventArgs e)
        {
            Notify(EngineLogReceived, e);
        }

        protected void OnOperationFinished(OperationStatusEventArgs e)
        {
            // OperationFinished is raised only while the workspace is valid. The metrics entry is
            // closed in either case.
            if (WorkspaceDataRoot.IsWorkspaceValid)
            Notify(OperationFinished, e);

            OperationServiceAppMetrics.LogOperationFinished(_operationMetricsTask, null);
        }

        // Private Methods

        private string GenerateOptimizerOperationFileFullPath(IOperation operation, string workingDir, out string errorMessage)
        {
            // A name that is still blank falls back to a new GUID, with "_network.pst" for network
            // simulation operations and ".well-optimizer" otherwise.
            var fileName = GetOperationFileName(operation);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = string.Format(@"{0}{1}", Guid.NewGuid().ToString(), operation is NetworkSimOperation ? @"_network.pst" : @".well-optimizer");
            }

            // Replaces each character that is invalid in file names with an underscore. For
            // example, model "Field:North" with operation "Op1" becomes
            // "Field_North_Op1.well-optimizer".
            fileName = Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c, '_'));
            // Creates the working directory when it is missing. A null location also means the
            // error message was set, and no path is returned.
            var location = GetOperationFileLocation(workingDir, out errorMessage);
            if (string.IsNullOrWhiteSpace(location))
            {
                return null;
            }

            var fullpath = Path.Combine(location, fileName);
            return fullpath;
        }

        /// <summary>
        /// Writes nothing for an empty sequence. Otherwise it appends codes after a "*OUTPUT
        /// keyword " prefix and starts a new prefixed line once adding the next code would pass 255
        /// characters. For example, with *NODES the prefix is 15 characters, and a line at 250
        /// characters followed by a 10-character code is flushed first, since 260 &gt; 255.
        /// </summary>
        private static void WriteOutputVariables(string keyword, StringBuilder builder, IEnumerable<IOutputVariable> outputVariables)
        {
            if (!outputVariables.Any()) return;

            var line = new StringBuilder();
            line.Append(@"*OUTPUT " + keyword + @" ");
            foreach (var outputVariable in outputVariables)
            {
                if (line.Length + outputVariable.Code.Length > 255)
                {
                    builder.AppendLine(line.ToString());
                    line.Clear();
                    line.Append(@"*OUTPUT " + keyword + @" ");
                }

                line.Append(outputVariable.Code);
            }

            builder.AppendLine(line.ToString());
        }

        private void Notify<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            // A null handler means nobody subscribed, so nothing is raised.
            if (handler != null)
                handler(this, e);
        }

        private void OnOperationProgress(OperationProgressEventArgs e)
        {
            if (OperationProgress == null) return;
            Notify(OperationProgress, e);
        }

        /// <summary>
        /// Picks bounds and a first guess from the first local constraint whose boundary node has
        /// this well's durable id. The equipment checks run in order: gas lift, ESP, PCP, choke.
        /// Gas lift uses engine-unit rates with guess 1.5, ESP uses the stored frequencies with
        /// guess 60, and chokes use converted bean sizes with guess 1. A constraint of none of
        /// these types gives (0, 3, 1.5), and no constraint at all gives NaN for all three.
        /// </summary>
        private Tuple<double, double, double> GetConstraint(WellHead well, WellOptimizerOperation operation)
        {
            var localConstraint = (from c in operation.LocalConstraints where c.BoundaryNode.DurableId == well.DurableId select c).FirstOrDefault();
            if (localConstraint == null)
                return new Tuple<double, double, double>(double.NaN, double.NaN, double.NaN);

            if (localConstraint.IsGaslift)
            {
                var minGl = OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.RateStandardDesc, operation.MinGasliftPerWell);
                var maxGl = OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.RateStandardDesc, operation.MaxGasliftPerWell);

                return new Tuple<double, double, double>(minGl, maxGl, 1.5);
            }

            if (localConstraint.IsEsp)
            {
                return new Tuple<double, double, double>(operation.MinFrequencyPerWell, operation.MaxFrequencyPerWell, 60);
            }

            if (localConstraint.IsPcp)
            {
                var minPcp = OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.SpeedDesc, operation.MinSpeedPerWell);
                var maxPcp = OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.SpeedDesc, operation.MaxSpeedPerWell);
                // The PCP guess is computed from the converted speeds, so it is in engine units
                // like its bounds.
                double middlePcp = (maxPcp - minPcp) / 2;
                return new Tuple<double, double, double>(minPcp, maxPcp, middlePcp);
            }

            if (localConstraint.IsChoke)
            {
                var minBs = OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.ChokeBeandiameterDesc, operation.MinBeanSizePerWell);
                var maxBs = OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.ChokeBeandiameterDesc, operation.MaxBeanSizePerWell);
                return new Tuple<double, double, double>(minBs, maxBs, 1);
            }
            return new Tuple<double, double, double>(0, 3, 1.5);
        }

        /// <summary>
        /// Adds one WellCurveData entry for the well. Optimized wells get a ".pwi"-based name and a
        /// transformed name, and unoptimized wells get a ".prw"-based name and a stabilized name.
        /// Archive paths are filled only when KeepOptimized says the existing curves stay, and they
        /// are left empty otherwise.
        /// </summary>
        private void RegenerateCurves(WellOptimizerOperation operation, LocalConstraintItem localConstraint, string workingDir, Dictionary<int, string> wellNames, WellOptimizerRequestMessage req, int wellId, WellHead well, bool wellToBeOptimized, string defaultWellCurvePstContent, Dictionary<WellHead, WellHead> rectSinks)
        {
            // The extension text includes its leading asterisk, so well "W1" gets names such as
            // "W1*.pwi" and "W1_transformed*.pwi".
            var szExt = wellToBeOptimized ? "*.pwi" : "*.prw";
            var debugNumbers = "";
            var wellCurveFileName = wellNames[wellId] + szExt;

            var transformedWellCurveFileName = wellToBeOptimized ? 
                wellNames[wellId] + "_transformed" + szExt
                : string.Empty;

            var stabilizedWellCurveFileName = wellToBeOptimized ? 
                string.Empty :
                wellNames[wellId] + "_stabilized" + szExt;

            var pwiArchiveUrl = "";
            var transformedpwiArchiveUrl = "";
            var stabilizedArchiveUrl = "";
            bool keepOptimized = KeepOptimized(operation, localConstraint, well, rectSinks);
            if (keepOptimized)
            {
                // Each archived file type is looked up on its own. A type with no file keeps an
                // empty path.
                var cfa = new CurveFileArchive(operation);
                if (cfa.HasPwiFile(well, CurveFileArchive.PwiTypeEnum.Pwi,szExt))
                {
                    pwiArchiveUrl = cfa.GetPwiFilePath(well, CurveFileArchive.PwiTypeEnum.Pwi, szExt);
                }

                if (cfa.HasPwiFile(well, CurveFileArchive.PwiTypeEnum.Transformed, szExt))
                {
                    transformedpwiArchiveUrl = cfa.GetPwiFilePath(well, CurveFileArchive.PwiTypeEnum.Transformed, szExt);
                }

                if (cfa.HasPwiFile(well, CurveFileArchive.PwiTypeEnum.Stabilized, szExt))
                {
                    stabilizedArchiveUrl = cfa.GetPwiFilePath(well, CurveFileArchive.PwiTypeEnum.Stabilized, szExt);
                }
            }

            var wellCurveData = new WellCurveData()
            {
                debug_numbers = debugNumbers,
                well_uid = wellId,
                well_curve_file_name = wellCurveFileName,
                transformed_curve_file_name = transformedWellCurveFileName,
                stabilized_curve_file_name = stabilizedWellCurveFileName,
                well_curve_pst_content = defaultWellCurvePstContent,
                well_curve_url = pwiArchiveUrl,
                transformed_curve_url =  transformedpwiArchiveUrl,
                stabilized_curve_url =  stabilizedArchiveUrl
            };
            req.well_curve_data.Add(wellCurveData);
        }

        /// <summary>
        /// Decides whether archived curves are reused instead of regenerated. Always regenerates
        /// every well. SelectedWells keeps a well unless its local constraint asks for
        /// regeneration, so it needs a non-null constraint. AsNeeded keeps every well except those
        /// whose boundary changed since the last PWI save. Any other mode throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static bool KeepOptimized(WellOptimizerOperation operation, LocalConstraintItem localConstraint, WellHead well, Dictionary<WellHead, WellHead> rectSinks)
        {
            var rv = false;
            switch (operation.GenerateCurvesType)
            {
                case OptimizerGenerateCurvesTypes.Always:
                    rv = false;
                    break;
                case OptimizerGenerateCurvesTypes.SelectedWells:
                    rv = !localConstraint.RegenerateCurves;
                    break;
                case OptimizerGenerateCurvesTypes.AsNeeded:
                    rv = true;
                    if (rectSinks.Keys.Any(w => w.DurableId == well.DurableId))
                    {
                        rv = false;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return rv;
        }

        /// <summary>
        /// Adds a gas-lift-rate constraint scoped to the gas-lift wells. It does so only when at
        /// least one optimized well uses gas lift and a global injection rate is set. Fixed
        /// injection gives an equality and maximum injection gives an upper bound. Any other
        /// injection type keeps equality.
        /// </summary>
        private static void AddGlobalConstraints_InjectionRates(WellOptimizerOperation operation, WellOptimizerRequestMessage requestMessage, Dictionary<ControlVariableType, List<int>> groupUidMap)
        {
            if (!groupUidMap.ContainsKey(ControlVariableType.GasLiftRate)) return;

            if (DataHelper.IsNaN(operation.GlobalInjectionRate)) return;

            var relation = ConstraintRelation.Equality;
            switch (operation.InjectionType)
            {
                case OptimizerInjectionGasrateTypes.FixedInjectionGasrate:
                    relation = ConstraintRelation.Equality;
                    break;
                case OptimizerInjectionGasrateTypes.MaximumInjectionGasrate:
                    relation = ConstraintRelation.Max;
                    break;
            }

            // The rate goes through the engine formatter to get engine units and precision, and
            // the formatted text is parsed back into a double.
            var stringInjectionRate = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineHelper.Format("DoubleTolerance", ModelUnits.RateStandardDesc, operation.GlobalInjectionRate, false);
            var injectionRate = double.Parse(stringInjectionRate);
            requestMessage.global_constraints.Add
                (
                    new GlobalConstraint()
                    {
                        variable = ConstraintVariableType.GasLiftRateConstraint,
                        relation = relation,
                        value = injectionRate,
                        scope = groupUidMap[ControlVariableType.GasLiftRate]
                    }
                );
        }

        /// <summary>
        /// Sets the single production target of the request, replacing any earlier one, when a rate
        /// is given. A fixed gas rate is converted with gas rate units, and other rate types use
        /// standard-condition flow rate units. A rate type outside the three listed leaves the
        /// target phase as TargetNone.
        /// </summary>
        private static void AddGlobalConstraints_LiquidProductionRates(WellOptimizerOperation operation, WellOptimizerRequestMessage requestMessage, Dictionary<ControlVariableType, List<int>> groupUidMap)
        {
            if (DataHelper.IsNaN(operation.LiquidRate)) return;

            var rate = operation.RateType == OptimizerRateTypes.FixedGasrate
                           ? ModelUnits.RateStandardDesc
                           : ModelUnits.FlowratesExpressedAtStandardConditions;

            var stringInjectionRate = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineHelper.Format("DoubleTolerance", rate, operation.LiquidRate, false);
            var flowrate = double.Parse(stringInjectionRate);

            var target_phase = TargetPhase.TargetNone;
            switch (operation.RateType)
            {
                case OptimizerRateTypes.FixedGasrate:
                    target_phase = TargetPhase.TargetProducedGas;
                    break;
                case OptimizerRateTypes.FixedLiquidrate:
                    target_phase = TargetPhase.TargetLiquid;
                    break;
                case OptimizerRateTypes.FixedOilrate:
                    target_phase = TargetPhase.TargetOil;
                    break;
            };

            requestMessage.target_production = new TargetProduction()
            {
                target_phase = target_phase,
                target_rate = flowrate,
            };      
        }

        /// <summary>
        /// Adds a total power constraint when a global power is set and at least one optimized well
        /// uses ESP or PCP speed control. Its scope lists the ESP wells first, then the PCP wells.
        /// Fixed power gives an equality, maximum power gives an upper bound, and any other power
        /// type keeps equality.
        /// </summary>
        private static void AddGlobalConstraints_MaxWellLinePower(WellOptimizerOperation operation, WellOptimizerRequestMessage requestMessage, Dictionary<ControlVariableType, List<int>> groupUidMap)
        {
            var haveEsp = groupUidMap.ContainsKey(ControlVariableType.ESPSpeed) || groupUidMap.ContainsKey(ControlVariableType.PCPSpeed);
            if (!haveEsp) return;

            if (DataHelper.IsNaN(operation.GlobalPower)) return;


            var relation = ConstraintRelation.Equality;
            switch (operation.PowerType)
            {
                case OptimizerPowerTypes.FixedPower:
                    relation = ConstraintRelation.Equality;
                    break;
                case OptimizerPowerTypes.MaximumPower:
                    relation = ConstraintRelation.Max;
                    break;
            };

            var stringInjectionRate = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineHelper.Format("DoubleTolerance", ModelUnits.PowerDesc, operation.GlobalPower, false);
            var power = double.Parse(stringInjectionRate);

            var gs = new List<int>();
            if (groupUidMap.ContainsKey(ControlVariableType.ESPSpeed))
                gs.AddRange(groupUidMap[ControlVariableType.ESPSpeed]);
            if (groupUidMap.ContainsKey(ControlVariableType.PCPSpeed))
                gs.AddRange(groupUidMap[ControlVariableType.PCPSpeed]);
            requestMessage.global_constraints.Add
                (
                    new GlobalConstraint()
                    {
                        variable = ConstraintVariableType.TotalPowerConstraint,
                        relation = relation,
                        value = power,
                        scope = gs
                    }
                );
        }

        /// <summary>
        /// Adds the three type-specific constraints first. The total constraints that follow are
        /// scoped to every optimized well uid, deduplicated through the HashSet. Unoptimized wells
        /// never appear in these scopes. Each total is added only when its converted value is not
        /// NaN, so an unset limit adds nothing.
        /// </summary>
        private static void AddGlobalConstraints(WellOptimizerOperation operation, WellOptimizerRequestMessage req, Dictionary<ControlVariableType, List<int>> groupUidMap)
        {
            AddGlobalConstraints_InjectionRates(operation, req, groupUidMap);
            AddGlobalConstraints_MaxWellLinePower(operation, req, groupUidMap);
            AddGlobalConstraints_LiquidProductionRates(operation, req, groupUidMap);
#region TotalEvaluations
            var allvs = new HashSet<int>();
            foreach (var kp in groupUidMap)
            {
                foreach (var v in kp.Value)
                {
                    allvs.Add(v);
                }
            }

            // One list instance serves as the scope of every total constraint added below.
            var vs = allvs.ToList() ;
            // The total gas rate gets both a lower and an upper bound, and each one is skipped
            // independently when unset.
            AddGlobalConstraint(ConstraintVariableType.TotalGasRateConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.RateStandardDesc, operation.MinimumTotalGasRate), vs, ConstraintRelation.Min);
            AddGlobalConstraint(ConstraintVariableType.TotalGasRateConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.RateStandardDesc, operation.MaximumTotalGasRate), vs, ConstraintRelation.Max);            
            AddGlobalConstraint(ConstraintVariableType.ProducedGasRateConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.RateStandardDesc, operation.MaximumProducedGasRate), vs, ConstraintRelation.Max);
            AddGlobalConstraint(ConstraintVariableType.WaterRateConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.FlowratesExpressedAtStandardConditions, operation.MaximumWaterRate), vs, ConstraintRelation.Max);
            AddGlobalConstraint(ConstraintVariableType.OilRateConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.FlowratesExpressedAtStandardConditions, operation.MaximumOilRate), vs, ConstraintRelation.Max);
            AddGlobalConstraint(ConstraintVariableType.LiquidRateConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(ModelUnits.FlowratesExpressedAtStandardConditions, operation.MaximumLiquidRate), vs, ConstraintRelation.Max);
            AddGlobalConstraint(ConstraintVariableType.TotalGORConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(@"GasOilRatio", operation.MaximumTotalGOR), vs, ConstraintRelation.Max);
            AddGlobalConstraint(ConstraintVariableType.CO2Constraint, req, OptimizerUnitConverter.ConvertValueToEngine(@"Percent", operation.MaximumCO2), vs, ConstraintRelation.Max);
            AddGlobalConstraint(ConstraintVariableType.H2SConstraint, req, OptimizerUnitConverter.ConvertValueToEngine(@"Percent", operation.MaximumH2S), vs, ConstraintRelation.Max);
#endregion
        }

        /// <summary>
        /// Skips NaN values, so callers can pass unset limits unconditionally. The scope list is
        /// stored by reference, not copied.
        /// </summary>
        private static void AddGlobalConstraint(ConstraintVariableType variableType, WellOptimizerRequestMessage req, double d, IList<int> scope, ConstraintRelation relation = ConstraintRelation.Max)
        {
            if (DataHelper.IsNaN(d)) return;
            req.global_constraints.Add
                (
                    new GlobalConstraint()
                    {
                        variable = variableType,
                        relation = relation,
                        value = d,
                        scope = scope
                    }
                );

        }

        /// <summary>
        /// Pairs wells into dual-well couplings. Only local constraints with a positive
        /// SiblingWellId whose boundary node is exactly WellHead count. A sibling is looked up by
        /// Id among the wells of those constraints only, so it needs a qualifying constraint of its
        /// own. Each well joins at most one pair, and wells that are not good or that use a
        /// gas-lift valve are never paired.
        /// </summary>
        private static void AddWellCouplings(WellOptimizerRequestMessage requestMessage, Dictionary<int, WellHead> wells, IEnumerable<LocalConstraintItem> constraints)
        {
            var contraintsWithId = constraints.Where(c => c.SiblingWellId > 0 && c.BoundaryNode.GetType() == typeof(WellHead)).ToList();
            var wellItems = contraintsWithId.Select(c => c.BoundaryNode).OfType<WellHead>().ToList();

            var pairedWells = new HashSet<int>();
            // Reverse map from well head to request uid. ToDictionary throws if the same WellHead
            // object is stored under two uids.
            var m_wellHeadToWellIdDictionary = wells.ToDictionary(kp => kp.Value, kp => kp.Key);
            foreach (var constraint in contraintsWithId)
            {
                var well = constraint.BoundaryNode as WellHead;
                if (well == null) continue;
                if (!IsValidPairedWell(well)) continue;

                var siblingWellItem = wellItems.FirstOrDefault(w => w.Id == constraint.SiblingWellId);
                if (siblingWellItem == null) continue;

                if (!IsValidPairedWell(siblingWellItem)) continue;

                ////Search for the id of sibbling well
                foreach (var kvp in wells)
                {
                    if (kvp.Value.DurableId != siblingWellItem.DurableId) continue;

                    pairedWells.Add(kvp.Value.Id);
                    pairedWells.Add(well.Id);
                    var label = well.Name + " and " + siblingWellItem.Name;
                    var wellCoupling = new WellCoupling()
                    {
                        uid_1 = m_wellHeadToWellIdDictionary[well],
                        uid_2 = kvp.Key,
                        label = label
                    };
                    requestMessage.dual_wells.Add(wellCoupling);
                    break;
                }
            }

            // Reads pairedWells as it grows, so a well already paired earlier in the loop is
            // rejected.
            bool IsValidPairedWell(WellHead wellHead)
            {
                if (wellHead == null) return false;
                if (!wellHead.IsGood) return false;
                if (wellHead.UseGasliftValve) return false;
                if (pairedWells.Contains(wellHead.Id)) return false;
                return true;
            }
        }

        private void SaveWellCurveFile(string defaultWellCurvePstContent, string fileName,
            string currentWorkingDirectory)
        {
            // The path is joined with a backslash rather than Path.Combine. The file is
            // overwritten, and Encoding.Default is the system ANSI code page on .NET Framework but
            // UTF-8 on .NET Core.
            var wellCurvePath = currentWorkingDirectory + @"\" + fileName;
            using (StreamWriter writer = new StreamWriter(wellCurvePath, false, Encoding.Default))
            {
                writer.Write(defaultWellCurvePstContent);
                writer.Flush();
            }
        }

        /// <summary>
        /// Indented JSON with enums written by name. SchemaContractResolver leaves out every
        /// property named Schema.
        /// </summary>
        private string SerializeRequestMessage(object obj)
        {
            var res = JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented,
                new JsonSerializerSettings() { 
                    ContractResolver = new SchemaContractResolver(),
                    Converters = new List<JsonConverter>()
                                        {
                                            new Newtonsoft.Json.Converters.StringEnumConverter()
                                        }
                });
            return res;
        }

        /// <summary>
        /// Encodes the request with its own Avro schema into memory and returns the bytes as Base64
        /// text, so the binary form can travel in a string field.
        /// </summary>
        private string SerializeRequestMessageX64(WellOptimizerRequestMessage requestMessage)
        {
            using (var ms = new MemoryStream())
            {
                var encoder = new Avro.IO.BinaryEncoder(ms);
                var writer = new Avro.Specific.SpecificDefaultWriter(requestMessage.Schema);

                writer.Write(requestMessage, encoder);

                var result = Convert.ToBase64String(ms.ToArray());
                return result;
            }
        }

        /// <summary>
        /// Writes the generated body to the operation file path, overwriting any existing file. It
        /// does nothing when no path could be obtained.
        /// </summary>
        private void SaveOperationFile(WellOptimizerOperation operation, OperationInput operationInput, string workingDir)
        {
            string errorMessage;
            string fullpath = GenerateOptimizerOperationFileFullPath(operation, workingDir, out errorMessage);
            if (string.IsNullOrEmpty(fullpath)) return;

            using (var writer = new StreamWriter(fullpath, false, Encoding.Default))
            {
                var body = operationInput.Body;
                writer.Write(body);
                writer.Flush();
            }
        }

        /// <summary>
        /// Derives the JSON path from the operation file path by swapping ".well-optimizer" for
        /// ".request.json". It adds the full namespace and the operation's extra keywords before
        /// writing.
        /// </summary>
        private void WriteRequestMessageString(WellOptimizerOperation operation, string workingDir, string requestMessageString)
        {
            string errorMessage;
                        
            var fullpath = GenerateOptimizerOperationFileFullPath(operation, workingDir, out errorMessage);
            if (string.IsNullOrEmpty(fullpath)) return;
            var xmlpath = fullpath.Replace(@".well-optimizer", @".request.json");

            if (string.IsNullOrEmpty(xmlpath)) return;

            var zz = WellOptimizerOperation.AddFullNameSpaceToRequest(requestMessageString, true);
            zz = operation.AddExtraKeywordsToRequestMessage(zz, fullpath);
            File.WriteAllText(xmlpath, zz);
        }

        /// <summary>
        /// Derives the binary path by swapping ".well-optimizer" for ".x64.request.json" and writes
        /// the decoded Avro bytes.
        /// </summary>
        private void WriteRequestMessageBase64String(WellOptimizerOperation operation, string workingDir, string requestMessageString)
        {
            string errorMessage;
            var fullpath = GenerateOptimizerOperationFileFullPath(operation, workingDir, out errorMessage);
            if (string.IsNullOrEmpty(fullpath)) return;
            var xmlpath = fullpath.Replace(@".well-optimizer", @".x64.request.json");

            if (string.IsNullOrEmpty(xmlpath)) return;
            File.WriteAllBytes(xmlpath, Convert.FromBase64String(requestMessageString));
        }

        #region RunASYNC

        /// <summary>
        /// Decides the run outcome from the response. A null response or a Fail status counts as
        /// Failed, unless an error message contains "too many iterations" in any letter case, which
        /// turns it into Unconverged and counts as a usable result. For example, a Fail response
        /// whose only error reads "Too many iterations in solver" is saved as Unconverged. A result
        /// record is created in every case, and the active run is cleared at the end of both
        /// branches.
        /// </summary>
        private void SaveAndProcessResults(IOperationExtension operation, WellOptimizerResponseMessage responseMessage, Task task, Guid _opId, OptimizerRunInfo serviceInfo)
        {
            // A failed task is only logged. Processing continues, and the null response then
            // drives the Failed branch.
            if (task.Status != TaskStatus.RanToCompletion)
                NuLogger.Error(@"SaveAndProcessResults: failed", task.Exception);

            bool resultok = true;
            var stat = OptimizerRunStatusTypes.Succeeded;
            if (responseMessage == null || responseMessage.status == WellOptimizerStatus.Fail)
            {
                resultok = false;
                stat = OptimizerRunStatusTypes.Failed;
                NuLogger.Error(@"SaveAndProcessResults: status was failed");
                if (responseMessage != null && responseMessage.messages.items.Count > 0)
                {
                    foreach (var v in responseMessage.messages.items)
                    {
                        if (v.severity == MessageType.ES_ERROR && v.message.ToLower().Contains("too many iterations") )
                        {
                            stat = OptimizerRunStatusTypes.Unconverged;
                            resultok = true;
                        }
                    }
                }
            }
            var taskExecution = OptimizerResultsGenerator.CreateNewResult(operation, @"Well Optimizer");

            // The status carries the input from the run info it was started with, so listeners get
            // the exact request context.
            var status = new OperationStatus(resultok, 0, string.Empty, taskExecution, operation, _opId, serviceInfo.OperationInput);

            // Messages reach the message center before OperationFinished is raised.
            SaveMessageCenter(operation.OperationID, responseMessage);
            if (stat == OptimizerRunStatusTypes.Failed)
            {
                OnOperationFinished(new OperationStatusEventArgs(status));
                ReplaceActiveService(_opId, null);
            }
            else
            {

                // Unconverged runs are marked statusConverged too, while SaveResults still
                // receives the Unconverged status.
                TaskExecution.ChangeTaskExecutionStatus(taskExecution, ResultStatus.statusConverged);
                // A failure while saving results is logged, and the run still completes and
                // reports finished.
                try
                {
                    OptimizerResultsGenerator.SaveResults(taskExecution, responseMessage, operation, _optimizerRun.UidMap, _optimizerRun.OperationInput, stat);
                }
                catch (Exception ex)
                {
                    NuLogger.Error(@"RequestMessage2Db failed: ", ex);
                }
                _optimizerRun.ProgressMessages.Save(taskExecution, responseMessage);
                OnEngineLogReceived(new OperationLogDataEventArgs(operation.OperationID, @"Completing Run..."));
                OnOperationFinished(new OperationStatusEventArgs(status));
                ReplaceActiveService(_opId, null);
            }
        }

        /// <summary>
        /// Returns false for a null response. Otherwise it writes the response messages to the
        /// message center and echoes each one to the engine log through the callback.
        /// </summary>
        private bool SaveMessageCenter(string operationID, WellOptimizerResponseMessage optimizerserviceOutputResponse)
        {
            //Update message center
            if (optimizerserviceOutputResponse == null)
            {
                return false;
            }
            var msgstored = OptimizerMessageWriter.WriteMessagesToMessageCenter(optimizerserviceOutputResponse.messages.items, "ok", message => { OnEngineLogReceived(new OperationLogDataEventArgs(operationID, message)); });
            return msgstored;
        }

        /// <summary>
        /// Runs on the thread pool. It regenerates the request without writing files, registers a
        /// new run info holding the well maps and the input, and disposes any previous run. It then
        /// blocks in GetResponse until the engine answers.
        /// </summary>
        private WellOptimizerResponseMessage DoOptimization(WellOptimizerOperation optimizerOperation, RunOperationParameters parameters)
        {
            var workingDir = parameters.EngineSettings.WorkingDirectory;
            var numprocs = parameters.EngineSettings.NumProcs;
            var gu = parameters.OperationId;
            Dictionary<int, string> wellNames = new Dictionary<int, string>();
            Dictionary<int, WellHead> wells = new Dictionary<int, WellHead>();

            OperationInput operationInput;
            var pw = new OptimizerPlotResultsAccumulator(OnEngineLogReceived, optimizerOperation);
            var requestMessage = GenerateRequestMessage(optimizerOperation, workingDir, wellNames, wells, out operationInput, false, new Status.TestingImplementation());
            var operationId = optimizerOperation.OperationID;
            OnEngineLogReceived(new OperationLogDataEventArgs(operationId, @"Starting Run..."));
            OnEngineLogReceived(new OperationLogDataEventArgs(operationId, ""));
            NuLogger.Info(@"Optimizer run started", LogCategories.Diagnostic);

            var runInfo = new OptimizerRunInfo(gu, optimizerOperation, numprocs, pw);
            runInfo.Wells = wells;
            runInfo.WellNames = wellNames;
            runInfo.EnginePathProviderService = parameters.EnginePathProviderService;
            runInfo.OperationInput = operationInput;
            // The run must be registered before GetResponse, because Stop and the result
            // continuation find it through _optimizerRun.
            ReplaceActiveService(runInfo);
            
            // From here on, CanStop follows the run info's ServiceStarted instead of _started, and
            // CanStart reports true.
            _started = false;

            return runInfo.GetResponse(requestMessage, operationInput.RefrencedFiles);
        }

        /// <summary>
        /// Maps keyword uids to durable ids for the keyword entries whose durable id instance
        /// contains the database table name of the given type. The match is a substring test, and a
        /// later entry with the same uid overwrites an earlier one.
        /// </summary>
        private Dictionary<int, DurableId> GetGeneratedFluidDictionary(OperationInput operationInput, Type dbtype)
        {
            Dictionary<int, DurableId> hmm = new Dictionary<int, DurableId>();
            string eqtype = dbtype.FullName;
            string eqtypename = DatabaseTableNameProvider.GetDatabaseName(eqtype);
            foreach (var v in operationInput.KeywordInfoMap.Values)
            {
                if (v.DurableId.Instance.Contains(eqtypename))
                {
                    hmm[v.Uid] = v.DurableId;
                }
            }
            return hmm;
        }

        #endregion RunASYNC
        
#endregion Methods
#region Delegates and Events

// Events

        public event EventHandler<OperationStatusEventArgs> OperationFinished;

        /// <summary>
        /// Declared for progress reports and raised only through OnOperationProgress.
        /// </summary>
        public event EventHandler<OperationProgressEventArgs> OperationProgress;

        /// <summary>
        /// Carries engine log lines. It is raised from background threads during runs, from stops
        /// and from message center updates.
        /// </summary>
        public event EventHandler<OperationLogDataEventArgs> EngineLogReceived;

        /// <summary>
        /// Raised only through OnEngineMessageReceived, and only when someone is subscribed.
        /// </summary>
        public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;

#endregion Delegates and Events 
#region PublicInterface

        public bool CanStop
        {
            // With no registered run, stopping is allowed unless a start is in progress. For
            // example, CanStop is false while RunAsync is still generating the request. Once a run
            // is registered, its ServiceStarted flag decides.
            get { return _optimizerRun == null ? !_started : _optimizerRun.ServiceStarted; }
        }

        public bool CanStart
        {
            // Depends only on _started, which is true between RunAsync and the registration of the
            // run info.
            get { return !_started; }
        }
#endregion PublicInterface

        /// <summary>
        /// Keeps the Avro schema out of the indented JSON request by dropping every member named
        /// Schema on every serialized type.
        /// </summary>
        public class SchemaContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(System.Reflection.MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);

                // The test uses the resolved JSON name, so a member renamed to Schema through an
                // attribute is dropped as well.
                if (property.PropertyName == "Schema")
                    property.ShouldSerialize = instance => { return false; };

                return property;
            }
        }
    }    
}
