/*
 * Builds an engine input file that calibrates a black-oil fluid against one measured bubble point
 * and a water cut, runs the simulation engine on it, and reports the parsed plot file through a
 * callback. GeneratePlotFile is the entry point: it resolves a temporary operation for the current
 * workspace model, derives the input and plot paths, writes the keywords and starts the engine.
 * Engine output lines are collected and forwarded as they arrive, and when the run finishes a
 * CalibrationPlotResult carrying those messages, the keywords and the parsed plot is passed to the
 * result callback. Dispose deletes the temporary operation and releases the engine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Result handed to the caller's callback, either from an early validation error or from the
    /// finished engine run.
    /// </summary>
    public class CalibrationPlotResult
    {
        private bool _success;
        private PlotParser _plotParser;
        private string _keywords = string.Empty;
        private readonly IEnumerable<string> _consoleMessages;

        public CalibrationPlotResult(IEnumerable<string> consoleMessages)
        {
            // The reference is stored as given, so a list passed in by the generator is the same
            // object the generator keeps adding to.
            _consoleMessages = consoleMessages;
        }
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public PlotParser PlotParser
        {
            get { return _plotParser; }
            set { _plotParser = value; }
        }

        public IEnumerable<string> ConsoleMessages
        {
            get { return _consoleMessages; }
        }

        public string Keywords
        {
            get { return _keywords; }
            set { _keywords = value; }
        }
    }

    public class ClibrationPlotGenerator : IDisposable
    {
        private SimulationEngine _engine;
        private StandardDomain.Operation _operation;
        private Action<CalibrationPlotResult> _resultAction;
        private Action<string> _consoleMessageAction;
        private const string PlotFileName = "CalibrationPlotFile";
        private string InputFilePath { get; set; }
        private string PlotFilePath { get; set; }
        public bool GeneratePlotFile(BlackOilFluid fluid, Action<CalibrationPlotResult> action, Action<string> consoleMessageAction)
        {
            // Assigned before Operation is read, because resolving the operation can call
            // RaiseCompletedError, which invokes this callback.
            _resultAction = action;
            if (this.Operation == null)
            {
                return false;
            }

            // The input and plot files share the PlotFileName base name inside the engine working
            // directory, and OnOperationFinished later looks for the plot at PlotFilePath.
            var runOperationParams = new RunOperationParameters(Operation, EngineSettingsHelper.GetEngineSettings(Operation, PlotFileName), new Guid());
            this.InputFilePath = Path.Combine(runOperationParams.EngineSettings.WorkingDirectory, PlotFileName + ".inp");
            this.PlotFilePath = Path.Combine(runOperationParams.EngineSettings.WorkingDirectory, PlotFileName + ".plt");
            // WriteEngineFile depends on InputFilePath set just above; on invalid calibration data
            // it reports the failure through the callback and returns an empty string.
            string inputFilePath = WriteEngineFile(fluid);
            // Set before the engine starts so OnEngineOutputMessageReceived can forward every
            // line.
            this._consoleMessageAction = consoleMessageAction;
            RunEngine(inputFilePath, runOperationParams);
            return true;
        }

        /// <summary>
        /// Writes the engine input file used to generate the calibration plot.
        /// </summary>
        /// <param name="fluid">The fluid to calibrate.</param>
        /// <returns>Input file path.</returns>
        public string WriteEngineFile(BlackOilFluid fluid)
        {
            // Keywords are assembled in a fixed order: solution and unit-system headers, the job
            // and model blocks, the fluid description, the calibration lines, then plot output and
            // the end markers.
            var txt = new StringBuilder();

            txt.AppendLine(KeyWords.Solution);
            txt.AppendLine(KeyWords.SystemVariables);
            txt.AppendLine(EngineWriterHelper.GetUnitSystemLine(ModelUnitConverterFactory.CurrentUnitSystem, false));
            txt.AppendLine(KeyWords.JobFile);
            txt.AppendLine(KeyWords.Model);
            txt.AppendLine("");
            // Returns an empty string when no operation can be resolved, in which case no fluid
            // block is written.
            var fluidLines = GetFluidInputLines(fluid);

            txt.Append(fluidLines);

            // Only single-point calibration is handled; any other calibration type, or none, ends
            // with a failure result and nothing is written to disk.
            var calibSinglPoint = fluid.CalibrationData as SinglePointCalibration;
            if (calibSinglPoint == null)
            {
                RaiseCompletedError("Calibration single point configrations are null");
                return string.Empty;
            }
            double measuredBubblePointPressure = calibSinglPoint.BubblepointSatGas.Pressure;
            double measuredBubblePointTemperature = calibSinglPoint.BubblepointSatGas.Temperature;
            double measuredBubblePointRatio = calibSinglPoint.BubblepointSatGas.Value; ;
            double wcValue = FluidRatioConverter.CalculateWC(fluid);

            // Any NaN among the bubble point pressure, temperature, ratio or the computed water
            // cut stops the write the same way as missing calibration data.
            if (DataHelper.IsNaN(measuredBubblePointPressure) || DataHelper.IsNaN(measuredBubblePointTemperature) || DataHelper.IsNaN(measuredBubblePointRatio)
                || DataHelper.IsNaN(wcValue))
            {
                RaiseCompletedError("Calibration single point configrations are null");
                return string.Empty;
            }

            string strBubblePoint = EngineHelper.Format("BUBPOINT RS = ", " FROM FLUIDCRITERIA", measuredBubblePointRatio, false, "");
            string strPRATIO = EngineHelper.Format("PRATIO TARGET =", "FROM FLUIDCRITERIA", measuredBubblePointPressure, false, "");
            string strTempBubblePoint = EngineHelper.Format("TEMPERATURE =", "FROM FLUIDCRITERIA", measuredBubblePointTemperature, false, "");
            string strWCTarget = EngineHelper.Format("WC TARGET = ", "", wcValue, false, "");

            // Each CALIBRATE line pairs two targets: the first combines the bubble point solution
            // ratio with the water cut, the second the bubble point temperature with the pressure
            // target.
            txt.AppendLine("CALIBRATE " + strBubblePoint + "," + strWCTarget);
            txt.AppendLine("CALIBRATE " + strTempBubblePoint + "," + strPRATIO);

            txt.AppendLine(KeyWords.PAMOptions);
            txt.AppendLine("PLOTFILE");
            txt.AppendLine(KeyWords.EndJob);
            txt.AppendLine(KeyWords.End);

            // Kept in a field so OnOperationFinished can return the exact keywords in the result.
            _keywords = txt.ToString();

            // The file is overwritten rather than appended, so each call replaces the previous
            // input.
            using (var file = new StreamWriter(InputFilePath, false, Encoding.Default))
            {
                file.Write(_keywords);
                file.Flush();
            }

            return InputFilePath;
        }
        /// <summary>
        /// Creates a new engine for each run and attaches both handlers before RunOperation so no
        /// output or completion event is missed.
        /// </summary>
        private void RunEngine(string inputFile, RunOperationParameters parameters)
        {
            var engineSettings = parameters.EngineSettings;
            var operationId = parameters.OperationId;

            _engine = new SimulationEngine(engineSettings, false, parameters.EnginePathProviderService);
            _engine.OperationFinished += OnOperationFinished;
            _engine.Operation = Operation;
            _engine.OperationInputFile = inputFile;
            _engine.EngineOutputMessageReceived += OnEngineOutputMessageReceived;
            _engine.RunOperation(ExecutionMode.SingleRun, operationId, Enumerable.Empty<ISensitivityVariableExtension>(), 1);
        }

        private void OnEngineOutputMessageReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data value is how redirected process output signals end of stream, so it
            // carries no message.
            if (e.Data == null)
            {
                return;
            }

            // These two engine messages are dropped; they reach neither the caller nor the
            // collected list.
            if (e.Data.Contains("OLGA licenses not found") || e.Data.Contains("WRF cloning failed"))
            {
                return;
            }

            this._consoleMessageAction(e.Data);
            _consoleMessages.Add(e.Data);
        }

        private List<string> _consoleMessages = new List<string>();
        private string _keywords = string.Empty;

        private void RaiseCompletedError(string message)
        {
            var result = new CalibrationPlotResult(new[] { message })
            {
                Success = false,
            };
            _resultAction(result);
        }
        /// <summary>
        /// Runs when the engine reports completion and builds the single result for a started run.
        /// </summary>
        private void OnOperationFinished(object sender, OperationFinishedEventArgs e)
        {
            List<string> messages = _consoleMessages;

            // On a failed run the collected engine output is discarded and replaced with one
            // generic failure message.
            if (!e.Success)
            {
                messages.Clear();
                messages.Add("Run calibration point generation file fails!!!");
            }
            // Success requires both a successful engine run and an existing plot file; for
            // example, a run that succeeds but writes no plot file still yields Success false and
            // no parser.
            var result = new CalibrationPlotResult(messages)
            {
                Success = (e.Success && File.Exists(this.PlotFilePath)),
                Keywords = _keywords
            };
            if (result.Success)
            {
                PlotParser plotParser = new PlotParser();
                // The plot file is parsed only in the success case, so PlotParser stays null on
                // any failure.
                using (Stream fileStream = new FileStream(this.PlotFilePath, FileMode.Open))
                {
                    plotParser.Parse(fileStream);
                }
                result.PlotParser = plotParser;
            }
            _resultAction(result);
        }
        public string GetFluidInputLines(BlackOilFluid fluid)
        {
            if (this.Operation == null)
                return string.Empty;
            var wellWriter = new FluidInputWriter(this.Operation, null, false);
            string resultStr = wellWriter.GenerateFullInputLines(fluid);
            return resultStr;
        }

        /// <summary>
        /// Lazily resolves the operation on first access and may report an error through the result
        /// callback, returning null when no model or context exists.
        /// </summary>
        public StandardDomain.Operation Operation
        {
            get
            {
                EnsureOperation();
                return _operation;
            }
        }

        private void EnsureOperation()
        {
            if (_operation != null)
                return;

            var currentModel = DataHelper.GetCurrentWorkspaceModel();
            if (currentModel == null || currentModel.DefaultNetwork == null)
            {
                RaiseCompletedError(LocalizedStrings.NoModelLoaded);
                return;
            }
            // Prefers the first well head that is not a template; only when none exists does it
            // fall back to sources.
            ModelItem context = currentModel.DefaultNetwork.Wells.FirstOrDefault((WellHead w) => !w.IsTemplate);
            if (context == null)
            {
                IEnumerable<Source> sources = currentModel.DefaultNetwork.Sources;
                if (sources == null)
                {
                    RaiseCompletedError(LocalizedStrings.NoSourceNodesInRun);
                    return;
                }
                // The fallback source must belong to a network and have at least one connection.
                context = sources.FirstOrDefault((Source s) => s != null && s.Network != null && s.GetConnections().Any());
            }
            if (context == null)
            {
                RaiseCompletedError(LocalizedStrings.NoSourceNodesInRun);
                return;
            }
            CreateOperation(currentModel, context);
        }

        /// <summary>
        /// Creates a well curves operation inside a committed transaction, with the flow rate
        /// condition pressure set to the model's atmospheric pressure.
        /// </summary>
        private void CreateOperation(Model model, ModelItem context)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {

                _operation = model.CreateWellCurvesOperation();
                _operation.Context = context;
                _operation.Name = "Calibration Plot";
                _operation.FlowRateConditionPressure = model.AtmosphericPressure;
                transaction.Commit();
            }
        }

        /// <summary>
        /// The operation is deleted first, then the engine is disposed and cleared so repeated
        /// calls do nothing further.
        /// </summary>
        public void Dispose()
        {
            DeleteOperation();
            if (_engine == null)
            {
                return;
            }
            _engine.Dispose();
            _engine = null;
        }

        private void DeleteOperation()
        {
            // Skips deletion when no operation was created or it is no longer valid.
            if (_operation == null || !_operation.IsGood)
            {
                return;
            }
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The operation is locked within the transaction before deletion, and the deletion
                // takes effect on commit.
                transaction.Lock(_operation);
                FacadeAccessor.Delete(_operation);
                transaction.Commit();
            }
        }
    }
}
