/*
 * Collects the stream of well optimizer responses for one operation and turns them into a stored
 * result. event_handler keeps every message item and echoes the items to the operation log through
 * OptimizerMessageWriter when a log callback was given. For each response that has optimal control
 * variables, it also adds one point that pairs the optimization target with the objective function
 * value, both converted to SI. Save later writes those points as a two-column table, along with
 * scalar items that describe the final response. The target and its unit both come from the
 * operation's gas-lift and ESP/PCP settings.
 */
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.EngineService.Client_CLR;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Linq;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerPlotResultsAccumulator :
        IWellOptimizerMessageReceiver,
        IDisposable
    {
        /// <summary>
        /// This callback is optional. When it is null, messages are still stored but are not echoed
        /// to the log.
        /// </summary>
        private readonly Action<OperationLogDataEventArgs> _messageReceived;
        private readonly string _operationId;
        private readonly WellOptimizerOperation _operation;
        private bool _isDisposed;
        private readonly List<MessageItem> _messages;
        /// <summary>
        /// These are parallel lists. AddNetworkPointResult is the only method that adds to them,
        /// and it adds to both, so index i in each list makes up one plotted point.
        /// </summary>
        private readonly List<double> _optimizationTargetValues = new List<double>();
        private readonly List<double> _objectiveFunctionValues = new List<double>();

        public OptimizerPlotResultsAccumulator(Action<OperationLogDataEventArgs> messageReceived, WellOptimizerOperation operation)
        {
            _operation = operation;
            _messages = new List<MessageItem>();
            _messageReceived = messageReceived;
            _operationId = operation.OperationID;
        }

        public List<MessageItem> message_list => _messages;
        
        public void event_handler(WellOptimizerResponseMessage response)
        {
            if (_isDisposed)
            {
                return;
            }

            // Messages are kept even for responses with no control variables, which return early
            // below.
            _messages.AddRange(response.messages.items);

            if (_messageReceived != null)
            {
                // WriteLineOutputCommit wraps each written line in an event that carries this
                // operation's ID.
                OptimizerMessageWriter.WriteMessagesToMessageCenter(response.messages.items, "IoptimizerWithDataOperationManageMessages.Task", (s) => WriteLineOutputCommit(s));
            }

            var optimizerControlVariables = response.control_variable_optimal;
            if (optimizerControlVariables.Length == 0)
            {
                return;
            }
            
            // Both the target and the objective value are made non-negative before conversion. For
            // example, a target of -3.5 is stored as the SI value of 3.5.
            var newOptimization = Math.Abs(GetOptimizationTarget(response));
            AddNetworkPointResult(
                OptimizerUnitConverter.ConvertValueToSI(GetOptimizationTargetUnit(), newOptimization), 
                OptimizerUnitConverter.ConvertValueToSI(GetMeasurementForObjectiveFunction(_operation.ObjectiveFunction),Math.Abs(response.objective_function_optimal_value)));
        }

        public void AddNetworkPointResult(double optimizationTargetValue, double objectiveFunctionValue)
        {
            _optimizationTargetValues.Add(optimizationTargetValue);
            _objectiveFunctionValues.Add(objectiveFunctionValue);
        }

        public void Save(TaskExecution taskExecution, WellOptimizerResponseMessage response)
        {
            var resultService = NuSystem.GetService<IResultService>();
            var taskInvolvedEntity = resultService.CreateInvolvedEntity(taskExecution);
            var involvedEntities = new List<InvolvedEntity> { taskInvolvedEntity };
            var items = new List<DataItem>();
            var arrayDimensionList = new List<ArrayDimension>();

            // The table is created only after at least one point has been collected. The scalar
            // items below are added either way.
            if (_optimizationTargetValues.Count > 0)
            {
                var controlVariableValues = resultService.CreateDoubleVector("Control Variable", null, "Control Variable", GetOptimizationTargetUnit(), _optimizationTargetValues);
                var objFSteps = resultService.CreateDoubleVector("Objective Function", null, "Objective Function", GetMeasurementForObjectiveFunction(_operation.ObjectiveFunction), _objectiveFunctionValues);
                arrayDimensionList.Add(controlVariableValues);
                arrayDimensionList.Add(objFSteps);
                var tableItem = resultService.CreateTabularDataItem("Controlvariable-Objective Function Data", "Controlvariable-Objective Function Data", "Controlvariable-Objective Function Data", null, arrayDimensionList);
                items.Add(tableItem);
            }

            items.Add(resultService.CreateScalarDataItem("Objective Function Type", "", "Objective Function Type", "" ,"Fixed", _operation.ObjectiveFunction.ToString()));
            items.Add(resultService.CreateScalarDataItem("Control Type", "", "Control Type", "", "Fixed", GetOptimizationTargetType().ToString()));

            // These scalars describe the response passed to Save, not the collected points. Here
            // only the objective value goes through Math.Abs, not the target.
            var optimizationValue = OptimizerUnitConverter.ConvertValueToSI(GetOptimizationTargetUnit(), GetOptimizationTarget(response));
            var objectiveFunctionValue = OptimizerUnitConverter.ConvertValueToSI(GetMeasurementForObjectiveFunction(_operation.ObjectiveFunction), Math.Abs(response.objective_function_optimal_value));
            items.Add(resultService.CreateScalarDataItem("Optimization variable", "", "Optimization variable", "",
                GetOptimizationTargetUnit(), optimizationValue));
            items.Add(resultService.CreateScalarDataItem("Optimum Objective Function", "", "Optimum Objective Function", "",
                GetMeasurementForObjectiveFunction(_operation.ObjectiveFunction), objectiveFunctionValue));
            resultService.CreateResult(taskExecution, "IOptimizerResultsReader", string.Empty, string.Empty, string.Empty,
                involvedEntities.ToArray(), items, false, typeof(WellOptimizerOperation));
        }

        public static string GetMeasurementForControlVariable(OptimizerResultOptimizationTarget optTarget)
        {
            switch (optTarget)
            {
                case OptimizerResultOptimizationTarget.MaximumGasInjection:
                    return ("Std.Irate.Gas");
                case OptimizerResultOptimizationTarget.MaximizePower:
                    return ("Power");
                case OptimizerResultOptimizationTarget.Fixed:
                    return("Fixed");
                default:
                    throw new ArgumentOutOfRangeException(nameof(optTarget), optTarget, null);
            }
        }

        /// <summary>
        /// Oil and liquid objectives share the liquid-rate measurement, and both kinds of gas
        /// objective share the gas-rate one. Any objective not listed gives an empty measurement
        /// string.
        /// </summary>
        public static string GetMeasurementForObjectiveFunction(OptimizerObjectiveFunction ObjectiveFunction)
        {
            switch (ObjectiveFunction)
            {
                case OptimizerObjectiveFunction.MaxLiquidRate:
                    return ("Std.Irate.Liquid");
                case OptimizerObjectiveFunction.MaxOilRate:
                    return ("Std.Irate.Liquid");
                case OptimizerObjectiveFunction.MaxProducedGasRate:
                    return ("Std.Irate.Gas");
                case OptimizerObjectiveFunction.MaxTotalGasRate:
                    return ("Std.Irate.Gas");
                case OptimizerObjectiveFunction.MinLiquidRate:
                    return ("Std.Irate.Liquid");
                case OptimizerObjectiveFunction.MinPower:
                    return ("Power");
                case OptimizerObjectiveFunction.MinOilRate:
                    return ("Std.Irate.Liquid");
                case OptimizerObjectiveFunction.MinProducedGasRate:
                    return ("Std.Irate.Gas");
                case OptimizerObjectiveFunction.MinTotalGasRate:
                    return ("Std.Irate.Gas");

                default:
                    return string.Empty;


            }
        }

        /// <summary>
        /// For Fixed, the target is the sum of the usable control variable values. For example,
        /// values 2.0 and NaN plus a status variable's 5.0 give 2.0.
        /// </summary>
        private double GetOptimizationTarget(WellOptimizerResponseMessage response)
        {
            switch (GetOptimizationTargetType())
            {
                case OptimizerResultOptimizationTarget.MaximumGasInjection:
                    return response.consumption_results.total_gas_lift;
                case OptimizerResultOptimizationTarget.MaximizePower:
                    return response.consumption_results.total_power;
                case OptimizerResultOptimizationTarget.Fixed:
                    return response.control_variable_optimal.Where(controlVariable => IsValidOptimizationTarget(controlVariable))
                        .Sum(controlVariable => controlVariable.value);	
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Gas-lift maximum injection is checked first. An operation that also asks for ESP/PCP
        /// maximum power therefore still counts as MaximumGasInjection.
        /// </summary>
        private OptimizerResultOptimizationTarget GetOptimizationTargetType()
        {
            if (_operation.GasliftRate && _operation.InjectionType == OptimizerInjectionGasrateTypes.MaximumInjectionGasrate)
                return OptimizerResultOptimizationTarget.MaximumGasInjection;

            if ((_operation.ESPFrequency || _operation.PCPSpeed) && _operation.PowerType == OptimizerPowerTypes.MaximumPower)
                return OptimizerResultOptimizationTarget.MaximizePower;

            return OptimizerResultOptimizationTarget.Fixed;
        }

        private bool IsValidOptimizationTarget(ControlVariable controlVariable)
        {
            if (controlVariable.control_type == ControlType.Status)
                return false;

            return !OptimizerUnitConverter.IsNaN(controlVariable.value);
        }

        /// <summary>
        /// This uses the same conditions, in the same order, as GetOptimizationTargetType, so the
        /// two must be changed together. Fixed maps to an empty unit here.
        /// </summary>
        private string GetOptimizationTargetUnit()
        {
            if (_operation.GasliftRate && _operation.InjectionType == OptimizerInjectionGasrateTypes.MaximumInjectionGasrate)
                return "Std.Irate.Gas";

            if ((_operation.ESPFrequency || _operation.PCPSpeed) && _operation.PowerType == OptimizerPowerTypes.MaximumPower)
                return "Power";

            return string.Empty;
        }

        public void Dispose()
        {
            // This only stops event_handler from taking new responses. The collected points and
            // messages are still available to Save and message_list.
            _isDisposed = true;
        }
        
        private void WriteLineOutputCommit(string message)
        {
            _messageReceived(new OperationLogDataEventArgs(_operationId, $"{message}"));
        }

    }
}
