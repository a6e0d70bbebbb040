/*
 * Specializes prediction vector writing for a well optimizer operation. Active status comes only
 * from the equipment's own IsActive flag, and the boundary condition is ignored. Boundary branches
 * whose node is active, or that are marked skipped, are written as ordinary network branches. For
 * active producing wellheads the boundary text gains an output line and, for optimizer wells, at
 * most one control-variable line: gas lift rate, ESP frequency, PCP speed or choke bean size. Each
 * value is taken from the well's boundary condition when that is not NaN, and otherwise from the
 * well's own equipment; inactive wells fall back to the base output.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    // class used with DuplexVelroren WO - needed to normalize prediction vector
    internal class DuplexVelrorenWellOptimizerPredictionVectorWriter : PredictionVectorWriter
    {
        /// <summary>
        /// Kept as the concrete optimizer type so its category flags and boundary conditions can be
        /// read when boundary lines are generated.
        /// </summary>
        private WellOptimizerOperation _wellOptimizedOperation;
        public DuplexVelrorenWellOptimizerPredictionVectorWriter(WellOptimizerOperation operation, IEnumerable<IOutputVariable> outputVariables, IEnumerable<IBoundaryPairExtension> boundaries, bool ignoreInactive)
            :base(operation, outputVariables, boundaries, ignoreInactive)
        {
            _wellOptimizedOperation = operation;
        }

        protected override bool GetEquipmentOrConditionActiveStatus(Equipment equipment, IBoundaryPairExtension condition)
        {
            return equipment.IsActive;
        }

        /// <summary>
        /// The first node takes precedence: if it is a wellhead, the last node is never examined. A
        /// branch is skipped only when the chosen wellhead is producing and active; a branch with
        /// no wellhead at either end is not skipped.
        /// </summary>
        public override bool CanSkipBranchForOptimizer(Equipment first, Equipment last)
        {
            var firstWellHead = first as WellHead;
            var lastWellHead = last as WellHead;

            // We need to write wellheads as boundaries if they are producing
            if (firstWellHead != null)
            {
                return CheckIfProducingBranch(firstWellHead);
            }
            if (lastWellHead != null)
            {
                return CheckIfProducingBranch(lastWellHead);
            }

            // default - false - we won't skip
            return false;
        }

        /// <summary>
        /// Returns true only for a non-injection wellhead that IsActive reports as active;
        /// injectors always return false, so their branches are kept.
        /// </summary>
        private bool CheckIfProducingBranch(WellHead wellHead)
        {
            // producing branch is simply a wellhead that is not in INJECTION
            if (wellHead.IsInjection)
            {
                // we want the wellhead for injecting branch
                return false;
            }
            return IsActive(wellHead);
        }

        /// <summary>
        /// Fixed to false here, whatever flag the constructor received.
        /// </summary>
        protected override bool IgnoreInactiveSource => false;

        /// <summary>
        /// Returns true for every well, so inactive wells still get their branches written.
        /// </summary>
        protected override bool CanWriteBranchForInactiveWell(WellHead well)
        {
            // Always write for optimized operation, even for inactive wells DE 729890
            return true;
        }

        /// <summary>
        /// Active or skipped nodes are written as network branches and return true. In that case
        /// the condition is whatever the lookup found, and it may be null when the node has no
        /// entry. Otherwise the base method handles the branch and sets the condition itself.
        /// </summary>
        protected override bool ProcessBoundaryBranch(Equipment boundaryNode, Branch branch, string branchName, StringBuilder branchProfilelinesBuilder, ref HashSet<Fluid> usedFluidSet, out IBoundaryPairExtension condition, bool skipBranch = false)
        {
            _boundaryConditions.TryGetValue(boundaryNode as NamedItem, out condition);
            _boundaryConditions.TryGetValue(boundaryNode as NamedItem, out condition);
            // force processing of branch as a regular network branch if skipped or active. Try to cast for asset (well, separator)
            if (skipBranch ||  IsEquipmentActive(boundaryNode, condition))
            {
                ProcessNetworkBranch(branch, branchName, branchProfilelinesBuilder, ref usedFluidSet, skipBranch);
                return true;
            }

            // else proceed with base version
            return base.ProcessBoundaryBranch(boundaryNode, branch, branchName, branchProfilelinesBuilder, ref usedFluidSet, out condition, skipBranch);
        }

        /// <summary>
        /// Inactivity depends only on the node's own flag; the boundary condition plays no part.
        /// </summary>
        internal override bool IsEquipmentInactive(NamedItem boundaryNode, IBoundaryPairExtension boundaryCondition)
        {
            return !boundaryNode.IsActive;
        }

        /// <summary>
        /// An inactive well gets the base output. An active well with no boundary condition gets an
        /// empty string, so nothing at all is written for it.
        /// </summary>
        internal override string GenerateBoundaryLine(WellHead wellHead, IBoundaryPairExtension boundaryCondition, bool suffix)
        {
            if (!IsActive(wellHead))
            {
                return base.GenerateBoundaryLine(wellHead, boundaryCondition, suffix);
            }

            if (boundaryCondition == null)
            {
                return string.Empty;
            }

            BoundarySpec boundarySpec;
            string indent, boundaryLine;
            InitGenerateBoundaryLine(wellHead, boundaryCondition, suffix, out boundarySpec, out indent, out boundaryLine);

            //// Check if for Optimizer
            LocalConstraintItem lci;
            // lci is read only when forOptimizer is true.
            var forOptimizer = wellHead.IsOptimizerWell(_wellOptimizedOperation, out lci);

            // Add branch vars
            var sb = new StringBuilder();
            sb.AppendLine(boundaryLine);
            var isProducer = !wellHead.IsInjection;
            if (isProducer)
            {
                // For example, an optimizer producer named W1 gets "output well 'W1' W1 @ p;", and
                // a non-optimizer producer gets the same line without " @ p".
                var extraString = forOptimizer ? " @ p" : string.Empty;
                boundaryLine = indent + "output well '" + wellHead.Name + "' " + wellHead.Name + extraString + ";";
                sb.AppendLine(boundaryLine);

                if (forOptimizer)
                {
                    // Optimizer category lines
                    // Gaslift
                    if (_wellOptimizedOperation.GasliftRate && lci.IsGaslift)
                    {
                        AddGasliftRate(wellHead, _wellOptimizedOperation, indent, sb);
                    }
                    // ESP
                    else if (_wellOptimizedOperation.ESPFrequency && lci.IsEsp)
                    {
                        AddEspOperatingFrequency(wellHead, _wellOptimizedOperation, indent, sb);
                    }
                    // PCP
                    else if (_wellOptimizedOperation.PCPSpeed && lci.IsPcp)
                    {
                        AddPcpOperatingSpeed(wellHead, _wellOptimizedOperation, indent, sb);
                    }
                    // ChokeBeanSize
                    else if (_wellOptimizedOperation.ChokeBeanSize && lci.IsChoke)
                    {
                        AddChokeBeanSize(wellHead, _wellOptimizedOperation, indent, sb);
                    }                    
                }
            }
            // Boundary variable lines always come last, after the boundary line and any output
            // lines. Injectors get only these two parts.
            WriteBoundaryVariableLines(wellHead, boundarySpec, sb);
            return sb.ToString();
        }

        /// <summary>
        /// Writes nothing if the well is not a gas lift well or no rate can be found. The boundary
        /// condition is the first one whose node has the same DurableId as the well.
        /// </summary>
        private static void AddGasliftRate(WellHead wellHead, WellOptimizerOperation wellOptimizedOperation, string indent, StringBuilder sbToChange)
        {
            // add gas lift injection rate to output
            var gasliftwellhead = wellHead;
            if (gasliftwellhead == null || !gasliftwellhead.IsGasliftWell)
            {
                return;
            }
            var boundary = wellOptimizedOperation.BoundaryConditions.FirstOrDefault(b => b.BoundaryNode.DurableId == gasliftwellhead.DurableId);
            double rate = double.NaN;
            // A well with a valve uses the condition's injection rate when it is set, otherwise
            // the well's target injection rate, and writes it under the gas lift fluid-rate key.
            if (gasliftwellhead.UseGasliftValve)
            {
                if (boundary != null && boundary.InjectionRate.IsNotNaN())
                {
                    rate = boundary.InjectionRate;
                }
                else
                {
                    rate = gasliftwellhead.TargetInjectionRate;
                }
                if (rate.IsNaN())
                {
                    return;
                }
                var formattedRate = EngineHelper.Format(Engine.OutputFileLines.GasliftWellheadFluidRate, UnitConstants.USVolumeRate, rate, exponential: false, indent: "");
                var resultRate = indent + "output well '" + gasliftwellhead.Name + "' @ p " + formattedRate + ";";
                sbToChange.AppendLine(resultRate);
                return;
            }
            // singleport only
            if (boundary != null && boundary.InjectionRate.IsNotNaN())
            {
                rate = boundary.InjectionRate;
            }
            else
            {
                var singlePort = gasliftwellhead.SinglePort;
                if (singlePort != null)
                {
                    rate = singlePort.GasRate;
                }
            }
            if (rate.IsNaN())
            {
                return;
            }
            var formattedRateS = EngineHelper.Format(Engine.OutputFileLines.WellheadGasRate, UnitConstants.USVolumeRate, rate, exponential: false, indent: "");
            var resultRateS = indent + "output well '" + gasliftwellhead.Name + "' @ p " + formattedRateS + ";";
            sbToChange.AppendLine(resultRateS);
        }

        /// <summary>
        /// Unlike the other categories, this line uses the "@ p.esp" target. The frequency comes
        /// from the condition when not NaN, else from the single ESP; if neither gives a value, no
        /// line is written.
        /// </summary>
        private static void AddEspOperatingFrequency(WellHead wellHead, WellOptimizerOperation wellOptimizedOperation, string indent, StringBuilder sbToChange)
        {
            // add operating frequency to output
            var esperatedwellHead = wellHead;
            if (!esperatedwellHead.IsEspWell)
            {
                return;
            }
            var boundary = wellOptimizedOperation.BoundaryConditions.FirstOrDefault(b => b.BoundaryNode.DurableId == esperatedwellHead.DurableId);
            double frequency = double.NaN;
            if (boundary != null && boundary.ESPOperatingFrequency.IsNotNaN())
            {
                frequency = boundary.ESPOperatingFrequency;
            }
            else
            {
                var esp = esperatedwellHead.SingleEsp;
                if (esp != null)
                {
                    frequency = esp.OperatingFrequency;
                }
            }
            if (frequency.IsNotNaN())
            {
                var formattedFrequency = EngineHelper.Format(Engine.OutputFileLines.ESPOperatingFrequency, UnitConstants.USFreqcency, frequency, exponential: false, indent: "");
                var resultFrequency = indent + "output well '" + esperatedwellHead.Name + "' @ p.esp " + formattedFrequency + ";";
                sbToChange.AppendLine(resultFrequency);
            }
        }

        /// <summary>
        /// The speed comes from the condition when not NaN, otherwise from the single PCP. If
        /// neither gives a value, no line is added.
        /// </summary>
        private static void AddPcpOperatingSpeed(WellHead wellHead, WellOptimizerOperation wellOptimizedOperation, string indent, StringBuilder sbToChange)
        {
            // add operating speed to output
            var pcpwellhead = wellHead;
            if (!pcpwellhead.IsPcpWell)
            {
                return;
            }
            var boundary = wellOptimizedOperation.BoundaryConditions.FirstOrDefault(b => b.BoundaryNode.DurableId == pcpwellhead.DurableId);
            double speed = double.NaN;
            if (boundary != null && boundary.PCPOperatingSpeed.IsNotNaN())
            {
                speed = boundary.PCPOperatingSpeed;
            }
            else
            {
                var pcp = pcpwellhead.SinglePcp;
                if (pcp != null)
                {
                    speed = pcp.OperatingSpeed;
                }
            }
            if (speed.IsNotNaN())
            {
                var formattedSpeed = EngineHelper.Format(Engine.OutputFileLines.PCPOperatingSpeed, UnitConstants.ARC, speed, exponential: false, indent: "");
                var resultSpeed = indent + "output well '" + pcpwellhead.Name + "' @ p " + formattedSpeed + ";";
                sbToChange.AppendLine(resultSpeed);
            }
        }

        /// <summary>
        /// The bean size comes from the condition when not NaN, otherwise from the single choke. If
        /// neither gives a value, no line is added.
        /// </summary>
        private static void AddChokeBeanSize(WellHead wellHead, WellOptimizerOperation wellOptimizedOperation, string indent, StringBuilder sbToChange)
        {
            // add bean size to output
            var chokewellhead = wellHead;
            if (!chokewellhead.IsChokeWell)
            {
                return;
            }
            var boundary = wellOptimizedOperation.BoundaryConditions.FirstOrDefault(b => b.BoundaryNode.DurableId == chokewellhead.DurableId);
            double beanSize = double.NaN;
            if (boundary != null && boundary.BeanSize.IsNotNaN())
            {
                beanSize = boundary.BeanSize;
            }
            else
            {
                var choke = chokewellhead.SingleChoke;
                if (choke != null)
                {
                    beanSize = choke.BeanSize;
                }
            }
            if (beanSize.IsNotNaN())
            {
                var formattedbeanSize = EngineHelper.Format(Engine.OutputFileLines.WellheadBeanSize, UnitConstants.BeanSize, beanSize, exponential: false, indent: "");
                var resultbeanSize = indent + "output well '" + chokewellhead.Name + "' @ p " + formattedbeanSize + ";";
                sbToChange.AppendLine(resultbeanSize);
            }
        }
    }
}
