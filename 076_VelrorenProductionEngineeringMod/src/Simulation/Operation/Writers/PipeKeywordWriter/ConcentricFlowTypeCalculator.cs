/*
 * Decides, for a concentric completion, which flow regime a pipe segment between two flow-path
 * nodes has and which two well strings bound it, then answers section lookups from those strings.
 * CalculateFlowType must run first. It classifies the segment's depth against the tubing bottoms
 * and the tail pipe range, then branches on the section type to set FlowType, InnerWellString and
 * CurrentWellString. FirstSection and SecondSection later read those two strings and return the
 * tubing section found at the midpoint of a depth list. The strings stay stored between calls, so
 * each lookup reflects the most recent calculation.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    public class ConcentricFlowTypeCalculator : FlowTypeCalculator
    {
        #region Private

        private WellString innerWellString;
        private WellString outerWellString;

        #endregion

        public ConcentricFlowTypeCalculator(PipeKeywordInfo pipeKeywordInfo) : base(pipeKeywordInfo)
        {
        }

        /// <summary>
        /// Node position is always detected first, even for the Tubing case, which does not read
        /// it, because the Casing and SecondTubing branches depend on it. The default branch sets
        /// enNoFlow without assigning either well string, so both keep the values from an earlier
        /// call or stay null.
        /// </summary>
        public override void CalculateFlowType()
        {
            DetectNodePosition();
            switch(TubingSectionsType)
            {
                case global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType.Casing:
                    CalculateSection4CasingType();
                    break;
                case global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType.Tubing:
                    FlowType = TubularFlowType.enTubularFlow;
                    InnerWellString = WellTubingInfo.InnerTubing;
                    CurrentWellString = InnerWellString;
                    break;
                case global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType.SecondTubing:
                    CalculateSection4OuterTubingType();
                    break;
                default:
                    FlowType = TubularFlowType.enNoFlow;
                    break;
            }
        }

        /// <summary>
        /// Classifies the segment by depth. The tail pipe path runs when there is a tail pipe, its
        /// range is known and the lower node is deeper than BottomLongerTubing; the first ordered
        /// node's MD then chooses between InTailPipe, BelowTailPipe and InGap. Otherwise only
        /// LowerNodeDepth against BottomLongerTubing is used. Example: BottomLongerTubing 2000,
        /// tail pipe 2050 to 2100, LowerNodeDepth 2080. A first node at 2060 gives InTailPipe; one
        /// at 2020 gives InGap, because 2080 is short of the range end 2100.
        /// </summary>
        private void DetectNodePosition()
        {
            // in tail pipe range
            if(WellTubingInfo.HasTailPipe && WellTubingInfo.TailPipeRange != null && DataHelper.AlmostGreaterThan(LowerNodeDepth, WellTubingInfo.BottomLongerTubing))
            {
                if(WellTubingInfo.TailPipeRange.IsWithin(OrderedNodes.First().MD))
                {
                    NodePosition = NodePositionType.InTailPipe;
                }
                else if(DataHelper.AlmostGreaterThanOrEqualTo(LowerNodeDepth, WellTubingInfo.TailPipeRange.End))
                {
                    NodePosition = NodePositionType.BelowTailPipe;
                }
                else
                {
                    //just mid area, not inside any range
                    NodePosition = NodePositionType.InGap;
                }
                // Returning here keeps the tail pipe result from being overwritten by the fallback
                // classification below.
                return;
            }
            // above bottomLongerTubing And outside tailpipe
            NodePosition = DataHelper.AlmostGreaterThanOrEqualTo(LowerNodeDepth, WellTubingInfo.BottomLongerTubing) ? NodePositionType.BelowBottomLongerTubing : NodePositionType.InAnnulus;
        }

        /// <summary>
        /// The casing is always the inner bound for a casing section. BelowBottomLongerTubing has
        /// no case here and reaches the default, which throws ArgumentOutOfRangeException.
        /// </summary>
        private void CalculateSection4CasingType()
        {
            InnerWellString = WellTubingInfo.Casing;
            switch(NodePosition)
            {
                case NodePositionType.InAnnulus:
                    FlowType = TubularFlowType.enAnnularFlow;
                    // Above BottomShorterTubing the outer tubing is used. At or below it,
                    // OuterTubing is chosen when the inner tubing is the shorter one, otherwise
                    // InnerTubing.
                    CurrentWellString = DataHelper.AlmostLessThan(LowerNodeDepth, WellTubingInfo.BottomShorterTubing) ? WellTubingInfo.OuterTubing : (WellTubingInfo.InnerIsShorterThanOuter ? WellTubingInfo.OuterTubing : WellTubingInfo.InnerTubing);
                    break;
                case NodePositionType.InTailPipe:
                    FlowType = TubularFlowType.enAnnularFlow;
                    CurrentWellString = WellTubingInfo.InnerTubing;
                    break;
                case NodePositionType.InGap:// flow type for section4casing in dual string is same as mid pipe
                case NodePositionType.BelowTailPipe:
                    FlowType = TubularFlowType.enTubularFlowNoTubing;
                    CurrentWellString = InnerWellString;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private WellString InnerWellString
        {
            get { return innerWellString; }
            set { innerWellString = value; }
        }

        /// <summary>
        /// CurrentWellString is stored in the outerWellString field. FirstSection reads it, while
        /// SecondSection reads InnerWellString.
        /// </summary>
        private WellString CurrentWellString
        {
            get { return outerWellString; }
            set { outerWellString = value; }
        }

        /// <summary>
        /// Only the first and last depths in dList are read, and any values in between are ignored.
        /// The lookup depth is their midpoint, so points 1200, 1250, 1180 give (1180 + 1200) / 2 =
        /// 1190. An empty dList makes First() throw InvalidOperationException.
        /// </summary>
        private TubingSection FindTubingSection(WellString wellString, IEnumerable<double> dList)
        {
            var minD = Math.Min(dList.First(), dList.Last());
            var maxD = Math.Max(dList.First(), dList.Last());
            var depth = (minD + maxD)/2d;
            var tubingAtDepth = wellString.GetTubingAtDepth(depth, true);
            return tubingAtDepth;
        }

        /// <summary>
        /// As in the casing branch, BelowBottomLongerTubing has no case and reaches the default,
        /// which throws.
        /// </summary>
        private void CalculateSection4OuterTubingType()
        {
            switch(NodePosition)
            {
                // target fluid is in annulus
                case NodePositionType.InAnnulus:
                    // first case, both node top and node bottom are inside of tubing shoe
                    if(DataHelper.AlmostLessThan(LowerNodeDepth, WellTubingInfo.BottomShorterTubing))
                    {
                        // Above BottomShorterTubing the flow is annular between the two tubings:
                        // InnerTubing is the current string and OuterTubing the inner bound.
                        FlowType = TubularFlowType.enAnnularFlowInnerOuter;
                        CurrentWellString = WellTubingInfo.InnerTubing;
                        InnerWellString = WellTubingInfo.OuterTubing;
                    }
                    else
                    {
                        // second case, node bottom is inside of tubing shoe, node top is below tubing shoe
                        if(WellTubingInfo.InnerIsShorterThanOuter)
                        {
                            // When the inner tubing is the shorter one, both strings are set to
                            // OuterTubing and the flow is tubular.
                            FlowType = TubularFlowType.enTubularFlow;
                            CurrentWellString = WellTubingInfo.OuterTubing;
                            InnerWellString = CurrentWellString;
                        }
                        else
                        {
                            // Otherwise the casing becomes the inner bound and InnerTubing the
                            // current string.
                            FlowType = TubularFlowType.enAnnularFlowInnerOuter;
                            InnerWellString = WellTubingInfo.Casing;
                            CurrentWellString = WellTubingInfo.InnerTubing;
                        }
                    }
                    break;
                // target fluid is in tubing, but part of or all tubing have nothing as in gap or below tail pipies
                case NodePositionType.InGap:
                case NodePositionType.BelowTailPipe:
                    // In the gap or below the tail pipe, both strings are the casing.
                    FlowType = TubularFlowType.enTubularFlow;
                    InnerWellString = WellTubingInfo.Casing;
                    CurrentWellString = InnerWellString;
                    break;
                // target fluid is in tubing, but the node top is inside of tail pipie
                case NodePositionType.InTailPipe:
                    FlowType = TubularFlowType.enTubularFlow; // for dual string, mid tubing has same flow type as in tailpipe
                    InnerWellString = WellTubingInfo.InnerTubing;
                    CurrentWellString = InnerWellString;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override TubingSection FirstSection(IEnumerable<double> points)
        {
            return FindTubingSection(CurrentWellString, points);
        }

        public override TubingSection SecondSection(IEnumerable<double> points)
        {
            return FindTubingSection(InnerWellString, points);
        }

        /// <summary>
        /// Concentric segments report that no pipe keyword can be generated, whereas the
        /// dual-string calculator reports true.
        /// </summary>
        public override bool CanGeneratePipeKeyword => false;
    }
}
