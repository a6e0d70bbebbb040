/*
 * Decides, for a dual-string completion, which flow regime a pipe segment has and which well
 * strings bound it, then answers section lookups at the midpoint of a depth list.
 * CalculateFlowType must run before the lookups. It first classifies the segment's position,
 * scanning the segment's points when any exist, then sets FlowType, FirstWellString and
 * SecondWellString by section type. FirstSection reads SecondWellString and SecondSection reads
 * FirstWellString, so for a casing section the tubing comes back first and the casing second.
 * Unlike the concentric calculator, this one reports that a pipe keyword can be generated.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    public class DualStringFlowTypeCalculator : FlowTypeCalculator
    {
        #region Private

        private WellString firstWellString;
        private WellString secondWellString;

        #endregion

        public DualStringFlowTypeCalculator(PipeKeywordInfo pipeKeywordInfo) : base(pipeKeywordInfo)
        {
        }

        /// <summary>
        /// The Tubing and SecondTubing cases point both strings at the same tubing, so both section
        /// lookups return a section of that tubing. The default case sets enNoFlow and leaves both
        /// strings as they were.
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
                    FirstWellString = WellTubingInfo.FirstTubing;
                    SecondWellString = FirstWellString;
                    break;
                case global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType.SecondTubing:
                    FlowType = TubularFlowType.enTubularFlow;
                    SecondWellString = WellTubingInfo.SecondTubing;
                    FirstWellString = SecondWellString;
                    break;
                default:
                    FlowType = TubularFlowType.enNoFlow;
                    break;
            }
        }

        /// <summary>
        /// The point scan returns at the first point that does not sit on a tail pipe range
        /// boundary. A point inside the range gives InTailPipe, one deeper than its end gives
        /// BelowTailPipe, and one above its start gives InGap or InAnnulus depending on
        /// BottomFirstTubing. Example: tail pipe 2050 to 2100, BottomFirstTubing 2000, points 2050
        /// then 2030. The point at 2050 is skipped; 2030 is above 2050 and deeper than 2000, so the
        /// result is InGap. If every point sits on a boundary, the first-node check below decides.
        /// </summary>
        private void DetectNodePosition()
        {
            // in tail pipe range
            if(WellTubingInfo.HasTailPipe && WellTubingInfo.TailPipeRange != null && DataHelper.AlmostGreaterThan(LowerNodeDepth, WellTubingInfo.BottomLongerTubing))
            {
                // when there are some points or control point in node
                if(Points != null && Points.Any())
                {
                    foreach (var nodePointOrControlPoint in Points)
                    {
                        if (WellTubingInfo.TailPipeRange.IsWithinExcludingStartEnd(nodePointOrControlPoint))
                        {
                            NodePosition = NodePositionType.InTailPipe;
                            return; //return when find a point belongs to tailpipe
                            // just check whether there is a point in tailpipe range, ignore if the size of the point to tailpipe range
                        }
                        if (DataHelper.AlmostGreaterThan(nodePointOrControlPoint, WellTubingInfo.TailPipeRange.End))
                        {
                            NodePosition = NodePositionType.BelowTailPipe;
                            return;
                        }
                        // Reached only for points that are neither strictly inside the range nor
                        // past its end. Those that are also not above the start lie on a range
                        // boundary and are skipped.
                        if (!DataHelper.AlmostLessThan(nodePointOrControlPoint, WellTubingInfo.TailPipeRange.Start))
                        {
                            continue;
                        }
                        if (DataHelper.AlmostGreaterThan(nodePointOrControlPoint, WellTubingInfo.BottomFirstTubing))
                        {
                            NodePosition = NodePositionType.InGap;
                            return; //return when find a point below the first tubing bottom, a gap
                        }
                        if (DataHelper.AlmostLessThanOrEqualTo(nodePointOrControlPoint, WellTubingInfo.BottomFirstTubing))
                        {
                            NodePosition = NodePositionType.InAnnulus;
                            return; //return when find a point above the first tubing bottom
                        }
                    }
                }
                // Fallback for when there are no points or none of them returned: the first
                // ordered node's MD decides, as in the concentric calculator.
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
                    NodePosition = NodePositionType.InGap;
                }
                return;
            }
            // above bottomLongerTubing And outside tailpipe
            NodePosition = DataHelper.AlmostGreaterThanOrEqualTo(LowerNodeDepth, WellTubingInfo.BottomLongerTubing) ? NodePositionType.BelowBottomLongerTubing : NodePositionType.InAnnulus;
        }
        
        /// <summary>
        /// The casing is always the first string for a casing section. BelowBottomLongerTubing has
        /// no case here and reaches the default, which throws ArgumentOutOfRangeException.
        /// </summary>
        private void CalculateSection4CasingType()
        {

            FirstWellString = WellTubingInfo.Casing;
            switch(NodePosition)
            {
                case NodePositionType.InAnnulus:
                    FlowType = TubularFlowType.enAnnularFlow;
                    // Above BottomShorterTubing the second tubing is paired with the casing. At or
                    // below it, OuterTubing is used when the inner tubing is the shorter one,
                    // otherwise InnerTubing.
                    SecondWellString = DataHelper.AlmostLessThan(LowerNodeDepth, WellTubingInfo.BottomShorterTubing) ? WellTubingInfo.SecondTubing : (WellTubingInfo.InnerIsShorterThanOuter ? WellTubingInfo.OuterTubing : WellTubingInfo.InnerTubing);
                    break;

                //because of flow is at opposite direction, In tailpipe in multi string keep this same as annulus
                case NodePositionType.InTailPipe:
                    FlowType = TubularFlowType.enAnnularFlow; //ReverseOne
                    SecondWellString = WellTubingInfo.FirstTubing;  //ReverseOne
                    break;
                case NodePositionType.InGap:// flow type for section4casing in dual string is same as mid pipe
                case NodePositionType.BelowTailPipe:
                    // As in the tail pipe case, the first tubing is paired with the casing; only
                    // FlowType differs between the two.
                    FlowType = TubularFlowType.enTubularFlowNoTubing;
                    SecondWellString = WellTubingInfo.FirstTubing;//ReverseOne
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private WellString FirstWellString
        {
            get { return firstWellString; }
            set { firstWellString = value; }
        }

        private WellString SecondWellString
        {
            get { return secondWellString; }
            set { secondWellString = value; }
        }

        /// <summary>
        /// Reads only the first and last depths and looks up the tubing at their midpoint, so 3000
        /// and 2900 give 2950. An empty list makes First() throw InvalidOperationException.
        /// </summary>
        private TubingSection FindTubingSection(WellString ws, IEnumerable<double> dList)
        {
            var minD = Math.Min(dList.First(), dList.Last());
            var maxD = Math.Max(dList.First(), dList.Last());
            var depth = (minD + maxD)/2d;
            var tubingAtDepth = ws.GetTubingAtDepth(depth, true);
            return tubingAtDepth;
        }

        /// <summary>
        /// Returns a section from SecondWellString, which is the tubing when the section type is
        /// Casing.
        /// </summary>
        public override TubingSection FirstSection(IEnumerable<double> points)
        {
            return FindTubingSection(SecondWellString, points);
        }

        public override TubingSection SecondSection(IEnumerable<double> points)
        {
            return FindTubingSection(FirstWellString, points);
        }

        public override bool CanGeneratePipeKeyword => true;
    }
}
