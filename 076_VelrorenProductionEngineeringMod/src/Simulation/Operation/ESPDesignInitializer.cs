/*
 * Prepares an ESP design run for the simulation engine in two phases.
 * SetupESPDesignOperationContext builds an ESPDesignContext from an operation, a sub-operation
 * type and an ESP description. It creates the bottomhole and pump nodes, picks the result reader
 * and operation lines for the type, and resets or fills the description's main sub-codes.
 * InitializeEngineInstance then pushes that context into an engine instance: the operation lines,
 * the ESP lines keyed on the bottomhole node, speeds for pumps already in the well, and the gas
 * separator efficiency. The Create methods supply the description objects that the setup step
 * takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal static class ESPDesignInitializer
    {
        /// <summary>
        /// The operation argument is not used, so the placeholder is built the same way for any
        /// operation.
        /// </summary>
        public static IImplESPDescription CreatePlaceholderESPDescription([NotNull] ESPDesignOperation espDesignOperation)
        {
            return new ESPDesignPlaceholderESPDescription();
        }

        public static IImplESPDescription CreateESPDescription([NotNull] ESPDesignOperation espDesignOperation)
        {
            return new ESPDesignOperationDescription(espDesignOperation);
        }

        public static IImplESPDescription CreateESPDescriptionForPumpPerformance([NotNull] ESPDesignOperation espDesignOperation)
        {
            // Builds the same description as CreateESPDescription but rewrites both result labels.
            // Each label starts with a line break and embeds
            // ESPDesignOperation.AdditionalResultEquipmentLabel. The gas separator intake label
            // differs from the pump intake one only by its trailing "_1".
            var espDescription = new ESPDesignOperationDescription(espDesignOperation)
            {
                ResultsAtGasSeparatorIntake = string.Format(@"{1}.gslRegulatorPum	{0}_VarBF_Results_1", ESPDesignOperation.AdditionalResultEquipmentLabel, Environment.NewLine),
                ResultsAtPumpIntake = string.Format(@"{1}.gslRegulatorPum	{0}_VarBF_Results", ESPDesignOperation.AdditionalResultEquipmentLabel, Environment.NewLine)
            };
            return espDescription;
        }

        [NotNull]
        public static ESPDesignContext SetupESPDesignOperationContext([NotNull] ESPDesignOperation espDesignOperation, ESPSubOperationType type, [NotNull] IImplESPDescription espDescription)
        {
            // Type is set here, before the node setup below, because
            // InitializeUserDefinedFlowPathNodes reads context.Type to decide whether the end node
            // sits at the pump outlet or the pump intake.
            var context = new ESPDesignContext {EspDesignOperation = espDesignOperation, Type = type};

            InitializeUserDefinedFlowPathNodes(espDesignOperation, context, espDescription);

            // Sub-codes left by an earlier setup on the same description are cleared first. Only
            // the number-of-stages and pump-curve branches install new ones, so the intake-rate
            // branch and the fallback branch leave the description without main sub-codes.
            espDescription.MainSubCodes.Clear();
            context.Type = type;
            // Intake rate and number of stages share the intake-rate result reader. They differ in
            // whether the generated pressure-temperature lines include the ESP, and only the
            // with-ESP variant receives the description. Any type not matched below falls through
            // to nodal analysis.
            if (type == ESPSubOperationType.CalculateIntakeRate)
            {
                context.ESPDesignResult = new ESPDesignResult(new IntakeRateESPDesignSubResultReader());
                context.OperationLines = OperationLineGenerator.GenerateOperationLinesForPTWithoutESP(espDesignOperation);
            }
            else if (type == ESPSubOperationType.CalculateNumberOfStages)
            {
                context.ESPDesignResult = new ESPDesignResult(new IntakeRateESPDesignSubResultReader());
                context.OperationLines = OperationLineGenerator.GenerateOperationLinesForPTWithESP(espDesignOperation, espDescription);
                SetMainSubCodesForNumberOfStages(espDescription);
            }
            else if (type == ESPSubOperationType.CalculatePumpPerformanceCurve)
            {
                context.ESPDesignResult = new ESPDesignResult(new ESPDesignPumpPerformancePointsReader());
                context.OperationLines = OperationLineGenerator.GenerateOperationLinesForPumpPerformanceCurve(espDesignOperation);
                SetMainSubCodesForFrequency(espDescription);
            }
            else
            {
                context.ESPDesignResult = new ESPDesignResult(new ESPDesignPumpPerformancePointsReader());
                context.OperationLines = OperationLineGenerator.GenerateOperationLinesForNodalAnalysis(espDesignOperation);
            }
            return context;
        }

        /// <summary>
        /// Expects context.Type to be set already. Stores the description on the context and builds
        /// two nodes at the operation's pump depth: the bottomhole pressure node first and the pump
        /// node second. Only the pump-curve type places the second node at the pump outlet.
        /// </summary>
        public static void InitializeUserDefinedFlowPathNodes(ESPDesignOperation espDesignOperation, ESPDesignContext context, IImplESPDescription espDescription)
        {
            context.EspDescription = espDescription;

            // Create the user-defined flow path nodes.

            var wellHead = espDesignOperation.Context as WellHead;

            var pumpDepth = espDesignOperation.PumpDepth;

            // Create the flowing bottomhole pressure node.

            var flowingBottomholePressureNode =
                new FlowingBottomholePressureNode(wellHead, espDescription, pumpDepth);
            context.FlowingBottomholePressureNode = flowingBottomholePressureNode;

            // Create the last node (pump inlet or outlet).

            var endNode = context.Type == ESPSubOperationType.CalculatePumpPerformanceCurve
                ? NodalPointFlowPathNode.CreateNodalPointAtPumpOutlet(wellHead, pumpDepth)
                : NodalPointFlowPathNode.CreateNodalPointAtPumpIntake(wellHead, pumpDepth);

            // Create the array of user-defined nodes.

            var userDefinedNodes = new UserDefinedFlowPathNode[] {flowingBottomholePressureNode, endNode};
            context.UserDefinedFlowPathNodes = userDefinedNodes;
        }

        /// <summary>
        /// Builds a fresh dictionary whose keyword comes from the sensitivity attributes declared
        /// on ESP.FrequencyMinimum. The keyword is registered under the description's Id and the
        /// "XVars" group, and the dictionary replaces MainSubCodes rather than being merged into
        /// it.
        /// </summary>
        public static void SetMainSubCodesForNumberOfStages(IImplESPDescription espDescription)
        {
            string calculationType;
            string calculationVlaue;
            var mainSubCodes = new Dictionary<string, string>();

            Helper.GetSensitivityCustomAttributes(typeof(ESP), nameof(ESP.FrequencyMinimum), out calculationType, out calculationVlaue);
            SubCodesKeywordUpdater.AddSubCodeKeyword(mainSubCodes, espDescription.Id, string.Empty, calculationType, calculationVlaue, "XVars");
            espDescription.MainSubCodes = mainSubCodes;
        }

        /// <summary>
        /// Registers the same kind of "XVars" keyword as SetMainSubCodesForNumberOfStages, but the
        /// type and value are fixed strings instead of being read from attributes.
        /// </summary>
        public static void SetMainSubCodesForFrequency(IImplESPDescription espDescription)
        {
            string calculationType = "ESP";
            string calculationVlaue = "FrequencyMin";

            var mainSubCodes = new Dictionary<string, string>();

            SubCodesKeywordUpdater.AddSubCodeKeyword(mainSubCodes, espDescription.Id, string.Empty, calculationType, calculationVlaue, "XVars");
            espDescription.MainSubCodes = mainSubCodes;
        }

        /// <summary>
        /// Needs a context built by SetupESPDesignOperationContext, because the steps below read
        /// its operation lines, description and bottomhole node. The operation and its lines are
        /// set before the ESP lines and pump speeds. The gas separator efficiency is held as a
        /// percentage on the description and is converted to engine units last.
        /// </summary>
        public static void InitializeEngineInstance([NotNull] ESPDesignContext context, [NotNull] EngineInstanceBase engineInstance)
        {
            SetOperationLinesOnEngineInstance(context, engineInstance);
            SetESPOperationLinesOnEngine(context, engineInstance);
            ModifyFrequencyOfExistingESPs(context, engineInstance);

            var gasSeparatorEfficiency = context.EspDescription.GasSeparatorEfficiency;
            engineInstance.SetGasSeparatorEfficiency(ModelUnitConverterFactory.UnitConverter.PercentToEngine(gasSeparatorEfficiency));
        }

        public static void SetOperationLinesOnEngineInstance(ESPDesignContext context, EngineInstanceBase engineInstance)
        {
            engineInstance.Operation = context.EspDesignOperation;
            engineInstance.SetOperationLines(context.OperationLines);
        }

        public static void SetESPOperationLinesOnEngine(ESPDesignContext context, EngineInstanceBase engineInstance)
        {
            var espLines = context.EspDescription.GenerateESPLines();
            // The ESP lines are keyed on an engine id built from the flowing bottomhole pressure
            // node that was created during setup.
            var espId = new NaturalKeyEngineIdFacade(context.FlowingBottomholePressureNode);
            engineInstance.SetESPOperationLines(espId, espLines);
        }

        // Sets the speed of all active ESPs in the well from their operating frequency unless the pumps are replaced
        public static void ModifyFrequencyOfExistingESPs(ESPDesignContext context, EngineInstanceBase engineInstance)
        {
            // When pumps are being replaced, the speeds of the existing pumps are left untouched.
            if (context.EspDesignOperation.ReplacePumps)
            {
                return;
            }
            // Unlike the as-cast in InitializeUserDefinedFlowPathNodes, this direct cast throws
            // InvalidCastException if Context is not a WellHead.
            var wellHead = (WellHead)context.EspDesignOperation.Context;
            var existingESPsInWell = wellHead.AllEquipments<ESP>().ToList();
            foreach(var ESP in existingESPsInWell)
            {
                // Inactive pumps keep whatever speed the engine already has.
                if (ESP.IsActive)
                {
                    var espDescription = new ESPDescription(ESP);
                    double frequency = context.EspDesignOperation.ReplacePumps ? 0 : ModelUnitConverterFactory.UnitConverter.FrequencyToEngine(ESP.OperatingFrequency);
                    // The operating frequency goes through three conversions. It is first put into
                    // engine frequency units, then turned into a speed by the model's
                    // ConvertToSpeed, then put into engine motor-speed units and sent under the
                    // description's name.
                    double specificSpeed = context.EspDesignOperation.Model.ConvertToSpeed(frequency, 2, Double.NaN);
                    double speed = ModelUnitConverterFactory.UnitConverter.MotorSpeedToEngine(specificSpeed);
                    engineInstance.SetESPSpeed(espDescription.Name, EquipmentDataType.ESP, speed);
                }
            }
        }
    }
}
