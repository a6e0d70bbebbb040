/*
 * Checks well optimizer operations and records each problem in a shared concurrent issue
 * dictionary rather than returning it. The public Validate walks the items and hands each one to
 * the private Validate, which runs the checks in a fixed order: the VPC check, building an
 * OptimizerFilter into a field, objective and rate rules, target coherency, plot and tolerance
 * settings, control variables, per-well ranges, the global gas range, one property-list check, and
 * finally group names and boundary conditions. The filter field is shared state that the coherency
 * and control-variable checks read, so it must be built before they run. Property names collected
 * along the way are checked in batches by ValidationExtensions.ValidatePropertyList.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator for WellOptimizerOperation that adds its findings to the caller's issue
    /// dictionary instead of yielding them.
    /// </summary>
    public class WellOptimizerOperationValidator : GroupValidator<WellOptimizerOperation>
    {
        /// <summary>
        /// Option property names that ValidatePlotSettings copies into the list for the main
        /// ValidatePropertyList call, so every name here goes through the shared rule-based
        /// property checks.
        /// </summary>
        private static List<string> _optionsNames = new List<string>()
            {
                CoreResourceStrings.PressureTolerance,
                CoreResourceStrings.MinChokeBeanSize,
                CoreResourceStrings.TolerancePressure,
                CoreResourceStrings.TOL_ML,
                CoreResourceStrings.TOL_ML_Prime,
                CoreResourceStrings.DampingThreshold,
                CoreResourceStrings.MaxOuterIter,
                CoreResourceStrings.DampingThreshold,
                CoreResourceStrings.PreconConvergenceSpan,
                CoreResourceStrings.PreconConvergence,
                CoreResourceStrings.MaxIterPrecon,
                CoreResourceStrings.DampingLevel,
                CoreResourceStrings.MaxChokeBeanSize,
                CoreResourceStrings.FDampingLevel,
                CoreResourceStrings.MaxFrequency,
                CoreResourceStrings.FMinDampingLevel,
                CoreResourceStrings.MaxSpeed,
                CoreResourceStrings.FMaxIterPrecon,
                CoreResourceStrings.MinPumpSpeed,
                CoreResourceStrings.ToleranceFailure,
                CoreResourceStrings.LinconvHistCoarseMax,
                CoreResourceStrings.MaxIterationsPressure,
                CoreResourceStrings.MaxGasLift,
                CoreResourceStrings.MaxInnerIter,
                CoreResourceStrings.MustBeSpecifiedPropName
            };


        /// <summary>
        /// Returns the static list itself rather than a copy, so a caller that changes it changes
        /// what every later validation checks.
        /// </summary>
        public static List<string> OptionsNames
        {
            get { return _optionsNames; }
        }

        /// <summary>
        /// Built anew by the private Validate for each operation and read by
        /// ValidateOptimizationTargetCoherency and ValidateControlVariables, so those two must run
        /// after it is assigned.
        /// </summary>
        private OptimizerFilter _optimizerFilter;

        /// <summary>
        /// Issues are written into legacyCruft.Issues through the rule set in legacyCruft.Rules;
        /// the return value is ValidationIssue.None whatever is found. The duration logger and
        /// priming scope are both disposed when the loop ends.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (var _ = new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                // Materializes the sequence once so the enumeration behind it is not run again
                // during the loop.
                items = items.ToList();

                foreach (var validationItem in items)
                {
                    WellOptimizerOperation op = validationItem.TargetObject as WellOptimizerOperation;
                    // The item's path and root object are passed along so that every issue raised
                    // points back to this item in the model.
                    Validate(op, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, (ModelItem)validationItem.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// Runs all checks for one operation; each check adds its own issues, and a failing check
        /// does not stop the later ones, except for the early returns below.
        /// </summary>
        private void Validate(WellOptimizerOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // An operation with no entries is given a short grace period: Count is polled with
            // brief spin-waits while the elapsed time reads under 51 ms.
            if (operation.Count == 0)
            {
                var start = DateTime.Now;
                while (operation.Count == 0 && (DateTime.Now - start).Milliseconds < 51)
                {
                    System.Threading.Thread.SpinWait(10);
                }

                // If it is still empty after the wait, the operation is skipped without recording
                // any issue.
                if (operation.Count == 0)
                {
                    return;
                }
            }

            // The VPC check runs first and does not depend on the filter.
            OperationValidatorHelper.ValidateVpc(operation, issues);

            // Must come before the coherency and control-variable checks, which read
            // _optimizerFilter.
            _optimizerFilter = new OptimizerFilter(operation);

            // Objective and fixed-rate conflicts are checked before any property rules run.
            ValidateObjectiveFunctionAndFlowRate(operation, issues, path, rootItem);
            ValidateOptimizationTargetCoherency(operation, issues, path, rootItem);

            using (FacadeAccessor.StartPriming())
            {
                // Collects property names for the single ValidatePropertyList call further down;
                // ValidatePlotSettings seeds it with OptionsNames.
                List<string> propertiesNames = new List<string>();

                ValidatePlotSettings(propertiesNames, operation, issues, path, rootItem);
                // ValidateControlVariables keeps its own name list and makes its own
                // ValidatePropertyList call, so names it adds do not reach this list.
                ValidateControlVariables(operation, issues, rules, path, rootItem);

                // The field-wide minimum properties are rule-checked only while global constraints
                // are in effect.
                if (!operation.IgnoreGlobalConstrains)
                {
                    propertiesNames.Add(CoreResourceStrings.MinTotalInletFractionWater);
                    propertiesNames.Add(CoreResourceStrings.MinTotalInletFractionGas);
                    propertiesNames.Add(CoreResourceStrings.MinTotalSinkRate);
                    propertiesNames.Add(CoreResourceStrings.MinDecSinkRate);
                    propertiesNames.Add(CoreResourceStrings.MinTotalAirInjectionRate);
                    propertiesNames.Add(CoreResourceStrings.MinTotalSteamRate);
                    propertiesNames.Add(CoreResourceStrings.MinReservoirPressure);
                    propertiesNames.Add(CoreResourceStrings.MinLiquidPotential);
                    propertiesNames.Add(CoreResourceStrings.MinHUfloodGas);
                }

                // Per-well ranges are checked whether or not global constraints are ignored.
                ValidateConstrains(operation, issues, path, rootItem);

                if (!operation.IgnoreGlobalConstrains)
                {
                    // The total gas rate range is checked only under global constraints, and it is
                    // skipped when either bound is NaN.
                    ValidateMinValueIsLowerOrEqualsThanMaxValue(operation, issues, path, rootItem,
                        operation.MinimumTotalGasRate, operation.MaximumTotalGasRate,
                        CoreResourceStrings.MinTotalGasRate, CoreResourceStrings.MaximumTotalGasRate, CoreResourceStrings.MinTotalInletFractionGas,
                        CoreResourceStrings.MinTotalGasRate);
                }

                // Applies the shared rules to the OptionsNames entries plus any global-minimum
                // names added above.
                ValidationExtensions.ValidatePropertyList(operation, issues, rules, path, rootItem, propertiesNames);

                // When group names are unique the method ends here, so the warning and the
                // boundary-condition checks below run only when a name repeats.
                if (WellOptimizerOperation.AreGroupNamessUnique(operation))
                {
                    return;
                }

                // Raised as a warning, not an error, at the operation's Properties path.
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Properties, rootItem,
                                                          CoreResourceStrings.Validation_PropertyListSeparator, operation, null, ValidationMessageType.Others,
                                                          CoreResourceStrings.ValidationWellOptimizerGroupNames);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
                validationIssue.AddNewIssue(issues);

                // Builds the prefix "path, separator, BoundaryConditions, separator" that is
                // passed to each boundary pair check, with the operation as parent.
                var pathBCs = new StringBuilder();
                pathBCs.Append(path);
                pathBCs.Append(CoreResourceStrings.Validation_PathSeparator);
                pathBCs.Append(CoreResourceStrings.Validation_BoundaryConditions);
                var newPath = pathBCs.ToString();

                var boundaryConditionsPath = newPath + CoreResourceStrings.Validation_PathSeparator;
                foreach (BoundaryPair boundaryCondition in operation.BoundaryConditions)
                {
                    BoundaryPairValidator.Validate(boundaryCondition, issues, rules, boundaryConditionsPath, operation);
                }
            }
        }

        /// <summary>
        /// Rejects objective functions that conflict with a fixed rate; a rate counts as set when
        /// it is not NaN. For example, MaxOilRate with LiquidRate 500 gives one FlowRate error
        /// whose message is formatted with the objective's name, and with LiquidRate NaN it gives
        /// nothing.
        /// </summary>
        private void ValidateObjectiveFunctionAndFlowRate(WellOptimizerOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            var objectiveFunction = operation.ObjectiveFunction;
            switch (objectiveFunction)
            {
                // For the four maximize-rate objectives, any non-NaN LiquidRate is an error,
                // whatever RateType is.
                case (OptimizerObjectiveFunction.MaxOilRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate))
                    {
                        string message = string.Format(CoreResourceStrings.ValidationOptimizerMaxRateAndFixedRateNotAllowed, CoreResourceStrings.ObjectiveFunctionMaximumOilRate);
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                case (OptimizerObjectiveFunction.MaxProducedGasRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate))
                    {
                        string message = string.Format(CoreResourceStrings.ValidationOptimizerMaxRateAndFixedRateNotAllowed, CoreResourceStrings.OptimizationMaxProdGas);
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                case (OptimizerObjectiveFunction.MaxLiquidRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate))
                    {
                        string message = string.Format(CoreResourceStrings.ValidationOptimizerMaxRateAndFixedRateNotAllowed, CoreResourceStrings.OptimizationMaxLiquidRate);
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                case (OptimizerObjectiveFunction.MaxTotalGasRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate))
                    {
                        string message = string.Format(CoreResourceStrings.ValidationOptimizerMaxRateAndFixedRateNotAllowed, CoreResourceStrings.OptimizationMaxTotalGas);
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                // For the minimize-rate objectives, the error needs the matching RateType too:
                // MinLiquidRate, LiquidRate 300 and RateType FixedGasrate raise nothing, while the
                // same values with FixedLiquidrate raise an error.
                case (OptimizerObjectiveFunction.MinLiquidRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate) && operation.RateType == OptimizerRateTypes.FixedLiquidrate)
                    {
                        string message = CoreResourceStrings.ValidationWellOptimizerObjectiveFuncFixedLiquidNotAllowedMin;
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                case (OptimizerObjectiveFunction.MinProducedGasRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate) && operation.RateType == OptimizerRateTypes.FixedGasrate)
                    {
                        string message = CoreResourceStrings.ValidationMinProdGasObjectiveFuncAndFixedGasNotAllowed;
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                case (OptimizerObjectiveFunction.MinTotalGasRate):
                    if (DataHelper.IsNotNaN(operation.LiquidRate) && operation.RateType == OptimizerRateTypes.FixedGasrate)
                    {
                        string message = CoreResourceStrings.ValidationMinTotalGasObjectiveFuncAndFixedGasNotAllowed;
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                // MinPower tests its conditions in order and stops at the first that fails: a
                // fixed Power is set, then LiquidRate is missing, then neither ESP nor PCP control
                // is on. So at most one of these errors is raised.
                case (OptimizerObjectiveFunction.MinPower):
                    if (DataHelper.IsNotNaN(operation.Power))
                    {
                        var message = CoreResourceStrings.ValidationWellOptimizerMinPowerAndFixedPowerNotAllower;
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    else if (DataHelper.IsNaN(operation.LiquidRate))
                    {
                        var message = CoreResourceStrings.ValidationWellOptimizerObjectiveFuncFixedRateNeeded;
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    else if (!operation.ESPFrequency && !operation.PCPSpeed)
                    {
                        string message = CoreResourceStrings.ValidationWellOptimizerPumpliftNeededForMinPower;
                        AddErrorFlowRateObjective(operation, issues, path, rootItem, message);
                    }
                    break;
                // MinOilRate has no rate rule.
                case (OptimizerObjectiveFunction.MinOilRate):
                    break;
                // Any other objective value throws, which stops validation of this operation and
                // propagates out of the public Validate loop.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Raises an error when the filter reports both gas lift and pump lift as satisfied and
        /// both are set to their maximum types (maximum injection gas rate and maximum power). All
        /// four conditions must hold.
        /// </summary>
        private void ValidateOptimizationTargetCoherency(WellOptimizerOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            if (_optimizerFilter.GasliftSatisfied
                && operation.InjectionType == OptimizerInjectionGasrateTypes.MaximumInjectionGasrate
                && _optimizerFilter.PumpLiftSatisfied
                && operation.PowerType == OptimizerPowerTypes.MaximumPower)
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.ValidationWellOptimizerOptimizationTarget,
                                                          rootItem, CoreResourceStrings.ValidationWellOptimizerOptimizationTarget, operation,
                                                          null, ValidationMessageType.Others, CoreResourceStrings.ValidationWellOptimizerOptimizationTarget);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }
        }

        /// <summary>
        /// Every flow-rate objective error shares the FlowRate path and property and is raised at
        /// error level; only the message differs.
        /// </summary>
        private static void AddErrorFlowRateObjective(WellOptimizerOperation wellOptimizerOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                                      string path,
                                                      ModelItem rootItem, string message)
        {
            var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.FlowRate,
                                                      rootItem, CoreResourceStrings.FlowRate, wellOptimizerOperation, null, ValidationMessageType.Others,
                                                      message);
            validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
            validationIssue.AddNewIssue(issues);
        }

        /// <summary>
        /// Either raises the single error for HasControlVariableError or runs the per-variable
        /// well-count checks, never both.
        /// </summary>
        private void ValidateControlVariables(WellOptimizerOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                              Dictionary<ValidationRuleKey, ValidationRule> rules,
                                              string path, ModelItem rootItem)
        {
            if (operation.HasControlVariableError)
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.ControlVariables,
                                                          rootItem, CoreResourceStrings.ControlVariables, operation, null, ValidationMessageType.Others,
                                                          CoreResourceStrings.OptimizerAtLeastOneControlVariableMessage);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }
            else
            {
                List<string> propertiesNames = new List<string>();
                // Gas lift checks use the filter's gas lift constraints for both the range check
                // and the well count.
                if (operation.GasliftRate)
                {
                    var constraints = _optimizerFilter.GasliftConstraints.ToList();
                    // The range check runs only when at least one gas lift constraint exists and
                    // global constraints are on; it compares InjectionGasRate with
                    // MaximumTotalGasRate and puts the maximum first in the message.
                    if (constraints.Any() && (operation.GasliftRate && !operation.IgnoreGlobalConstrains))
                    {
                        // The label depends on the injection type: a fixed injection rate uses
                        // OptimizerGasliftInjectionRate and any other type uses GasLiftRate, and
                        // the label is then joined with OptimizerMinimumInjection.
                        var subPath = operation.InjectionType == OptimizerInjectionGasrateTypes.FixedInjectionGasrate
                            ? CoreResourceStrings.OptimizerGasliftInjectionRate
                            : CoreResourceStrings.GasLiftRate;
                        ValidateMinValueIsLowerOrEqualsThanMaxValue(operation, issues, path, rootItem, operation.InjectionGasRate,
                                                                    operation.MaximumTotalGasRate, subPath + CoreResourceStrings.OptimizerMinimumInjection,
                                                                    CoreResourceStrings.MaximumTotalGasRate, CoreResourceStrings.MinTotalInletFractionWater,
                                                                    CoreResourceStrings.MaximumTotalGasRate, true);
                    }

                    // At least two wells that are not turned off are needed; the Gaslift property
                    // is queued for rule checks only when that count passes.
                    var message = string.Format(CoreResourceStrings.OptimizerMinimumTwoControlledWellsMessage, CoreResourceStrings.OptimizerGaslift);
                    if (ValidateMinimumControlledWellCountOfField(operation, issues, path, rootItem, constraints, message, 2))
                        propertiesNames.Add(CoreResourceStrings.Gaslift);
                }

                // With both pump types on, ESP and PCP wells are counted together, so one ESP well
                // plus one PCP well meets the minimum of two. PumpLiftMethod is queued only when
                // the count passes and the objective is not MinPower.
                if (operation.ESPFrequency && operation.PCPSpeed)
                {
                    var constraints = _optimizerFilter.EspConstraints.Concat(_optimizerFilter.PcpConstraints).ToList();
                    if (ValidateMinimumControlledWellCountOfField(operation, issues, path, rootItem, constraints,
                                                                  CoreResourceStrings.OptimizerMinimumTwoPumpsMessage, 2)
                        && operation.ObjectiveFunction != OptimizerObjectiveFunction.MinPower)
                        propertiesNames.Add(CoreResourceStrings.PumpLiftMethod);
                }
                else
                {
                    // In this branch at most one pump type is on, so PumpLiftMethod is queued at
                    // most once, and each type alone needs two active wells.
                    if (operation.ESPFrequency)
                    {
                        var constraints = _optimizerFilter.EspConstraints.ToList();
                        var message = string.Format(CoreResourceStrings.OptimizerMinimumTwoControlledWellsMessage, CoreResourceStrings.ESPFrequency);
                        if (ValidateMinimumControlledWellCountOfField(operation, issues, path, rootItem, constraints, message, 2)
                            && operation.ObjectiveFunction != OptimizerObjectiveFunction.MinPower)
                            propertiesNames.Add(CoreResourceStrings.PumpLiftMethod);
                    }

                    if (operation.PCPSpeed)
                    {
                        var constraints = _optimizerFilter.PcpConstraints.ToList();
                        var message = string.Format(CoreResourceStrings.OptimizerMinimumTwoControlledWellsMessage, CoreResourceStrings.PCPSpeed);
                        if (ValidateMinimumControlledWellCountOfField(operation, issues, path, rootItem, constraints, message, 2)
                            && operation.ObjectiveFunction != OptimizerObjectiveFunction.MinPower)
                            propertiesNames.Add(CoreResourceStrings.PumpLiftMethod);
                    }
                }

                // Choke control needs only one active well; the ChokeSize label itself is the
                // message, and the result is not used to queue any property.
                if (operation.ChokeBeanSize)
                {
                    var constraints = _optimizerFilter.ChokeConstraints.ToList();
                    ValidateMinimumControlledWellCountOfField(operation, issues, path, rootItem, constraints, CoreResourceStrings.ChokeSize, 1);
                }

                // Rule-checks only the control-variable properties whose well-count checks passed.
                ValidationExtensions.ValidatePropertyList(operation, issues, rules, path, rootItem, propertiesNames);
            }
        }

        /// <summary>
        /// Checks the four per-well min/max pairs (gas lift, ESP frequency, PCP speed, choke bean
        /// size); each pair is skipped when either bound is NaN, and each message puts the maximum
        /// first.
        /// </summary>
        private static void ValidateConstrains(WellOptimizerOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            ValidateMinValueIsLowerOrEqualsThanMaxValue(operation, issues, path, rootItem, operation.MinGasliftPerWell, operation.MaxGasliftPerWell,
                                                        CoreResourceStrings.ValidationOptimizerMinGasLift, CoreResourceStrings.ValidationOptimizerMaxGaslift,
                                                        CoreResourceStrings.MinPumpSpeed,
                                                        CoreResourceStrings.ValidationOptimizerMaxGaslift, true);
            ValidateMinValueIsLowerOrEqualsThanMaxValue(operation, issues, path, rootItem, operation.MinFrequencyPerWell, operation.MaxFrequencyPerWell,
                                                        CoreResourceStrings.ValidationOptimizerMinEspFreq, CoreResourceStrings.ValidationOptimizerMaxEspFreq,
                                                        CoreResourceStrings.MaxFrequency,
                                                        CoreResourceStrings.ValidationOptimizerMaxEspFreq, true);
            ValidateMinValueIsLowerOrEqualsThanMaxValue(operation, issues, path, rootItem, operation.MinSpeedPerWell, operation.MaxSpeedPerWell,
                                                        CoreResourceStrings.ValidationOptimizerMinPcpSpeed, CoreResourceStrings.ValidationOptimizerMaxPcpSpeed,
                                                        CoreResourceStrings.MaxSpeed,
                                                        CoreResourceStrings.ValidationOptimizerMaxPcpSpeed, true);
            ValidateMinValueIsLowerOrEqualsThanMaxValue(operation, issues, path, rootItem, operation.MinBeanSizePerWell, operation.MaxBeanSizePerWell,
                                                        CoreResourceStrings.ValidationOptimizerMinChokeSize, CoreResourceStrings.ValidationOptimizerMaxChokeSize,
                                                        CoreResourceStrings.MaxChokeBeanSize,
                                                        CoreResourceStrings.ValidationOptimizerMaxChokeSize, true);
        }

        /// <summary>
        /// Seeds the shared property list with OptionsNames, then checks the search power margin,
        /// the failure and pressure tolerances against the network tolerance, and the damping
        /// threshold.
        /// </summary>
        private static void ValidatePlotSettings(List<string> propertiesNames, WellOptimizerOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                                 string path, ModelItem rootItem)
        {
            propertiesNames.AddRange(OptionsNames);

            // A NaN margin gives a must-be-specified error. Because NaN < 0 is false, the next
            // check adds nothing for NaN, so only this issue is raised.
            if (DataHelper.IsNaN(operation.SearchPowerMarginGradient))
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.OptimizerSearchPowerGap,
                                                          rootItem,
                                                          CoreResourceStrings.MustBeSpecifiedPropName, operation, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }

            if (operation.SearchPowerMarginGradient < 0)
            {
                // Appends the unit symbol that comes first in the current unit system's power
                // margin symbols, so the message shows the unit the user is working in.
                var unitString = UnitSystemHelper.CurrentUnitSystemBase == UnitBaseEnum.FieldBase
                                     ? UnitSystemHelper.PowerMarginFieldSymbols.First()
                                     : UnitSystemHelper.PowerMarginMetricSymbols.First();
                // The message reads as the must-be-at-least-zero text, the list separator, then
                // the unit symbol.
                var value = CoreResourceStrings.Validation_ValidMustBeGreaterEqualZero + CoreResourceStrings.Validation_PropertyListSeparator + unitString;

                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.OptimizerSearchPowerGap,
                                                          rootItem, CoreResourceStrings.MustBeSpecifiedPropName, operation, null, ValidationMessageType.Others,
                                                          value);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }

            // Read once and used by both tolerance comparisons below.
            var networkTolerance = operation.GetNetworkTolerance();

            // Compared only when both values are set. For example, a failure tolerance of 0.01
            // against a network tolerance of 0.05 is an error, while equal values pass.
            if (DataHelper.IsNotNaN(operation.FailureTolerance) && DataHelper.IsNotNaN(networkTolerance)
                && operation.FailureTolerance < networkTolerance)
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.FailureTolerance, rootItem, CoreResourceStrings.ToleranceFailure, operation, null, ValidationMessageType.Others,
                                                          CoreResourceStrings.ValidationWellOptimizerFailureTolerance);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }

            // Same rule for the pressure tolerance, with its own path and message.
            if (DataHelper.IsNotNaN(operation.TolerancePressure) && DataHelper.IsNotNaN(networkTolerance)
                && operation.TolerancePressure < networkTolerance)
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.PressureTolerance, rootItem, CoreResourceStrings.TolerancePressure, operation, null, ValidationMessageType.Others,
                                                          CoreResourceStrings.ValidationWellOptimizerPressureTolerance);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }

            // A set damping threshold may not exceed MaxIterationsPressure; for example, a
            // threshold of 20 with a maximum of 10 is an error.
            if (DataHelper.IsNotNaN(operation.DampingThreshold) && (operation.MaxIterationsPressure < operation.DampingThreshold))
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.DampingThreshold,
                                                          rootItem,
                                                          CoreResourceStrings.DampingThreshold, operation, null, ValidationMessageType.Others,
                                                          CoreResourceStrings.ValidationWellOptimizerDampingThreshold);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
            }
        }

        /// <summary>
        /// Counts only constraints whose well is not turned off for the optimizer. If fewer than
        /// minimalCount remain, it raises an error at ControlVariables and returns false, otherwise
        /// true; callers use the result to decide whether to queue property names. Reassigning the
        /// parameter builds a new list and leaves the caller's list unchanged.
        /// </summary>
        private static bool ValidateMinimumControlledWellCountOfField(WellOptimizerOperation wellOptimizerOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                                                      string path, ModelItem rootItem, List<LocalConstraintItem> constraints, string message,
                                                                      int minimalCount)
        {
            // Filtering happens before counting, so turned-off wells never count toward the
            // minimum.
            constraints = constraints.Where(c => !c.IsWellTurnedOffForOptimizer).ToList();
            if (constraints.Count < minimalCount)
            {
                var validationIssue = new ValidationIssue(path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.ControlVariables,
                                                          rootItem, CoreResourceStrings.ControlVariables, wellOptimizerOperation, null, ValidationMessageType.Others, message);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                validationIssue.AddNewIssue(issues);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises an error when a min/max pair is out of order. NaN on either side means the pair
        /// is not fully set, and min &lt; max passes; for example, min 10 and max 5 give an error.
        /// </summary>
        private static void ValidateMinValueIsLowerOrEqualsThanMaxValue(WellOptimizerOperation wellOptimizerOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                                                        string path, ModelItem rootItem, double min, double max, string minText, string maxText,
                                                                        string propertyName,
                                                                        string errorMessagePath,
                                                                        bool isErrorMessageMaxFirst = false)
        {
            if (DataHelper.IsNaN(min) || DataHelper.IsNaN(max))
            {
                return;
            }

            if (min < max)
            {
                return;
            }

            // With isErrorMessageMaxFirst the text is max, must-be-greater-than, min; otherwise it
            // is min, must-be-smaller-than, max.
            var errorMessage = isErrorMessageMaxFirst
                                   ? maxText + CoreResourceStrings.OptimizerMustBeGreaterThan + minText
                                   : minText + CoreResourceStrings.OptimizerMustBeSmallerThan + maxText;
            // The issue path uses errorMessagePath, while propertyName is passed separately as the
            // issue's property, so the two can differ.
            var subPropertyName = path + CoreResourceStrings.Validation_PathSeparator + errorMessagePath;
            var validationIssue = new ValidationIssue(subPropertyName, rootItem, propertyName, wellOptimizerOperation, null, ValidationMessageType.Others,
                                                      errorMessage);
            validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
            validationIssue.AddNewIssue(issues);
        }
    }
}
