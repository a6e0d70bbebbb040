/*
 * Decides which way a system-performance branch runs between a perforation junction node and the
 * bottom of a tubing string in a concentric-string well. The static Create factory picks one of
 * two derived modelers, depending on whether the inner string is shorter than the outer one. The
 * constructor checks support and, only when the branch is supported, captures packer, perforation
 * and boundary-condition facts from the shared branch collection. UpdateFlowDirection then
 * classifies the perforation depth, lets the protected step set the branch endpoints, and finally
 * applies any defined DirectionType to the branch's from and to nodes.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric
{
    using SysPerformanceBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

    internal abstract class SysPerfBranchModelerAbstract
    {
        // ReSharper disable InconsistentNaming
        protected enum PerfPositionTypes
        {
            /// <summary>
            /// Positions are measured against the bottoms of the shorter and longer strings, as
            /// DefinePrfPosition assigns them. BetweenInnerOuter is the field's starting value and
            /// stays in place whenever neither test there matches.
            /// </summary>
            AboveShorterTubing,

            BetweenInnerOuter,

            AboveOuter,

            BelowLongerTubing
        }

        /// <summary>
        /// Undefined is the default zero value, so UpdateDirection leaves the endpoints as the
        /// protected step set them unless something assigns another member.
        /// </summary>
        protected enum DirectionTypes
        {
            Undefined,

            FromPerfToBottom,

            FromBottomToPerf
        }

        /// <summary>
        /// Picks the perforation depth that FlowPosition returns: Top, the default zero value,
        /// gives TopPerf and Bottom gives BottomPerf.
        /// </summary>
        protected enum FlowingPositionTypes
        {
            Top,

            Bottom,
        }

        // ReSharper restore InconsistentNaming

        private readonly SysPerformanceBranch branch;

        private readonly SysPerformanceBranches branches;

        private readonly IWellTubingInfo wellTubingInfo;

        private bool isValid;

        private PerfPositionTypes perfPosition = PerfPositionTypes.BetweenInnerOuter;

        private DirectionTypes directionType;

        private FlowingPositionTypes flowingPosition;

        /// <summary>
        /// These fields are set only when the constructor finds the branch supported; otherwise
        /// they keep their defaults, and perfsBelowTubing stays null.
        /// </summary>
        private readonly FlowDirectionType perforationFlowType;

        /// <summary>
        /// Holds a deferred LINQ query, so the perforation nodes are filtered against
        /// BottomLongerTubing again on each enumeration.
        /// </summary>
        private readonly IEnumerable<PerforationFlowPathNode> perfsBelowTubing;

        private readonly bool wellHasPackers;

        private readonly bool wellHasCasingFlow;

        private readonly bool wellHasSecondaryFlow;

        private readonly bool wellHasMainFlow;

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }

            private set
            {
                this.isValid = value;
            }
        }

        protected SysPerformanceBranch Branch
        {
            get
            {
                return this.branch;
            }
        }

        /// <summary>
        /// Read from the base constructor through IsSupported, so an override runs before any
        /// derived constructor body and cannot rely on fields that body sets.
        /// </summary>
        protected abstract bool IsFlowStatusSupported { get; }

        protected SysPerfBranchModelerAbstract(
            SysPerformanceBranch branch,
            SysPerformanceBranches branches)
        {
            this.branch = branch;
            this.branches = branches;
            this.wellTubingInfo = branches.WellTubingInfo;
            // IsSupported reaches PerforationNode and TubingBottomJunctionNode through Branch, so
            // branch must be assigned first; the facts below are computed only when the result is
            // true.
            this.IsValid = this.IsSupported(this.Branches);

            if (this.IsValid)
            {
                // A packer counts when its depth is at or above the top of this perforation,
                // within DataHelper's tolerance. For example, with TopPerf 2000 a packer at 1950
                // counts and one at 2050 does not.
                this.wellHasPackers = this.Branches.Packers.Any(t => DataHelper.AlmostLessThanOrEqualTo(t.Location.Depth, this.PerforationNode.TopPerf));
                // Collects perforation nodes from every flow path whose top lies at or below the
                // bottom of the longer string.
                this.perfsBelowTubing = this.Branches.FlowPaths
                    .SelectMany(f => f.OfType<PerforationFlowPathNode>())
                    .Where(s => DataHelper.AlmostGreaterThanOrEqualTo(s.TopPerf, this.TubingInfo.BottomLongerTubing));

                this.wellHasCasingFlow = this.Branches.WellHasCasingFlow;
                this.wellHasMainFlow = this.Branches.WellHasMainFlow;
                this.wellHasSecondaryFlow = this.Branches.WellHasSecondaryFlow;

                var boundaryCondition = this.Branches.GetPerforationBoundaryCondition(this.PerforationNode);
                this.perforationFlowType = boundaryCondition.FlowDirectionType;
            }
        }

        protected IFlowPathNode JunctionPerfFlowPathNode
        {
            get
            {
                return this.Branch.JunctionPerfFlowPathNode;
            }
        }

        protected PerforationFlowPathNode PerforationNode
        {
            get
            {
                return this.Branch.PerforationNode;
            }
        }

        protected IFlowPathNode TubingBottomJunctionNode
        {
            get
            {
                return this.Branch.TubingBottomJunctionNode;
            }
        }

        protected SysPerformanceBranches Branches
        {
            get
            {
                return this.branches;
            }
        }

        protected IWellTubingInfo TubingInfo
        {
            get
            {
                return this.wellTubingInfo;
            }
        }

        /// <summary>
        /// Gets the top perf.
        /// </summary>
        /// <value>
        /// The top perf.
        /// </value>
        protected double TopPerf
        {
            get
            {
                return this.PerforationNode.TopPerf;
            }
        }

        /// <summary>
        /// Gets the bottom perf.
        /// </summary>
        /// <value>
        /// The bottom perf.
        /// </value>
        protected double BottomPerf
        {
            get
            {
                return this.PerforationNode.BottomPerf;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [all tubings are injection].
        /// </summary>
        /// <value>
        /// <c>true</c> if [all tubings are injection]; otherwise, <c>false</c>.
        /// </value>
        protected bool AllTubingsAreInjection
        {
            get
            {
                // True only when the casing and both the first and second tubing are all marked as
                // injection.
                return this.CasingFlowType == FlowDirectionType.Injection
                       && this.TubingInfo.FirstTubing.FlowDirectionType == FlowDirectionType.Injection
                       && this.TubingInfo.SecondTubing.FlowDirectionType == FlowDirectionType.Injection;
            }
        }

        protected PerfPositionTypes PerfPosition
        {
            get
            {
                return this.perfPosition;
            }

            set
            {
                this.perfPosition = value;
            }
        }

        protected DirectionTypes DirectionType
        {
            get
            {
                return this.directionType;
            }

            set
            {
                this.directionType = value;
            }
        }

        protected FlowingPositionTypes FlowingPosition
        {
            get
            {
                return this.flowingPosition;
            }

            set
            {
                this.flowingPosition = value;
            }
        }

        private double FlowPosition
        {
            get
            {
                if (this.FlowingPosition != FlowingPositionTypes.Bottom)
                {
                    return this.PerforationNode.TopPerf;
                }

                return this.PerforationNode.BottomPerf;
            }
        }

        protected FlowDirectionType CasingFlowType
        {
            get
            {
                return this.TubingInfo.Casing.FlowDirectionType;
            }
        }

        protected FlowDirectionType OuterFlowType
        {
            get
            {
                return this.TubingInfo.OuterTubing.FlowDirectionType;
            }
        }

        protected FlowDirectionType InnerFlowType
        {
            get
            {
                return this.TubingInfo.InnerTubing.FlowDirectionType;
            }
        }

        /// <summary>
        /// Gets the type of the perforation flow.
        /// </summary>
        /// <value>
        /// The type of the perforation flow.
        /// </value>
        protected FlowDirectionType PerforationFlowType
        {
            get
            {
                return this.perforationFlowType;
            }
        }

        /// <summary>
        /// Gets the perfs below the longest tubing.
        /// </summary>
        /// <value>
        /// The perfs below longest tubing.
        /// </value>
        protected IEnumerable<PerforationFlowPathNode> PerfsBelowTubing
        {
            get
            {
                return this.perfsBelowTubing;
            }
        }

        private bool HasPackers
        {
            get
            {
                return this.wellHasPackers;
            }
        }

        private bool HasCasingFLow
        {
            get
            {
                return this.wellHasCasingFlow;
            }
        }

        private bool HasSecondaryFlow
        {
            get
            {
                return this.wellHasSecondaryFlow;
            }
        }

        private bool HasMainFlow
        {
            get
            {
                return this.wellHasMainFlow;
            }
        }

        /// <summary>
        /// The subclass is chosen from InnerIsShorterThanOuter alone; the returned modeler's
        /// IsValid may still be false.
        /// </summary>
        public static SysPerfBranchModelerAbstract Create(SysPerformanceBranch branch, SysPerformanceBranches branches)
        {
            if (branches.WellTubingInfo.InnerIsShorterThanOuter)
            {
                return new InnerShorterThanOuter(branch, branches);
            }

            return new InnerLongerThanOuter(branch, branches);
        }

        /// <summary>
        /// Updates the flow direction.
        /// </summary>
        public void UpdateFlowDirection()
        {
            // Order matters: the perforation is classified first, the protected step then sets
            // endpoints, and UpdateDirection last overwrites those endpoints whenever
            // DirectionType is not Undefined.
            this.DefinePrfPosition();
            this.UpdateFlowDirectionProtected();
            this.UpdateDirection();
        }

        /// <summary>
        /// Sets endpoints directly from the perforation's TopPerf. When the inner string is longer,
        /// it acts only if this split is the last of the stacked splits inside the range between
        /// the two tubing bottoms.
        /// </summary>
        protected virtual void UpdateFlowDirectionProtected()
        {
            //// Get the different flow branches between the perforations and the tubing
            var splitPerfs = this.PerforationNode.Perforation.GetOrderedSplitPerforationFlowPathNodes().ToList();

            // A null range throws before any filtering; a split is kept only if both its top and
            // its bottom fall within the range.
            var longShort = this.TubingInfo.ShortLongRange;
            if (longShort == null)
            {
                throw new ArgumentNullException(Language.NodeIsInNoSubString);
            }

            // Get the perfs in between the longest and shortest perf
            splitPerfs = splitPerfs.Where(p => longShort.IsWithin(p.TopPerf) && longShort.IsWithin(p.BottomPerf)).ToList();

            // In the case of injection perfs stacked the reverse injection one is always the last one
            bool isTheLastPerf = this.PerforationNode.IndexSplit == splitPerfs.Count - 1;

            // isTheLastPerf compares IndexSplit with the last index of the filtered list. With
            // three splits kept it is true only for IndexSplit 2, and with none kept only for -1;
            // the inner-shorter path ignores it.
            if (this.TubingInfo.InnerIsShorterThanOuter)
            {
                CompleteForInnerShorter();
                return;
            }

            // Only update the branch when the perf is the last layer of stacked perfs
            if (isTheLastPerf)
            {
                CompleteForInnerLonger();
            }
        }

        /// <summary>
        /// Reclassifies only at the two extremes. A perforation that straddles the shorter bottom,
        /// or lies between the two bottoms, keeps the current PerfPosition, which is not reset
        /// between calls.
        /// </summary>
        protected virtual void DefinePrfPosition()
        {
            //// Perforation defined above or in between concentric strings

            //// Gather the bottomshortertubing
            double bottomShortTubingDepth = this.TubingInfo.BottomShorterTubing;

            //// Gather the bottomlongertubing
            double bottomLongerTubingDepth = this.TubingInfo.BottomLongerTubing;

            //// If the perforation is above the shorter tubing or its below the longer tubing
            //// then the tubing arrangement above the perf it the 'right' model to use
            //// The alternate configuration will be chosen when connecting lower in the tubing hierachy
            if (DataHelper.AlmostLessThan(this.TopPerf, bottomShortTubingDepth) && DataHelper.AlmostLessThanOrEqualTo(this.BottomPerf, bottomShortTubingDepth))
            {
                // Example with the shorter bottom at 2000 and the longer at 2500: top 1800 and
                // bottom 1950 give AboveShorterTubing, while top 1900 and bottom 2100 match
                // neither test.
                this.PerfPosition = PerfPositionTypes.AboveShorterTubing;
            }
            else if (DataHelper.AlmostGreaterThanOrEqualTo(this.TopPerf, bottomLongerTubingDepth))
            {
                // With the same depths, any top at 2500 or deeper gives BelowLongerTubing.
                this.PerfPosition = PerfPositionTypes.BelowLongerTubing;
            }
        }

        /// <summary>
        /// Updates the direction.
        /// </summary>
        protected void UpdateDirection()
        {
            // The perforation end uses FlowPosition, so FlowingPosition chooses the top or bottom
            // perf depth; the tubing end always uses the junction's MD.
            switch (this.DirectionType)
            {
                case DirectionTypes.FromPerfToBottom:
                    this.Branch.SetFromNode(this.JunctionPerfFlowPathNode.Name, this.FlowPosition);
                    this.Branch.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    break;
                case DirectionTypes.FromBottomToPerf:
                    this.Branch.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    this.Branch.SetToNode(this.JunctionPerfFlowPathNode.Name, this.FlowPosition);
                    break;
                // Keeps whatever endpoints the protected step already set.
                case DirectionTypes.Undefined:
                    return;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The base version rejects perforations that reach below the longer string. Like
        /// IsFlowStatusSupported, it is called during base construction.
        /// </summary>
        protected virtual bool CanHandlePerfBelowLongerBottom()
        {
            return false;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: flow status, concentric string, a
        /// tubing-bottom junction on the inner or outer string, then perforation depth.
        /// </summary>
        private bool IsSupported(SysPerformanceBranches branches)
        {
            if (!this.IsFlowStatusSupported)
            {
                return false;
            }

            var wellTubingInfo = branches.WellTubingInfo;

            if (!wellTubingInfo.IsConcentricString)
            {
                return false;
            }

            //// Casing is not supported
            bool conditionsMet = this.TubingBottomJunctionNode.IsOuterTubingBottomNode 
                || this.TubingBottomJunctionNode.IsInnerTubingBottomNode;
            if (!conditionsMet)
            {
                return false;
            }

            // Example: with the longer bottom at 2500, a bottom perf of 2500 passes, but 2520
            // fails unless CanHandlePerfBelowLongerBottom returns true.
            var longerTubingBottomDepth = wellTubingInfo.BottomLongerTubing;
            return !DataHelper.AlmostGreaterThan(this.PerforationNode.BottomPerf, longerTubingBottomDepth)
                    || this.CanHandlePerfBelowLongerBottom();
        }

        /// <summary>
        /// A packer at or above the top perf makes flow run from the perforation junction to the
        /// tubing bottom; without one the branch runs the other way. Both cases use TopPerf and the
        /// junction MD.
        /// </summary>
        private void CompleteForInnerLonger()
        {
            bool flowFromPerfToBottom = false;

            if (this.HasPackers)
            {
                flowFromPerfToBottom = true;
            }

            if (flowFromPerfToBottom)
            {
                this.Branch.SetFromNode(this.JunctionPerfFlowPathNode.Name, this.PerforationNode.TopPerf);
                this.Branch.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
            }
            else
            {
                this.Branch.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                this.Branch.SetToNode(this.JunctionPerfFlowPathNode.Name, this.PerforationNode.TopPerf);
            }
        }

        /// <summary>
        /// Same rule as CompleteForInnerLonger, but it is reached for every split when the inner
        /// string is shorter, with no last-split check.
        /// </summary>
        private void CompleteForInnerShorter()
        {
            bool flowFromPerfToTubingBottom = false;

            if (this.HasPackers)
            {
                flowFromPerfToTubingBottom = true;
            }

            if (flowFromPerfToTubingBottom)
            {
                this.Branch.SetFromNode(this.JunctionPerfFlowPathNode.Name, this.PerforationNode.TopPerf);
                this.Branch.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
            }
            else
            {
                this.Branch.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                this.Branch.SetToNode(this.JunctionPerfFlowPathNode.Name, this.PerforationNode.TopPerf);
            }
        }
    }
}
