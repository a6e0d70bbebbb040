using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// The service of one kind of single-run operation (VFP tables, well curves, ...): the kind
    /// validates its operation and generates its engine input; this base writes the input file,
    /// runs it in an engine instance and passes the engine's events on.
    /// </summary>
    internal abstract class OperationHandler<T> : IOperationService, IOperationFileService
        where T : StandardDomain.Operation
    {
        private readonly ConcurrentDictionary<IOperation, OperationEngine> _runningEngines = new ConcurrentDictionary<IOperation, OperationEngine>();

        /// <summary>The output variables the engine is asked to report.</summary>
        protected IEnumerable<IOutputVariable> OutputVariables { get; set; } = Array.Empty<IOutputVariable>();

        /// <summary>Adds the variables that the engine is not asked for yet (same code and type) to the output variables.</summary>
        protected void AddOutputVariables(IEnumerable<IOutputVariable> variables)
        {
            var outputVariables = OutputVariables.ToList();
            outputVariables.AddRange(variables.Where(v => !outputVariables.Any(o => o.Code == v.Code && o.VariableType == v.VariableType)));
            OutputVariables = outputVariables;
        }

        /// <summary>Checks the operation's own parameters before any input is written.</summary>
        protected abstract OperationStatus Validate(T operation, IEnumerable<ISensitivityVariableExtension> sensitivities);

        /// <summary>Builds the engine input of the operation.</summary>
        protected abstract OperationInput GenerateOperationInput(T operation, string currentWorkingDirectory,
            IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries);

        public event EventHandler<OperationStatusEventArgs> OperationFinished;
        public event EventHandler<OperationProgressEventArgs> OperationProgress;
        public event EventHandler<OperationLogDataEventArgs> EngineLogReceived;
        public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;

        public OperationInput GenerateOperationInputString(IOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities,
            IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null)
        {
            var typedOperation = operation as T;
            if (typedOperation == null)
            {
                return null;
            }
            var validation = Validate(typedOperation, sensitivities);
            if (validation != null && !validation.IsValid)
            {
                return null;
            }
            return GenerateOperationInput(typedOperation, Path.GetTempPath(), sensitivities, boundaries);
        }

        public string GetOperationFileName(IOperation operation)
        {
            return operation is T && !string.IsNullOrWhiteSpace(operation.Name)
                ? operation.Name + ModelConstants.InputFileExtension
                : null;
        }

        public string WriteOperationFile(IOperation operation, EngineSettings engineSettings, out string errorMessage, out OperationInput opInput,
            IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null)
        {
            opInput = null;
            errorMessage = null;
            var typedOperation = operation as T;
            if (typedOperation == null)
            {
                errorMessage = typeof(T).Name;
                return null;
            }
            OutputVariables = engineSettings.OutputVariables ?? Array.Empty<IOutputVariable>();

            var validation = Validate(typedOperation, sensitivities);
            if (validation != null && !validation.IsValid)
            {
                errorMessage = validation.Message;
                return null;
            }

            var workingDirectory = engineSettings.WorkingDirectory;
            Directory.CreateDirectory(workingDirectory);
            opInput = GenerateOperationInput(typedOperation, workingDirectory, sensitivities, boundaries);
            var filePath = Path.Combine(workingDirectory, GetOperationFileName(operation));
            File.WriteAllText(filePath, opInput.Body ?? string.Empty, Encoding.Default);
            return filePath;
        }

        public Task RunAsync(RunOperationParameters parameters)
        {
            var operation = parameters.Operation as T;
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }
            OutputVariables = parameters.OutputVariables ?? Array.Empty<IOutputVariable>();
            return Task.Run(() => Run(operation, parameters));
        }

        private void Run(T operation, RunOperationParameters parameters)
        {
            var inputFile = WriteOperationFile(operation, parameters.EngineSettings, out string errorMessage, out OperationInput opInput,
                parameters.Sensitivities, parameters.BoundaryConditions);
            if (inputFile == null)
            {
                OperationFinished?.Invoke(this, new OperationStatusEventArgs(
                    new OperationStatus(false, -1, errorMessage, null, operation, parameters.OperationId, opInput)));
                return;
            }

            var engine = new OperationEngine(parameters.EngineSettings, false, parameters.EnginePathProviderService);
            _runningEngines[operation] = engine;
            engine.CaseFinished += (sender, e) => OperationProgress?.Invoke(this, new OperationProgressEventArgs(operation.OperationID, e.CaseId,
                e.CumulativeExecuteTime, e.CaseError, e.CumulativeResult));
            engine.EngineOutputMessageReceived += (sender, e) => EngineLogReceived?.Invoke(this, new OperationLogDataEventArgs(operation.OperationID, e.Data));
            engine.EngineMessageReceived += (sender, e) => OperationMessageReceived?.Invoke(this, e);
            engine.OperationFinished += (sender, e) =>
            {
                var status = new OperationStatus(e.Success, e.Success ? 0 : -1, e.Error, engine.Results, operation, parameters.OperationId, opInput)
                {
                    OperationMessages = new OperationMessages(engine.ErrorMessages, engine.WarningMessages, engine.InfoMessages, engine.ConsoleMessages)
                };
                OperationFinished?.Invoke(this, new OperationStatusEventArgs(status));
                if (_runningEngines.TryRemove(operation, out var finished))
                {
                    finished.Dispose();
                }
            };
            engine.Operation = operation;
            engine.OperationInputFile = inputFile;
            engine.Results = ESPDesignEngineFactory.CreateNewResult(operation);
            engine.RunOperation(ExecutionMode.SingleRun, parameters.OperationId, parameters.Sensitivities, 1);
        }

        public bool Stop(IOperationExtension operation)
        {
            if (!_runningEngines.TryRemove(operation, out var engine))
            {
                return false;
            }
            engine.Terminate();
            engine.Dispose();
            return true;
        }

        public void Restart(IOperationExtension operation, EngineSettings engineSettings)
        {
            RunAsync(new RunOperationParameters(operation, engineSettings, Guid.Empty));
        }

        public void Close()
        {
            foreach (var operation in _runningEngines.Keys.OfType<IOperationExtension>().ToList())
            {
                Stop(operation);
            }
        }
    }
}
