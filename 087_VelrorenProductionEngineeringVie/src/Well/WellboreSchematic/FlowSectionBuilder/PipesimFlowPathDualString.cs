/*
 * Draws flow-path lines on a wellbore schematic for a completion with two tubing strings, a long
 * one and a short one, by overriding the base flow-path hooks. When a sloped line runs between
 * points that are on neither casing nor short tubing and crosses the long tubing's bended depth
 * range, DrawStraightLine splits it into vertical and slanted pieces and puts the arrowhead only
 * on the last piece. CalculateAjustmentTubularOffset shifts horizontal flow points sideways by
 * distances between the casing, long tubing and short tubing walls. It keeps that shift in
 * _sessionOffset and sets the _needSpecialSpacing flag. NeedCalculateSpacing and
 * DrawExtraLineInCasing then read those two fields, so they rely on the offset having been
 * computed for the same point first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
    public class PipesimFlowPathDualString : PipesimFlowPath
    {
        /// <summary>
        /// Picks which wall-to-wall distance GetCurrentTubingDrawingOffset returns; each member
        /// maps to one sum or difference of DualStringTubularInfo distances.
        /// </summary>
        enum OffsetDirection
        {
            LongTubingLeft,
            LongTubingRight,
            ShortTubingLeft,
            ShortTubingRight,
            RightCasing,
            LongLeftToShortLeft,
            LongLeftToShortRight,
            LongRightToShortLeft,
            ShortLeftToRightCasing
        }

        /// <summary>
        /// One straight piece of a split line, in the same local drawing coordinates as the points
        /// passed to DrawStraightLine.
        /// </summary>
        class LineSegment
        {
            public Point StartPoint { get; set; }
            public Point EndPoint { get; set; }
        }
        // Completion tubular string has two wall thickness.
        // There are special cases that need to calculate the offset for some flow direction.
        private bool _needSpecialSpacing;

        /// <summary>
        /// Supplies BottomSecondTubing, the depth that bounds where horizontal flow points take the
        /// short-tubing offset rules and where ValidationHorizontalLine may add its gap line.
        /// </summary>
        private readonly WellStringTopBottomHelper _wellStringTopBottomHelper;

        /// <summary>
        /// Builds a fresh DualStringTubularInfo from this path on every read and returns the short
        /// string section's outer minus inner radius, e.g. 2.0 and 1.75 give 0.25; with no short
        /// string section it is 0.
        /// </summary>
        private double ShortTubingSectionWallThickness
        {
            get
            {
                var dualStringTubularInfo = new DualStringTubularInfo(this);
                if (dualStringTubularInfo.ShortStringSection == null)
                {
                    return 0;
                }
                return dualStringTubularInfo.ShortStringSection.OuterRadius - dualStringTubularInfo.ShortStringSection.InnerRadius;
            }
        }

        /// <summary>
        /// NaN means no sideways shift is stored for the current flow point;
        /// CalculateAjustmentTubularOffset resets it on every call before possibly setting it
        /// again, and readers treat NaN and near-zero alike.
        /// </summary>
        private double _sessionOffset = double.NaN;
        
        /// <summary>
        /// The circulation flag goes into the inherited IsCirculationPath; the helper is kept only
        /// for its BottomSecondTubing depth.
        /// </summary>
        public PipesimFlowPathDualString(WellString wellString, bool isCirculation, WellStringTopBottomHelper wellStringTopBottomHelper)
            : base(wellString)
        {
            this.IsCirculationPath = isCirculation;
            _wellStringTopBottomHelper = wellStringTopBottomHelper;
        }

        /// <summary>
        /// Lines that need no split go to the base drawing unchanged; split lines are added piece
        /// by piece as plain LineGeometry objects.
        /// </summary>
        protected override void DrawStraightLine(Point startPoint, Point endPoint, bool isFlowing, GeometryGroup geometryGroup)
        {
            var (needSplit, lineSegments) = NeedSplitSegment(startPoint, endPoint);
            
            if(!needSplit || lineSegments == null)
            {
                base.DrawStraightLine(startPoint, endPoint, isFlowing, geometryGroup);
                return;
            }

            // The pieces are materialised once because they are walked twice, once for the lines
            // and once for the arrow.
            var lineSegments_list = lineSegments.ToList();

            foreach (var lineSegment in lineSegments_list )
            {
                var lineGeometry = new LineGeometry(lineSegment.StartPoint, lineSegment.EndPoint);
                geometryGroup.Children.Add(lineGeometry);
            }

            // Lines that are not flowing get no arrowhead; for a split line the arrow sits at the
            // end of the last piece and follows that piece's direction, not the direction of the
            // whole start-to-end line.
            if (!isFlowing) return;
            
            var lastLineSegment = lineSegments_list.LastOrDefault();

            if (lastLineSegment == null) return;

            var angle = DetermineFlowAngle(lastLineSegment.StartPoint, lastLineSegment.EndPoint);
            var arrowGeometry = CreateArrowhead(lastLineSegment.EndPoint, angle, true);
            geometryGroup.Children.Add(arrowGeometry);
        }

        /// <summary>
        /// Each early exit leaves the straight line to the base drawing: an end whose parent has no
        /// tubular string, an end on short tubing or casing, a horizontal line, both ends already
        /// inside the bended section, no long tubing of PipesimTubularString type, no bended range,
        /// or both ends on the same side of the range. Only lines that enter or cross the range
        /// reach ProcessBendedSection.
        /// </summary>
        private (bool needSplit, IEnumerable<LineSegment> lineSegments) NeedSplitSegment(Point startPoint, Point endPoint)
        {
            // If segment is not for horizontal path, don't need split
            if (CurrentFlowSection.FlowSource.ParentItem?.TubularString == null ||
            CurrentFlowSection.FlowSink.ParentItem?.TubularString == null)
            {
                return (false, null);
            }

            if (CurrentFlowSection.FlowSource.ParentItem.TubularString.IsShortDualTubing ||
                CurrentFlowSection.FlowSink.ParentItem.TubularString.IsShortDualTubing ||
                WellboreItemsHelper.IsCasing(CurrentFlowSection.FlowSource.ParentItem.TubularString) ||
                WellboreItemsHelper.IsCasing(CurrentFlowSection.FlowSink.ParentItem.TubularString))
            {
                return (false, null);
            }

            if (DataHelper.AlmostEqual(startPoint.Y, endPoint.Y))
            {
                return (false, null);
            }

            var isStartPointInBendedSection = IsOffsetPointInLongTubingBendedSection(startPoint);
            var isEndPointInBendedSection = IsOffsetPointInLongTubingBendedSection(endPoint);
            if (isStartPointInBendedSection
                && isEndPointInBendedSection)
            {
                return (false, null);
            }

            // Check if line goes through long tubing bended section
            var longTubingString =
                Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsShortDualTubing);
            // The long tubing is the first tubing string not flagged as short dual tubing; only a
            // PipesimTubularString can report a bended range.
            if (!(longTubingString is PipesimTubularString pipesimTubularString))
            {
                return (false, null);
            }

            var longTubingBendedSectionRange = pipesimTubularString.LongTubingBendingSectionRange();
            if (longTubingBendedSectionRange == null)
            {
                return (false, null);
            }

            // Range depths are turned into wellbore Y and then made relative to this path's
            // Location, so they match the local Y of startPoint and endPoint; e.g. a depth mapped
            // to Y 540 with Location.Y 500 gives 40.
            var bendingRangeStart = Wellbore.Transform.ToYWellbore(longTubingBendedSectionRange.Start) - Location.Y;
            var bendingRangeEnd = Wellbore.Transform.ToYWellbore(longTubingBendedSectionRange.End) - Location.Y;

            // Both ends at or above the range start, i.e. at smaller or equal Y, so the line never
            // enters the bend.
            if (DataHelper.AlmostLessThanOrEqualTo(startPoint.Y, bendingRangeStart) &&
                DataHelper.AlmostLessThanOrEqualTo(endPoint.Y, bendingRangeStart))
            {
                return (false, null);
            }

            if (DataHelper.AlmostGreaterThanOrEqualTo(startPoint.Y, bendingRangeEnd) &&
                DataHelper.AlmostGreaterThanOrEqualTo(endPoint.Y, bendingRangeEnd))
            {
                return (false, null);
            }

            var lineSegments =
                ProcessBendedSection(startPoint, endPoint, bendingRangeStart, bendingRangeEnd, isStartPointInBendedSection, isEndPointInBendedSection);

            return (lineSegments.needSplit, lineSegments.lineSegments);
        }

        /// <summary>
        /// Points here are local to this path, so Location.Y is added back before asking the
        /// helper, which works in wellbore coordinates; X passes through unchanged.
        /// </summary>
        private bool IsOffsetPointInLongTubingBendedSection(Point point)
        {
            var pointTransformed = new Point(point.X, point.Y + this.Location.Y);
            return WellboreItemsHelper.IsPointInLongTubingBendedSection(this, pointTransformed);
        }

        /// <summary>
        /// Chooses the split shape: a line that crosses the whole range from either side gets three
        /// pieces, and a line with one end inside the range gets two. A start inside the range is
        /// checked before an end inside it.
        /// </summary>
        private (bool needSplit, List<LineSegment> lineSegments) ProcessBendedSection(
            Point startPoint,
            Point endPoint,
            double bendingRangeStart,
            double bendingRangeEnd,
            bool isStartPointInBendedSection,
            bool isEndPointInBendedSection)
        {
            // if both points are not in bended section but line goes through whole bended section
            if (DataHelper.AlmostLessThan(startPoint.Y, bendingRangeStart) && DataHelper.AlmostGreaterThan(endPoint.Y, bendingRangeEnd))
            {
                return (true, CreateLineSegmentsForOutsideBendedSection(
                    startPoint,
                    endPoint,
                    bendingRangeStart,
                    bendingRangeEnd,
                    isStartPointAboveBendingStart: true));
            }

            // The same crossing in the opposite direction, start below the range end and end above
            // the range start, so the three pieces run upward.
            if (DataHelper.AlmostLessThan(endPoint.Y, bendingRangeStart) && DataHelper.AlmostGreaterThan(startPoint.Y, bendingRangeEnd))
            {
                return (true, CreateLineSegmentsForOutsideBendedSection(
                    startPoint,
                    endPoint,
                    bendingRangeStart,
                    bendingRangeEnd,
                    isStartPointAboveBendingStart: false));
            }

            // If one point is in bended section
            if (isStartPointInBendedSection)
            {
                return (true, CreateLineSegmentsForBendedSection(
                    startPoint,
                    endPoint,
                    bendingRangeStart,
                    bendingRangeEnd,
                    isStartPoint: true));
            }

            if (isEndPointInBendedSection)
            {
                return (true, CreateLineSegmentsForBendedSection(
                    startPoint,
                    endPoint,
                    bendingRangeStart,
                    bendingRangeEnd,
                    isStartPoint: false));
            }

            // This case should not happen, add for safe guard
            return (false, null);
        }

        /// <summary>
        /// Returns two pieces that meet at an elbow. The elbow's X is that of the end lying outside
        /// the bended section, and its Y is a range boundary. The boundary defaults to the range
        /// start when the start point is the inner one, else to the range end. It is then replaced
        /// by the boundary on the outer end's side. Example with range 40..80, start (10,50) inside
        /// and end (30,20): the outer end is above 40, so the elbow is (30,40), giving (10,50) to
        /// (30,40) and (30,40) to (30,20).
        /// </summary>
        private List<LineSegment> CreateLineSegmentsForBendedSection(
            Point startPoint,
            Point endPoint,
            double bendingRangeStart,
            double bendingRangeEnd,
            bool isStartPoint)
        {
            var bendingSectionHorizontalOffset = isStartPoint ? bendingRangeStart : bendingRangeEnd;
            var nonBendingSectionY = isStartPoint ? endPoint.X : startPoint.X;

            if (DataHelper.AlmostLessThan(isStartPoint ? endPoint.Y : startPoint.Y, bendingRangeStart))
            {
                bendingSectionHorizontalOffset = bendingRangeStart;
            }

            if (DataHelper.AlmostGreaterThan(isStartPoint ? endPoint.Y : startPoint.Y, bendingRangeEnd))
            {
                bendingSectionHorizontalOffset = bendingRangeEnd;
            }

            return new List<LineSegment>
            {
                new LineSegment
                {
                    StartPoint = startPoint,
                    EndPoint = new Point(nonBendingSectionY, bendingSectionHorizontalOffset)
                },
                new LineSegment
                {
                    StartPoint = new Point(nonBendingSectionY, bendingSectionHorizontalOffset),
                    EndPoint = endPoint,
                },
            };
        }

        /// <summary>
        /// Returns three pieces: vertical from the start to the first boundary it meets, a slant
        /// across the range from the start's X to the end's X, then vertical to the end. Example
        /// with range 40..80, start (10,20), end (30,100): (10,20) to (10,40), (10,40) to (30,80),
        /// (30,80) to (30,100). With isStartPointAboveBendingStart false the two boundaries swap,
        /// so the pieces run upward.
        /// </summary>
        private List<LineSegment> CreateLineSegmentsForOutsideBendedSection(
            Point startPoint,
            Point endPoint,
            double bendingRangeStart,
            double bendingRangeEnd,
            bool isStartPointAboveBendingStart)
        {
            var upperY = isStartPointAboveBendingStart ? bendingRangeStart : bendingRangeEnd;
            var lowerY = isStartPointAboveBendingStart ? bendingRangeEnd : bendingRangeStart;

            return new List<LineSegment>
            {
                new LineSegment
                {
                    StartPoint = startPoint,
                    EndPoint = new Point(startPoint.X, upperY)
                },
                new LineSegment
                {
                    StartPoint = new Point(startPoint.X, upperY),
                    EndPoint = new Point(endPoint.X, lowerY),
                },
                new LineSegment
                {
                    StartPoint = new Point(endPoint.X, lowerY),
                    EndPoint = endPoint,
                },
            };
        }

        /// <summary>
        /// Every flow point except a packer gets its tubular offset adjusted.
        /// </summary>
        protected override bool NeedsAdjustmentTubularOffset(PipesimFlowPoint flowPoint)
        {
            return flowPoint.SectionType != SectionType.Packer;
        }

        /// <summary>
        /// Without a current section the base rule applies unchanged. Otherwise spacing is
        /// calculated only when the base agrees and either no shift is stored for the last point or
        /// the special-spacing flag is still set. So a nonzero stored shift with the flag cleared
        /// turns base spacing off.
        /// </summary>
        protected override bool NeedCalculateSpacing(FlowLinePosition flowLinePosition, PipesimFlowSection.FlowPointType flowPointType)
        {
            if (CurrentFlowSection == null)
            {
                return base.NeedCalculateSpacing(flowLinePosition, flowPointType);
            }

            return (DataHelper.IsNaNOrAlmostZero(_sessionOffset) || _needSpecialSpacing) && base.NeedCalculateSpacing(flowLinePosition, flowPointType);
        }

        /// <summary>
        /// Starts from the base offset and may add a sideways shift. The stored shift is cleared
        /// first so that a value from an earlier point never reaches NeedCalculateSpacing or
        /// DrawExtraLineInCasing. AngleFactor is set here as a side effect: the cosine of the bend
        /// skew for long tubing points inside the bended section, and 1 otherwise.
        /// </summary>
        protected override double CalculateAjustmentTubularOffset(PipesimFlowPoint flowPoint, BaseWellboreItem parentItem, FlowLinePosition flowLinePosition, PipesimFlowSection.FlowPointType flowPointType)
        {
            var offset = base.CalculateAjustmentTubularOffset(flowPoint, parentItem, flowLinePosition, flowPointType);

            _sessionOffset = double.NaN;
            // The reference point pairs the base offset as X with the raw measured depth as Y; the
            // tubular item lookup in GetCurrentTubingDrawingOffset tests this point.
            var refpoint = new Point(offset, flowPoint.MD);

            if (flowPoint.ParentItem.TubularString != null && flowPoint.ParentItem.TubularString.IsLongTubing)
            {
                // The depth goes through GetYOffset before the bended-section test, because that
                // test works on drawing Y rather than measured depth.
                var flowPoinOffset = IsOffsetPointInLongTubingBendedSection(new Point(offset, GetYOffset(flowPoint.MD)));

                AngleFactor = flowPoinOffset ? GetAngleFactor() : 1;
            }
            else
            {
                AngleFactor = 1;
            }

            // Horizontal flows at a depth strictly between 0 and BottomSecondTubing go through the
            // short-tubing rules; only the other points reach the steps below.
            if (DataHelper.AlmostGreaterThan(_wellStringTopBottomHelper.BottomSecondTubing, flowPoint.MD)
                    && DataHelper.AlmostGreaterThan(flowPoint.MD, 0) && CurrentFlowSection.IsFlowHorizontal)
            {
                return CalculateOffsetForFlowUnitAboveShortTubingBottom(

                    flowPoint,
                    offset,
                    refpoint,
                    flowLinePosition,
                    flowPointType
                );
            }

            // Right-side lines keep the base offset and leave the stored shift at NaN.
            if (flowLinePosition == FlowLinePosition.Right)
            {
                return offset;
            }

            // If is for short tubing, always use long tubing as reference because the right tubing does not exist
            _sessionOffset =
                CalculateSessionOffset(
                    flowPointType,
                    refpoint,
                    OffsetDirection.LongTubingRight
                );

            // The shift here is the distance from the left casing wall to the long tubing's right
            // wall when CalculateSessionOffset finds a diversion for this point type; otherwise it
            // is 0 and the base offset stands.
            return offset + _sessionOffset;
        }

        /// <summary>
        /// Sets _needSpecialSpacing first; branches that compute a shift may clear it, while every
        /// path returning the plain offset leaves it set. On short-tubing sections only Left lines
        /// are shifted, chosen by the source's tubular type; on other sections only Right lines not
        /// at the long tubing are shifted.
        /// </summary>
        private double CalculateOffsetForFlowUnitAboveShortTubingBottom(
            PipesimFlowPoint flowPoint,
            double offset,
            Point refpoint,
            FlowLinePosition flowLinePosition,
            PipesimFlowSection.FlowPointType flowPointType)
        {
            _needSpecialSpacing = true;

            if (CurrentFlowSection.IsSectionForShortTubing)
            {
                if (flowLinePosition == FlowLinePosition.Left)
                {
                    // Flow from the casing into the short tubing: points not at the short tubing
                    // stay put, and the point at the short tubing moves left by the long tubing's
                    // width, the gap to the short tubing and the short tubing's wall.
                    // isCheckForFlowUnit makes this apply whatever the point type. Example:
                    // LeftCasingToRightLong 5, LeftCasingToLeftLong 2, RightLongToLeftShort 1 and
                    // wall 0.25 give a shift of 4.25, returned as offset minus 4.25.
                    if (CurrentFlowSection.FlowSource.ParentItem != null &&
                        WellboreItemsHelper.IsCasing(CurrentFlowSection.FlowSource.ParentItem.TubularString))
                    {
                        if (!flowPoint.IsAtShortTubing)
                        {
                            return offset;
                        }

                        _sessionOffset = CalculateSessionOffset(
                            flowPointType,
                            refpoint,
                            OffsetDirection.LongLeftToShortLeft,
                            isForShortTubing: true,
                            isCheckForFlowUnit: true);

                        if (!DataHelper.IsNaNOrAlmostZero(_sessionOffset))
                        {
                            _needSpecialSpacing = false;
                            _sessionOffset += ShortTubingSectionWallThickness;
                        }

                        return -_sessionOffset + offset;
                    }

                    // Flow out of the short tubing: the point at the short tubing stays, and the
                    // other moves right by the left-casing-to-right-long distance, but only when
                    // the diversion type matches the point type.
                    if (CurrentFlowSection.FlowSource.ParentItem != null &&
                        CurrentFlowSection.FlowSource.ParentItem.TubularString?.IsShortDualTubing == true)
                    {
                        if (flowPoint.IsAtShortTubing)
                        {
                            return offset;
                        }

                        _sessionOffset = CalculateSessionOffset(
                            flowPointType,
                            refpoint,
                            OffsetDirection.LongTubingRight,
                            isForShortTubing: true,
                            isCheckForFlowUnit: false);

                        if (!DataHelper.IsNaNOrAlmostZero(_sessionOffset))
                        {
                            _needSpecialSpacing = false;
                        }

                        return _sessionOffset + offset;
                    }
                }

                return offset;
            }
                
                
            // Outside short-tubing sections, a Right line not at the long tubing moves left by the
            // long-right-to-right-casing distance less the long-right-to-short-left gap; the flag
            // is cleared even when that shift is 0.
            if (flowLinePosition == FlowLinePosition.Right && !flowPoint.IsAtLongTubing)
            {
                _sessionOffset = CalculateSessionOffset(
                    flowPointType,
                    refpoint,
                    OffsetDirection.ShortLeftToRightCasing,
                    isForShortTubing: false,
                    isCheckForFlowUnit: false);

                _needSpecialSpacing = false;

                return offset - _sessionOffset;
            }

            return offset;
        }

        /// <summary>
        /// Adds a short horizontal connector at a shifted horizontal flow point. It skips sloped
        /// flows and packers, Right lines on short tubing, bridge plugs that are not special
        /// circulation nodes, and any point without a nonzero stored shift. This makes it depend on
        /// CalculateAjustmentTubularOffset having run for the same point.
        /// </summary>
        protected override void DrawExtraLineInCasing(PipesimFlowPoint flowPoint, FlowLinePosition flowLinePosition, GeometryGroup geometryGroup, Point point, PipesimFlowSection.FlowPointType flowPointType)
        {
            // When offset is focused to ShortLeft or ShortRight, should not draw cross line
            // This scenario is for Inactive Completion flows
            if (CurrentFlowSection.IsFlowHorizontal && flowPoint.SectionType != SectionType.Packer)
            {
                // && binds tighter than ||, so this reads as (short tubing and Right) or (not
                // short tubing and no stored shift).
                if (ParentTubularString.IsShortDualTubing && (flowLinePosition == FlowLinePosition.Right) || !ParentTubularString.IsShortDualTubing && DataHelper.IsNaNOrAlmostZero(_sessionOffset))
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // When section is bried, and is in bended section,
            // unable to calculate ajustment offset correctly.
            if (flowPoint.SectionType == SectionType.BridgePlug &&
                !flowPoint.IsSpecialCirculationHorizontalNode)
            {
                return;
            }

            if (DataHelper.IsNaNOrAlmostZero(_sessionOffset))
            {
                return;
            }

            var parentWellboreItem = flowPoint.ParentItem;
            var innerRadius = flowPoint.ParentItem.InnerRadius;
            // The base offset is called directly, so the override's reset of _sessionOffset and
            // AngleFactor does not run here.
            var baseOffset = base.CalculateAjustmentTubularOffset(flowPoint, parentWellboreItem, flowLinePosition, flowPointType);
            double leftOffset = baseOffset, rightOffset = baseOffset;
            // Left lines run from the left-casing-to-left-long position to X 8; Right lines on
            // long tubing run from 8 left of the right-casing position to the short tubing's right
            // wall; any other position draws nothing.
            switch (flowLinePosition)
            {
                case FlowLinePosition.Left:
                    leftOffset += CalculateSessionOffset(
                        flowPointType,
                        point,
                        OffsetDirection.LongTubingLeft,
                        isForShortTubing: ParentTubularString.IsShortDualTubing,
                        isCheckForFlowUnit: false);
                    break;
                case FlowLinePosition.Right:
                    if (!ParentTubularString.IsShortDualTubing)
                    {
                        leftOffset += CalculateSessionOffset(
                            flowPointType,
                            point,
                            OffsetDirection.RightCasing,
                            isForShortTubing: false,
                            isCheckForFlowUnit: false);

                        rightOffset += CalculateSessionOffset(
                            flowPointType,
                            point,
                            OffsetDirection.ShortTubingRight,
                            isForShortTubing: false,
                            isCheckForFlowUnit: false);
                    }
                    else
                    {
                        return;
                    }

                    break;
                default:
                    return;
            }

            var leftX = GetTransformOffsetFromCenter(innerRadius, leftOffset);
            var rightX = GetTransformOffsetFromCenter(innerRadius, rightOffset);
            var y = point.Y;

            Point firstPoint, secondPoint;
            if (flowLinePosition == FlowLinePosition.Left)
            {
                firstPoint = new Point(leftX, y);
                secondPoint = new Point(8, y);
            }
            else
            {
                firstPoint = new Point(leftX - 8, y);
                secondPoint = new Point(rightX, y);
            }

            // This might happen for inactive completions
            if (DataHelper.AlmostLessThanOrEqualTo(firstPoint.X, 0))
            {
                return;
            }

            var lineGeometry = new LineGeometry(firstPoint, secondPoint);

            geometryGroup.Children.Add(lineGeometry);

            // Runs after the connector is added, so that connector counts among the lines at this
            // height.
            ValidationHorizontalLine(geometryGroup, flowPointType, point, baseOffset, innerRadius);
        }

        /// <summary>
        /// For a short-tubing section fed from the casing and ending at the short tubing, draws a
        /// stub 8 long to the right of the sink's base Left offset at the given Y; any other
        /// section draws nothing.
        /// </summary>
        protected override void DrawExtraLineInTubing(PipesimFlowSection flowSection, GeometryGroup geometryGroup, Point point)
        {
            if (!flowSection.IsSectionForShortTubing || !flowSection.FlowSink.IsAtShortTubing
                || flowSection.FlowSource == null
                || flowSection.FlowSource.ParentItem == null
                || !WellboreItemsHelper.IsCasing(flowSection.FlowSource.ParentItem.TubularString))
            {
                return;
            }

            var flowPointType = PipesimFlowSection.FlowPointType.Sink;
            var parentWellboreItem = flowSection.FlowSink.ParentItem;
            var innerRadius = flowSection.FlowSink.ParentItem.InnerRadius;
            var baseOffset = base.CalculateAjustmentTubularOffset(flowSection.FlowSink, parentWellboreItem, FlowLinePosition.Left, flowPointType);

            var x = GetTransformOffsetFromCenter(innerRadius, baseOffset);

            var firstPoint = new Point(x, point.Y);
            var secondPoint = new Point(x + 8, point.Y);

            var lineGeometry = new LineGeometry(firstPoint, secondPoint);

            geometryGroup.Children.Add(lineGeometry);
        }

        /// <summary>
        /// Fills the gap between the long tubing's right wall and the short tubing's left wall at
        /// this Y. It acts only below the BottomSecondTubing comparison and only when exactly three
        /// lines already have an end at this Y within tolerance. The X ordering has no effect on
        /// that count.
        /// </summary>
        private void ValidationHorizontalLine(
            GeometryGroup geometryGroup,
            PipesimFlowSection.FlowPointType flowPointType,
            Point point,
            double baseOffset,
            double innerRadius)
        {
            if (!DataHelper.AlmostGreaterThan(_wellStringTopBottomHelper.BottomSecondTubing, point.Y))
            {
                return;
            }

            var horizontalLines = geometryGroup
                .Children
                .OfType<LineGeometry>()
                .Where(lg => DataHelper.AlmostEqual(lg.StartPoint.Y, point.Y) || DataHelper.AlmostEqual(lg.EndPoint.Y, point.Y))
                .OrderBy(line => line.StartPoint.X)
                .ToList();

            if (horizontalLines.Count != 3)
            {
                return;
            }

            // Example: LeftCasingToRightLong 5 and RightLongToLeftShort 1 place the ends at
            // baseOffset plus 5 and plus 6 before the transform, when a diversion applies to this
            // point type.
            var leftX = baseOffset + CalculateSessionOffset(flowPointType, point, OffsetDirection.LongTubingRight, isForShortTubing: false);
            var rightX = baseOffset + CalculateSessionOffset(flowPointType, point, OffsetDirection.ShortTubingLeft, isForShortTubing: false);

            var leftTransformed = GetTransformOffsetFromCenter(innerRadius, leftX);
            var rightTransformed = GetTransformOffsetFromCenter(innerRadius, rightX);

            var firstPoint = new Point(leftTransformed, point.Y);
            var secondPoint = new Point(rightTransformed, point.Y);

            var lineGeometry = new LineGeometry(firstPoint, secondPoint);

            geometryGroup.Children.Add(lineGeometry);
        }

        /// <summary>
        /// Offsets are measured from the left inner wall, so the inner radius is subtracted before
        /// the wellbore X transform, and Location.X then makes the result local; e.g. radius 3 and
        /// offset 1 give ToXWellbore(-2) minus Location.X.
        /// </summary>
        private double GetTransformOffsetFromCenter(double innerRadius, double offset)
        {
            return Wellbore.Transform.ToXWellbore((innerRadius * -1) + offset) - Location.X;
        }

        /// <summary>
        /// Returns 0 unless the current section reports a needed diversion for the given tubing
        /// kind and its diversion point type equals flowPointType; isCheckForFlowUnit drops the
        /// point-type match.
        /// </summary>
        private double CalculateSessionOffset(
            PipesimFlowSection.FlowPointType flowPointType,
            Point currentPoint,
            OffsetDirection offsetDirection = OffsetDirection.LongTubingRight,
            bool isForShortTubing = true,
            bool isCheckForFlowUnit = false)
        {
            var offset = 0d;
            var (needCalculateSessionDiversion, sessionDiversionType) =
                CurrentFlowSection.NeedCalculateSessionOffset(isForShortTubing);
            if (needCalculateSessionDiversion &&
                (sessionDiversionType == flowPointType || isCheckForFlowUnit))
            {
                offset = GetCurrentTubingDrawingOffset(currentPoint, offsetDirection);
            }

            return offset;
        }

        /// <summary>
        /// Skew of the long tubing across its bended range: the arctangent of horizontal drift over
        /// vertical span, both in wellbore drawing coordinates. Example: a drift of 30 over a span
        /// of 30 gives atan(1), about 0.785 rad. Returns 0 when there is no PipesimTubularString
        /// long tubing or no bended range.
        /// </summary>
        private double GetSkewAngleTransformFromBendedSection()
        {
            var longTubingString =
                Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsShortDualTubing);
            if (!(longTubingString is PipesimTubularString pipesimTubularString))
            {
                return 0;
            }

            var longTubingBendedSectionRange = pipesimTubularString.LongTubingBendingSectionRange();
            if (longTubingBendedSectionRange == null)
            {
                return 0;
            }

            var bendingRangeStart = Wellbore.Transform.ToYWellbore(longTubingBendedSectionRange.Start);
            var bendingRangeEnd = Wellbore.Transform.ToYWellbore(longTubingBendedSectionRange.End);
            var bendingRangeStartHorizontalOffset =
                pipesimTubularString.Offsets.GetOffsetAtDepth(longTubingBendedSectionRange.Start);
            var bendingRangeEndHorizontalOffset =
                pipesimTubularString.Offsets.GetOffsetAtDepth(longTubingBendedSectionRange.End);
            bendingRangeStartHorizontalOffset = Wellbore.Transform.ToXWellbore(bendingRangeStartHorizontalOffset);
            bendingRangeEndHorizontalOffset = Wellbore.Transform.ToXWellbore(bendingRangeEndHorizontalOffset);

            var skewAngleTransform = Math.Atan((bendingRangeEndHorizontalOffset - bendingRangeStartHorizontalOffset) /
                                               (bendingRangeEnd - bendingRangeStart));
            return skewAngleTransform;
        }

        private double GetAngleFactor()
        {
            // For simple measurement of offset caused by angle: we compare Adjacent to Hypotenuse
            // This metric will range from 0 to 1, with 0 being horizontal and 1 being vertical
            // we later use cos to calculate the offset caused by this angle
            var skewAngleTransform = GetSkewAngleTransformFromBendedSection();
            // Example: a skew of 0 gives 1 and a skew of 0.785 rad gives about 0.707; with no
            // bended range the skew is 0, so the factor is 1.
            var angleFactor = Math.Cos(skewAngleTransform);

            return angleFactor;
        }

        /// <summary>
        /// Scans the items of every tubing string in order and returns the first whose rectangle in
        /// wellbore coordinates contains position, or null. The rectangle spans the inner radius
        /// either side of the string's horizontal offset at the item's top depth, from top depth to
        /// top depth plus length. Strings with no offsets, and items of TailTubingWellboreItemView
        /// type, use a horizontal offset of 0 before the X transform.
        /// </summary>
        private static BaseWellboreItem FindTubularWellboreItemFromCurrentPosition(Wellbore wellbore, Point position)
        {
            var tubingStrings = wellbore.TubularStrings.Where(t => t.IsTubing);

            foreach (var tubingString in tubingStrings)
            {
                foreach (var tubularItem in tubingString.TubularItems)
                {
                    var isLongTubingBendedSectionView = tubularItem is TailTubingWellboreItemView;
                    var horizontalOffset = 0d;
                    if (tubingString.Offsets.Any() && !isLongTubingBendedSectionView)
                    {
                        horizontalOffset = tubingString.Offsets.GetOffsetAtDepth(tubularItem.TopDepth);
                    }

                    // Transform x-axis offset to coordinate space
                    horizontalOffset = wellbore.Transform.ToXWellbore(horizontalOffset);

                    var right = wellbore.Transform.ToDeltaXWellbore(tubularItem.InnerRadius) + horizontalOffset;
                    var left = wellbore.Transform.ToDeltaXWellbore(-tubularItem.InnerRadius) + horizontalOffset;
                    
                    var top = wellbore.Transform.ToYWellbore(tubularItem.TopDepth);
                    var bottom = wellbore.Transform.ToYWellbore(tubularItem.TopDepth + tubularItem.Length);
                    var rect = new Rect(new Point(left, top), new Point(right, bottom));
                    if (rect.Contains(position))
                    {
                        return tubularItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Falls back to this path itself when no tubing item contains the point, then combines the
        /// tubular info distances. Example: LeftCasingToRightLong 5 and RightLongToLeftShort 1 give
        /// ShortTubingLeft 6, and RightLongToRightCasing 8 then gives ShortLeftToRightCasing 7; an
        /// unmapped value gives 0.
        /// </summary>
        private double GetCurrentTubingDrawingOffset(
            Point currentPoint,
            OffsetDirection offsetDirection = OffsetDirection.LongTubingRight)
        {
            var item = FindTubularWellboreItemFromCurrentPosition(Wellbore, currentPoint) ?? this;
            var tubularInfo = new DualStringTubularInfo(item);

            return offsetDirection switch
            {
                OffsetDirection.LongTubingRight => tubularInfo.LeftCasingToRightLong,
                OffsetDirection.LongTubingLeft => tubularInfo.LeftCasingToLeftLong,
                OffsetDirection.ShortTubingRight => tubularInfo.LeftCasingToRightShort,
                OffsetDirection.ShortTubingLeft => tubularInfo.LeftCasingToRightLong + tubularInfo.RightLongToLeftShort,
                OffsetDirection.RightCasing => tubularInfo.LeftCasingToRightLong + tubularInfo.RightLongToRightCasing,
                OffsetDirection.LongLeftToShortLeft => tubularInfo.LeftCasingToRightLong - tubularInfo.LeftCasingToLeftLong + tubularInfo.RightLongToLeftShort,
                OffsetDirection.LongLeftToShortRight => tubularInfo.LeftCasingToRightShort - tubularInfo.LeftCasingToLeftLong,
                OffsetDirection.LongRightToShortLeft => tubularInfo.RightLongToLeftShort,
                OffsetDirection.ShortLeftToRightCasing => tubularInfo.RightLongToRightCasing - tubularInfo.RightLongToLeftShort,
                _ => 0,
            };
        }
    }
}
