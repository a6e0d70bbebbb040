/*
 * Turns one perforation node of a flow path into segment text for the writer. The constructor
 * reads the perforation, its well head, the flow type and which way depth runs toward the well
 * head. GenerateSegmentLines then splits the perforated interval at casing and tubing ends and
 * emits profile and survey lines for each piece. Calls must run in this order: construct,
 * optionally SetTubularFlowType, then GenerateSegmentLines, which fills GeneratedSegmentLines and
 * NextNodeProcessed. Tubing and casing sections that get written are marked in the visited
 * dictionary the caller passes in, and the tubing at the perforation depth is removed from it
 * afterwards.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// One instance handles one perforation node, and its public results are only meaningful after
    /// GenerateSegmentLines has run.
    /// </summary>
    internal class PerforationSegmentLinesGenerator
    {
        #region Constructor

        /// <summary>
        /// firstNode must be a PerforationFlowPathNode, or the constructor throws
        /// ArgumentNullException. secondNode may be null, which turns off the depth-based direction
        /// guess and the NextNodeProcessed check. All flow path and writer queries run here, so
        /// those objects must be ready before construction.
        /// </summary>
        public PerforationSegmentLinesGenerator(FlowPath flowPath,
            FlowPathNode firstNode,
            FlowPathNode secondNode,
            r4lycfs_boabnjrwnc writer,
            IEnumerable<TrajectoryMeasurement> sortedSurveys,
            Dictionary<ModelItem, bool> visitedItems,
            IEnumerable<MeasuredDataPoint> measuredDataPoints)
        {
            #region Parameter Validation
            _writer = writer;
            _flowPath = flowPath;
            _perfNode = firstNode as PerforationFlowPathNode;
            if (_perfNode == null)
            {
                throw new ArgumentNullException();
            }

            _topDepth = _perfNode.TopPerf;
            _bottomDepth = _perfNode.BottomPerf;
            _secondNode = secondNode;
            _sortedSurveys = sortedSurveys;
            _visitedItems = visitedItems;
            _measuredDataPoints = measuredDataPoints;
            #endregion Parameter Validation

            // False means the perforation is missing or has no fluid movement;
            // GeneratedSegmentLines is then already Empty and GenerateSegmentLines does nothing.
            _found = FlowPathTypeAndDepthDirectionAreSet();
        }
        #endregion Constructor

        private bool _found;
        /// <summary>
        /// Stays false unless GenerateSegmentLines ran and the second node's MD exactly equals one
        /// of the generated break depths (plain double equality), which tells the caller that node
        /// was already covered.
        /// </summary>
        public bool NextNodeProcessed { get; private set; }

        /// <summary>
        /// GeneratedSegmentLines for each node that gets processed
        /// </summary>
        public SegmentLinesCollection GeneratedSegmentLines { get; private set; }

        #region private Member
        private readonly r4lycfs_boabnjrwnc _writer;
        private readonly IEnumerable<TrajectoryMeasurement> _sortedSurveys;
        private readonly Dictionary<ModelItem, bool> _visitedItems;
        private readonly IEnumerable<MeasuredDataPoint> _measuredDataPoints;
        private readonly PerforationFlowPathNode _perfNode;
        private readonly FlowPathNode _secondNode;
        private readonly FlowPath _flowPath;
        /// <summary>
        /// Set only when the flow path supplies the direction; a null value becomes false in
        /// _depthDirectionToWellHead.
        /// </summary>
        private bool? _flowDirectionFromNode;
        private TubularFlowType _flowType;
        private Perforation _curPerforation;
        /// <summary>
        /// Path length from the well head to the perforation node as reported by the flow path; the
        /// base for every per-segment depth.
        /// </summary>
        private double _measuredLengthToWellHead;
        /// <summary>
        /// Holds the writer's IsInjection result for the current well head and picks the sign used
        /// when offsetting depths along the perforation.
        /// </summary>
        private bool _producing;
        private WellHead _currentWellHead;
        /// <summary>
        /// When true, break depths are emitted deepest first, offsets along the interval flip sign,
        /// and the section searches receive its negation.
        /// </summary>
        private bool _depthDirectionToWellHead;

        private Perforation Perforation
        {
            get { return _curPerforation; }
            set { _curPerforation = value; }
        }
        private readonly double _topDepth;
        private readonly double _bottomDepth;
        public double TopDepth
        {
            get { return _topDepth; }
        }

        public double BottomDepth
        {
            get { return _bottomDepth; }
        }

        #endregion private Member
        /// <summary>
        /// Will override the default(incorrect) flow type generated perforation
        /// comparing with multi segment well options
        /// </summary>
        /// <param name="flowType"></param>
        public void SetTubularFlowType(TubularFlowType flowType)
        {
            // Replaces the flow type derived in the constructor, including values the constructor
            // would have folded into annular; passing the tubular value makes GenerateSegmentLines
            // produce an empty result.
            _flowType = flowType;
        }

        private bool FlowPathTypeAndDepthDirectionAreSet()
        {
            _flowType = _flowPath.GetFlowTypeFromNode(_perfNode);
            // Any flow type other than tubular is treated as annular, so later code only
            // distinguishes these two.
            if (_flowType != TubularFlowType.enTubularFlow)
            {
                _flowType = TubularFlowType.enAnnularFlow;
            }

            _measuredLengthToWellHead = _flowPath.GetMeasuredLengthToWellHead(_perfNode);
            Perforation = _perfNode.ParentObject as Perforation;

            // A non-perforation parent or a NoMovement perforation yields an empty result and
            // returns before the well head is read, so the direction fields keep their defaults.
            if (Perforation == null
                || Perforation.FluidEntryType == FluidEntryType.NoMovement)
            {
                GeneratedSegmentLines = SegmentLinesCollection.Empty;
                return false;
            }

            _currentWellHead = Perforation.WellString.Borehole.WellHead;
            _producing = _writer.IsInjection(_currentWellHead);

            // If flow direction is not given, try to look at the depth of the immediate node
            if (!_flowPath.IsFlowUp.HasValue
                && _secondNode != null
                && !_currentWellHead.IsAdvancedType()
                && _perfNode.IsDistributedCompletionNode)
            {
                // Example: with a bottom perforation depth of 2050, a second node at 2000 gives
                // true, while one at 2100 or within tolerance of 2050 gives false.
                _depthDirectionToWellHead = !DataHelper.AlmostGreaterThanOrEqualTo(_secondNode.MD, _perfNode.BottomPerf);
            }
            else
            {
                // Otherwise the flow path's own direction for the node is used, and null becomes
                // false.
                _flowDirectionFromNode = _flowPath.GetFlowDirectionFromNode(_perfNode);
                _depthDirectionToWellHead = _flowDirectionFromNode.GetValueOrDefault();
            }
            return true;

        }


        public void GenerateSegmentLines()
        {
            if (_found == false)
            {
                return;
            }

            // The perforation node itself is passed, so the offset is measured from its own MD
            // relative to the interval midpoint.
            double depthAtNode = GetMeasuredLengthToWellHeadForSegmentLineCreation(_perfNode);

            // Sections are gathered for the whole perforated interval, across every tubing string
            // of the current configuration, and handed to the private overload.
            IEnumerable<TubingSection> casings = _currentWellHead.DefaultBorehole.FindCasingSections(_perfNode.TopPerf, _perfNode.BottomPerf, !_depthDirectionToWellHead);
            List<TubingSection> tubings = new List<TubingSection>();
            foreach (WellString tubing in _currentWellHead.DefaultBorehole.TubingWellStringsForCurrentConfiguration)
            {
                IEnumerable<TubingSection> tubingSections = _currentWellHead.DefaultBorehole.FindTubingSections(tubing, _perfNode.TopPerf, _perfNode.BottomPerf, !_depthDirectionToWellHead);
                tubings.AddRange(tubingSections);
            }

            GenerateSegmentLines(casings, tubings, depthAtNode);


            // Reset visited borehole
            var tubing2 = _perfNode.ParentString.GetTubingAtDepth(_perfNode.MD, false, false);
            if (_visitedItems.ContainsKey(tubing2))
            {
                _visitedItems.Remove(tubing2);
            }

            if (_secondNode != null)
            {
                NextNodeProcessed = GeneratedSegmentLines.IdentifiedDepths.Contains(_secondNode.MD);
            }
        }

        private double GetMeasuredLengthToWellHeadForSegmentLineCreation(FlowPathNode node)
        {
            // If perforaiton has no fluid entry-> choked. No need to modify the produced fluid entry point
            if (Perforation.FluidEntryType == FluidEntryType.NoMovement)
            {
                return _measuredLengthToWellHead;
            }

            // The well-head length is shifted by the node's distance from the interval midpoint,
            // plus or minus half the interval. Example: top 1000, bottom 1040, node MD 1000 and
            // well-head length 500 give a length of 40 and a midpoint of 1020. With _producing
            // true this returns 460 when _depthDirectionToWellHead is true and 500 otherwise; with
            // _producing false it returns 540 or 500.
            double length = Math.Abs(_perfNode.TopPerf - _perfNode.BottomPerf);
            double midPoint = (_perfNode.TopPerf + _perfNode.BottomPerf) / 2;
            double depth;
            if (_producing)
            {
                depth = _depthDirectionToWellHead
                    ? _measuredLengthToWellHead + (node.MD - midPoint) - length / 2
                    : _measuredLengthToWellHead - (node.MD - midPoint) - length / 2;
            }
            else
            {
                depth = _depthDirectionToWellHead
                    ? _measuredLengthToWellHead - (node.MD - midPoint) + length / 2
                    : _measuredLengthToWellHead + (node.MD - midPoint) + length / 2;
            }
            return depth;
        }

        private void GenerateSegmentLines(IEnumerable<TubingSection> casings, IEnumerable<TubingSection> tubings, double pathLengthAtNode)
        {
            // Tubular flow produces no perforation segments, whether it was set in the constructor
            // or by SetTubularFlowType.
            if (_flowType == TubularFlowType.enTubularFlow)
            {
                GeneratedSegmentLines = SegmentLinesCollection.Empty;
                return;
            }

            double topPerf = _perfNode.TopPerf;
            double botPerf = _perfNode.BottomPerf;
            DoubleRange bounds = new DoubleRange(topPerf, botPerf);

            StringBuilder segmentStringBuilder = new StringBuilder();

            // Dictionary keys drop duplicate break depths. Both perforation ends are always
            // present, and inner breaks count only when strictly inside the interval.
            Dictionary<double, bool> hashDepth = new Dictionary<double, bool>();
            hashDepth[topPerf] = true;
            hashDepth[botPerf] = true;
            // clnlist starts with all casings and drops each one before its length is computed, so
            // overlap removal compares a casing only with those after it in the list.
            List<TubingSection> clnlist = new List<TubingSection>(casings);

            //Casings depths
            foreach (TubingSection casing in casings)
            {
                clnlist.Remove(casing);
                if (bounds.IsWithinExcludingStartEnd(casing.TopMeasuredDepth))
                {
                    hashDepth[casing.TopMeasuredDepth] = true;
                }

                double length = _writer.GetCasingLengthRemoveOverlap(clnlist, casing);
                if (bounds.IsWithinExcludingStartEnd(casing.TopMeasuredDepth + length))
                {
                    hashDepth[casing.TopMeasuredDepth + length] = true;
                }
            }

            //Tubings depths
            foreach (TubingSection tubular in tubings)
            {
                if (bounds.IsWithinExcludingStartEnd(tubular.TopMeasuredDepth))
                {
                    hashDepth[tubular.TopMeasuredDepth] = true;
                }
                double depth2 = tubular.TopMeasuredDepth + tubular.Length;
                if (bounds.IsWithinExcludingStartEnd(depth2))
                {
                    hashDepth[depth2] = true;
                }
            }

            List<double> dList = new List<double>(hashDepth.Keys);

            // This happens only when the top and bottom perforation depths are equal, e.g. 1500
            // and 1500 give a single key.
            if (dList.Count < 2)
            {
                GeneratedSegmentLines = SegmentLinesCollection.Empty;
                return;
            }

            dList.Sort();

            if (!_currentWellHead.IsTwoTubingConfiguration())
            {
                var sortedTubings = tubings.OrderBy(c => c.InnerDiameter);

                // Walks the inner breaks from deepest to shallowest, so RemoveAt(i) never shifts
                // an index still to be visited. A break is dropped when only one of its
                // neighbouring segment midpoints has tubing and the midpoint of the combined span
                // also has tubing. Example: with breaks 1000, 1010 and 1040, tubing from 1008 to
                // 1040 gives no tubing at 1005, tubing at 1025 and tubing at 1020, so 1010 is
                // removed. Tubing from 1000 to 1008 gives no tubing at 1020, so 1010 is kept.
                for (int i = dList.Count - 2; i >= 1; i--)
                {
                    double topDepth = (dList[i - 1] + dList[i]) / 2;
                    double bottomDepth = (dList[i] + dList[i + 1]) / 2;
                    bool isInnerTubingInTopSegmet = r4lycfs_boabnjrwnc.GetTubingSectionsAtDepth(sortedTubings, topDepth).Any();
                    bool isInnerTubingInBottomSegmet = r4lycfs_boabnjrwnc.GetTubingSectionsAtDepth(sortedTubings, bottomDepth).Any();

                    if (isInnerTubingInTopSegmet != isInnerTubingInBottomSegmet)
                    {
                        // remove segment break between them ONLY if at a certain point in between (in not both cases should the depth be articulated)
                        // the innder string exists on the production path (but not both)

                        double mid = (dList[i - 1] + dList[i + 1]) / 2;
                        bool innerTubingInMid = r4lycfs_boabnjrwnc.GetTubingSectionsAtDepth(sortedTubings, mid).Any();
                        if (innerTubingInMid)
                        {
                            dList.RemoveAt(i);
                        }
                    }
                }
            }

            // Reversal orders the segments deepest first. The loop takes Min and Max, so each
            // segment's extent is unchanged, but Points and the order of emitted lines follow this
            // list.
            if (_depthDirectionToWellHead)
            {
                dList.Reverse();
            }

            double currentMeasuredDepthForPerforation = 0.0f;
            var wellTubingInfo = _writer.GetWellTubingInfo(_currentWellHead.DefaultBorehole);
            for (int i = 0; i < dList.Count - 1; i++)
            {
                double top = Math.Min(dList[i], dList[i + 1]);
                double bottom = Math.Max(dList[i], dList[i + 1]);
                double depthBetweenSurveys = (top + bottom) / 2;

                // Sections are ordered by inner diameter, so FirstOrDefault picks the narrowest
                // tubing and casing covering the segment midpoint. A segment with neither is
                // skipped and adds nothing to the accumulated length.
                IEnumerable<TubingSection> tubingBoreHoleAtdepth = r4lycfs_boabnjrwnc.GetTubingSectionsAtDepth(tubings.OrderBy(c => c.InnerDiameter), depthBetweenSurveys);
                TubingSection tubingSection = tubingBoreHoleAtdepth.FirstOrDefault();
                TubingSection casingSection = r4lycfs_boabnjrwnc.GetTubingSectionsAtDepth(casings.OrderBy(c => c.InnerDiameter), depthBetweenSurveys).FirstOrDefault();

                if (tubingSection == null && casingSection == null)
                {
                    continue;
                }

                // The point pair keeps list order, so after reversal it runs from the deeper to
                // the shallower depth.
                PipeKeywordWriter.PipeKeywordInfo info = new PipeKeywordWriter.PipeKeywordInfo(wellTubingInfo, _perfNode, _secondNode, casings, tubingBoreHoleAtdepth, _writer.MainCodeItems)
                {
                    FlowTypeCalculator = null,
                    Points = new[] { dList[i], dList[i + 1] },
                    FlowType = _flowType
                };

                //Pass the TubingSection and CasingSection to the function
                segmentStringBuilder.Append(_writer.GenerateProfileLines(
                    info,
                    casingSection, true, _perfNode.PerforationName, true));


                if (tubingSection != null)
                {
                    _visitedItems[tubingSection] = true;
                }

                if (casingSection != null)
                {
                    _visitedItems[casingSection] = true;
                }

                // Example: a path length of 500 and segments of 10 and 30 give 500 and 510 when
                // _producing is true, and 500 and 490 otherwise.
                double depthAtSegment = _producing
                    ? pathLengthAtNode + currentMeasuredDepthForPerforation
                    : pathLengthAtNode - currentMeasuredDepthForPerforation;

                // Runs before each segment's survey nodes; the last argument requests annular
                // handling only when tubing is present in an annular-flow segment.
                _writer.InitializeWritersWithBorehole(_currentWellHead.DefaultBorehole);
                segmentStringBuilder.Append(_writer.GenerateSurveyNodes(_currentWellHead, _currentWellHead.DefaultBorehole, _sortedSurveys, top, bottom,
                        _depthDirectionToWellHead, Perforation, depthAtSegment, _measuredDataPoints, _flowType == TubularFlowType.enAnnularFlow && tubingSection != null));
                currentMeasuredDepthForPerforation += (bottom - top);
            }
            // The result carries the final break list, possibly merged and reversed, which
            // NextNodeProcessed is checked against.
            GeneratedSegmentLines = new SegmentLinesCollection(segmentStringBuilder.ToString(), dList);
        }

    }
}
