/*
 * Holds the state of one simulation run: the operation being simulated, its type, engine settings
 * built from the caller's simulation input, a run status, and a thread-safe list of simulation
 * messages. The constructor sets everything up in the Pending state with a new GUID. It also opens
 * a nested status region named after that GUID, so messages from this run are grouped together.
 * Callers move the run through RunOperationStatus, which IsRunning and IsFinished read back, and
 * other threads can add messages through the locked accessors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class RunOperation : IRunOperation
    {
        /// <summary>
        /// Engine settings start from EngineSettingsCreator's defaults and are then overwritten
        /// with the parallelism, output-file, restart and dup-string values from simInput; a null
        /// DupString becomes an empty string.
        /// </summary>
        public RunOperation(IOperationExtension operation, IStatus status, ISimulationInputParameters simInput, OperationTypeEnum opType)
        {
            Operation = operation;
            _operationType = opType;
            RunOperationStatus = RunOperationStatus.Pending;
            OperationId = Guid.NewGuid();
            // Must follow the OperationId assignment, since the nested region is named with the
            // GUID string.
            Status = status.EnterNestedRegion(OperationId.ToString());
            EngineSettings = EngineSettingsCreator.GetEngineSettings();
            EngineSettings.NumProcs = simInput.Parallelism;
            EngineSettings.ShowSimulationOutput = simInput.GenerateOutputFile;
            EngineSettings.Restart = simInput.Restart;
            EngineSettings.DupString = simInput.DupString ?? string.Empty;
            SimulationInputParameters = simInput;
            SimulationMessages = new List<SimulationMessageInfo>();
            SequenceNumber = 0;
            string operationTypeAsString = opType.ToString();
            Status.SignalMessage($"Run operation type: {operationTypeAsString} initiated");
        }
        
        public const string GenerateOutput = "GeneratePipesimOutput";
        public const string Restart = "UseRestartFile";
        public int SequenceNumber { get; set; }
        private OperationTypeEnum _operationType;

        /// <summary>
        /// True for just two operation types: SystemPerformance and NetworkSimOperation.
        /// </summary>
        public bool IsNetWorkSimulationOrSystemPerformance => OperationType == OperationTypeEnum.SystemPerformance ||
                                                              OperationType == OperationTypeEnum.NetworkSimOperation;


        /// <summary>
        /// Returns true if the variable holds "true" in any letter case, checking the process, then
        /// user, then machine scope, and the first scope that says true wins. Any other value, or
        /// absence in all three scopes, gives false. For example, a process value of "false" with a
        /// machine value of "TRUE" still returns true.
        /// </summary>
        private static bool ReadEnvironmentValue(string key)
        {
            //If environment value found is true, then it overrides default settings.
            string value = Environment.GetEnvironmentVariable(key, EnvironmentVariableTarget.Process);
            if (!string.IsNullOrEmpty(value) && value.ToLower().Equals("true"))
            {
                return true;
            }
            value = Environment.GetEnvironmentVariable(key, EnvironmentVariableTarget.User);
            if (!string.IsNullOrEmpty(value) && value.ToLower().Equals("true"))
            {
                return true;
            }
            value = Environment.GetEnvironmentVariable(key, EnvironmentVariableTarget.Machine);
            if (!string.IsNullOrEmpty(value) && value.ToLower().Equals("true"))
            {
                return true;
            }
            return false;
        }

        #region Implementation of IRunOperation
        public IOperationExtension Operation { get; set; }

        /// <summary>
        /// Read-only view onto the engine's working directory, so it follows any change to
        /// EngineSettings.WorkingDirectory.
        /// </summary>
        public string OutputDirectory
        {
            get
            {
                return EngineSettings.WorkingDirectory;
            }
        }

        public TaskExecution ResultSource { get; set; }
        private List<SimulationMessageInfo> SimulationMessages { get; set; }
        public bool Success { get; set; }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while other threads
        /// keep adding messages.
        /// </summary>
        public List<SimulationMessageInfo> GetSimulationMessagesList()
        {
            lock (SimulationMessages)
            {
                return SimulationMessages.ToList();
            }
        }

        public void AddSimulationMessages(SimulationMessageInfo simulationMessageInfo)
        {
            lock (SimulationMessages)
            {
                SimulationMessages.Add(simulationMessageInfo);
            }
        }

        /// <summary>
        /// The count is read under the same lock as the adds, so it never sees a list in the middle
        /// of an Add.
        /// </summary>
        public int GetSimulationMessagesCount()
        {
            lock (SimulationMessages)
            {
                return SimulationMessages.Count;
            }
        }

        public INuIdentifiable Resolve(DurableId id)
        {
            return FacadeAccessor.Resolve<ModelItem>(id);
        }

        public OperationTypeEnum OperationType
        {
            get { return _operationType; }
        }
        public IStatus Status { get; private set; }

        public ISimulationInputParameters SimulationInputParameters { get; private set; }
        public OperationInput OperationInput { get; set; }
        public bool IsRunning => RunOperationStatus == RunOperationStatus.Running;

        public bool IsFinished => RunOperationStatus == RunOperationStatus.Finished;

        public Guid OperationId { get; set; }
        public EngineSettings EngineSettings { get; set; }

        public RunOperationStatus RunOperationStatus { get; set; }

        #endregion

        #region Implementation of IHasSimulationResult

        public IEnumerable<ISimulationResult> Results
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public IPopulateResults PopulateResults { get; set; }

        #endregion

    }
}
