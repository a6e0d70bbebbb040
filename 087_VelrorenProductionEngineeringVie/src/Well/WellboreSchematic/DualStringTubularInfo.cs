/*
 * Measures how the casing, long tubing and short tubing sit side by side at a schematic item's top
 * depth, and answers hit tests against those tubulars. The constructor runs Initialize once. It
 * classifies the item's own string into TubingSectionType, then looks up the casing, long and
 * short sections at TopDepth. It reads each tubing's lateral offset and derives the horizontal
 * gaps between casing walls and tubing walls. The hit-test methods reuse the stored sections and
 * offsets, converting radii into wellbore X through the wellbore's transform. When no long tubing
 * is found, Initialize stops early, so offsets and gaps stay zero and both crossing flags stay
 * false.
 */
using System;
using System.Linq;
using System.Windows;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class DualStringTubularInfo
    {
        public DualStringTubularInfo(BaseWellboreItem item)
        {
            Initialize(item);
        }

        /// <summary>
        /// Distance from the centre line to the long tubing's right wall; set only when the long
        /// offset is at least the long tubing's outer radius.
        /// </summary>
        private double RightLongToCenter {get; set; }
        /// <summary>
        /// Distances from the centre line to the short tubing's right and left walls; set only in
        /// the branch where the short offset is at least the short radius.
        /// </summary>
        private double CenterToRightShort { get; set; }
        private double CenterToTLeftShort { get; set; }
        /// <summary>
        /// Lateral offsets of the long and short tubing centres from the wellbore axis at the
        /// item's top depth; zero when the string has no offsets.
        /// </summary>
        private double LongOffset { get; set; }
        private double ShortOffset { get; set; }
        /// <summary>
        /// Horizontal gaps between the casing inner wall and tubing walls, in the units of the
        /// tubular radii; all stay zero when no long tubing crosses the item.
        /// </summary>
        public double LeftCasingToLeftLong { get; private set; }
        public double RightLongToRightCasing { get; private set; }
        public double LeftCasingToRightLong { get; private set; }
        public double RightShortToRightCasing { get; private set; }
        public double LeftCasingToRightShort { get; private set; }
        public double RightLongToLeftShort { get; private set; }
        /// <summary>
        /// Casing section at the item's top depth; the outermost casing from the same lookup is the
        /// one used for casing hit tests.
        /// </summary>
        public Tubular CasingStringSection { get; set; }
        private Tubular OuterMostCasingStringSection { get; set; }
        public Tubular LongStringSection { get; set; }
        public Tubular ShortStringSection { get; set; }

        /// <summary>
        /// Returns the section matching TubingSectionType, so it is null both for None and when the
        /// lookup for that kind found nothing.
        /// </summary>
        public Tubular CurrentStringSection
        {
            get
            {
                switch (TubingSectionType)
                {
                    case TubingType.None:
                        return null;
                    case TubingType.Casing:
                        return CasingStringSection;
                    case TubingType.MainTubing:
                        return LongStringSection;
                    case TubingType.SecondaryTubing:
                        return ShortStringSection;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// CrossesLongTubing becomes true whenever a long tubing section was found;
        /// CrossesShortTubing becomes true only when a short section was also found.
        /// </summary>
        public bool CrossesLongTubing { get; private set; }
        public bool CrossesShortTubing { get; private set; }

        /// <summary>
        /// Stays None unless Initialize recognises the item's string as long tubing, short dual
        /// tubing, or inner or outer casing.
        /// </summary>
        public TubingType TubingSectionType { get; set; } = TubingType.None;

        public enum TubingType
        {
            None,
            Casing, 
            MainTubing, 
            SecondaryTubing
        }

        /// <summary>
        /// Converts the screen point to world coordinates and checks its X against the outermost
        /// casing's outer radius on either side of the axis. For example, an outer radius of 0.1
        /// gives the range -0.1 to 0.1. Returns false when no casing was found.
        /// </summary>
        public bool IsPointWithinCasing(Wellbore wellbore, Point point)
        {
            var worldPoint = wellbore.Transform.ToWorld(point);

            if (OuterMostCasingStringSection == null)
            {
                return false;
            }

            var range = new DoubleRange(-OuterMostCasingStringSection.OuterRadius, 
                                        OuterMostCasingStringSection.OuterRadius);

            return range.IsWithin(worldPoint.X);
        }

        /// <summary>
        /// The null check short-circuits, so IsPointWithinTubular never receives a missing section.
        /// </summary>
        public bool IsPointWithinLongTubing(Wellbore wellbore, Point point)
        {
            return LongStringSection != null && 
                   IsPointWithinTubular(wellbore, point, LongStringSection, LongOffset);
        }
        
        public bool IsPointWithinShortTubing(Wellbore wellbore, Point point)
        {
            return ShortStringSection != null && 
                   IsPointWithinTubular(wellbore, point, ShortStringSection, ShortOffset);
        }

        /// <summary>
        /// Builds the tubular's span as its centre offset plus or minus its outer radius and
        /// converts both ends to wellbore X. For example, radius 2 and offset 3 give world 1 to 5.
        /// The point's X is then tested with IsWithinExcludingStartEnd.
        /// </summary>
        private bool IsPointWithinTubular(Wellbore wellbore, Point point, Tubular tubular, double tubularOffset)
        {
            var min = wellbore.Transform.ToXWellbore(-tubular.OuterRadius + tubularOffset);
            var max = wellbore.Transform.ToXWellbore(tubular.OuterRadius + tubularOffset);
            var range = new DoubleRange(min, max);
            var isPointWithinTubular = range.IsWithinExcludingStartEnd(point.X);
            return isPointWithinTubular;
        }

        /// <summary>
        /// Decides whether a point belongs to the column under the short tubing, and first requires
        /// the point to be inside the outermost casing and above the first tail pipe. With a short
        /// section, it tests the short span. With only a long section, it accepts points right of
        /// the long tubing's right wall whose Y is below the Y of the long tubing's bottom depth.
        /// With neither section, it falls back to a short dual string.
        /// </summary>
        public bool IsPointUnderShortTubing(Wellbore wellbore, Point point)
        {
            if (!IsPointWithinCasing(wellbore, point))
            {
                return false;
            }

            if (!IsPointAboveFirstTailPipe(wellbore, point))
            {
                return false;
            }

            if (ShortStringSection != null)
            {
                var min = wellbore.Transform.ToXWellbore(-ShortStringSection.OuterRadius + ShortOffset);
                var max = wellbore.Transform.ToXWellbore(ShortStringSection.OuterRadius + ShortOffset);
                var range = new DoubleRange(min, max);
                var isPointWithinTubular = range.IsWithinExcludingStartEnd(point.X);
                return isPointWithinTubular;
            }

            if (LongStringSection != null)
            {
                var leftPoint = wellbore.Transform.ToXWellbore(
                    LongStringSection.OuterRadius + LongOffset);
                return point.X > leftPoint && 
                       point.Y < wellbore.Transform.ToYWellbore(LongStringSection.BottomDepth);
            }

            // Takes the short dual string with the greatest top depth; OrderBy is stable, so on
            // ties the later one in the list wins.
            var tailPipeWithSecondaryTubingString =
                wellbore.TubularStrings
                        .Where(t => t.IsShortDualTubing)
                        .OrderBy(t => t.TopDepth)
                        .LastOrDefault();

            if (tailPipeWithSecondaryTubingString == null || 
                !tailPipeWithSecondaryTubingString.TubularItems.Any())
            {
                return false;
            }

            // Only the first tubular item's radius is used; points at or right of its left wall,
            // shifted by ShortOffset, count.
            var rightMostPoint = wellbore.Transform.ToXWellbore(
                -tailPipeWithSecondaryTubingString.TubularItems[0].OuterRadius + ShortOffset);

            return point.X >= rightMostPoint;
        }

        /// <summary>
        /// Mirrors IsPointUnderShortTubing for the long string. It tests the long span first. Next
        /// it accepts points left of the short tubing's left wall whose Y is below the Y of the
        /// short tubing's bottom depth. Finally it falls back to a main tubing string.
        /// </summary>
        public bool IsPointUnderLongTubing(Wellbore wellbore, Point point)
        {
            if (!IsPointWithinCasing(wellbore, point))
            {
                return false;
            }

            if (!IsPointAboveFirstTailPipe(wellbore, point))
            {
                return false;
            }

            if (LongStringSection != null)
            {
                var min = wellbore.Transform.ToXWellbore(
                    -LongStringSection.OuterRadius + LongOffset);
                var max = wellbore.Transform.ToXWellbore(
                    LongStringSection.OuterRadius + LongOffset);
                var range = new DoubleRange(min, max);
                var isPointWithinTubular = range.IsWithinExcludingStartEnd(point.X);
                return isPointWithinTubular;
            }

            if (ShortStringSection != null)
            {
                var leftPoint = wellbore.Transform.ToXWellbore(
                    -ShortStringSection.OuterRadius + ShortOffset);
                return point.X < leftPoint && 
                       point.Y < wellbore.Transform.ToYWellbore(ShortStringSection.BottomDepth);
            }
            

            // Same selection as IsPointAboveFirstTailPipe: the non-short tubing string with the
            // greatest top depth.
            var tailPipeWithMainTubingString =
                wellbore.TubularStrings
                        .OrderBy(t=>t.TopDepth)
                        .Where(t => t.IsTubing && 
                                    !t.IsShortDualTubing).LastOrDefault();
            if (tailPipeWithMainTubingString == null)
            {
                return false;
            }

            // Points at or left of the first item's right wall count.
            var rightMostPoint =
                wellbore.Transform.ToXWellbore(
                    tailPipeWithMainTubingString.TubularItems[0].OuterRadius + ShortOffset);

            return point.X <= rightMostPoint;
        }

        /// <summary>
        /// Returns true when the point's Y is below the Y of the first TailTubingWellboreItemView's
        /// top in the deepest-topped main tubing string, or when that string has no such item.
        /// Returns false when no main tubing string exists or it has no items, which makes both
        /// IsPointUnder methods return false.
        /// </summary>
        private bool IsPointAboveFirstTailPipe(Wellbore wellbore, Point point)
        {
            var tailPipeTubingString = 
                wellbore.TubularStrings
                        .OrderBy(t => t.TopDepth)
                        .Where(t => t.IsTubing && !t.IsShortDualTubing)
                        .LastOrDefault();

            if (tailPipeTubingString == null || 
                !tailPipeTubingString.TubularItems.Any())
            {
                return false;
            }

            var firstTailPipe = 
                tailPipeTubingString.TubularItems.FirstOrDefault(tu => tu is TailTubingWellboreItemView);

            return firstTailPipe == null || point.Y < wellbore.Transform.ToYWellbore(firstTailPipe.TopDepth);
        }

        /// <summary>
        /// Steps run in a fixed order because the short tubing gaps read the long tubing results
        /// LeftCasingToLeftLong and LeftCasingToRightLong.
        /// </summary>
        private void Initialize(BaseWellboreItem item)
        {
            if ( item.TubularString != null )
            {
                if ( item.TubularString.TubularType == TubularType.LongTubing )
                {
                    TubingSectionType = TubingType.MainTubing;
                }
                else if ( item.TubularString.IsShortDualTubing )
                {
                    TubingSectionType = TubingType.SecondaryTubing;
                }
                else if ( item.TubularString.TubularType == TubularType.CasingInner ||
                          item.TubularString.TubularType == TubularType.CasingOuter )
                {
                    TubingSectionType = TubingType.Casing;
                }
            }

            (CasingStringSection, OuterMostCasingStringSection) = item.FindCasingTubularAtDepth(item.TopDepth);
            // Tubing found at the top depth is treated as the long string; without it nothing
            // further is computed.
            LongStringSection = item.FindTubularAtDepth(WellboreItemsHelper.FindTubularType.Tubing, item.TopDepth);

            if (LongStringSection == null)
            {
                return;
            }

            LongOffset = 0;
            if (LongStringSection.TubularString.Offsets.Any())
            {
                LongOffset = LongStringSection.TubularString.Offsets.GetOffsetAtDepth(item.TopDepth);
            }

            // Falls back to half the item's OD when no casing was found at this depth.
            var innerRadiusCasing = CasingStringSection?.InnerRadius ?? item.OD / 2;

            // While the long tubing still overlaps the axis, the left gap is casing radius minus
            // the absolute offset minus tubing radius. For example, casing radius 5, offset -0.5
            // and radius 1 give 3.5.
            if (Math.Abs(LongOffset) < LongStringSection.OuterRadius)
            {
                LeftCasingToLeftLong = innerRadiusCasing - Math.Abs(LongOffset) - LongStringSection.OuterRadius;
            }
            else
            {
                // Otherwise the tubing lies wholly to one side. For example, casing radius 5,
                // offset -3 and radius 1 give RightLongToCenter |1 - 3| = 2 and a left gap of 5 -
                // 2 - 2 = 1.
                RightLongToCenter = Math.Abs(LongStringSection.OuterRadius + LongOffset);
                LeftCasingToLeftLong = innerRadiusCasing - RightLongToCenter - LongStringSection.OuterRadius * 2;
            }

            // The right wall is measured from the left casing wall as the absolute gap plus the
            // diameter. With gap 1 and radius 1 this gives 3, leaving 10 - 3 = 7 to the right
            // casing wall.
            LeftCasingToRightLong = Math.Abs(LeftCasingToLeftLong) + LongStringSection.OuterRadius * 2;
            RightLongToRightCasing = 2 * innerRadiusCasing - LeftCasingToRightLong;
            CrossesLongTubing = true;

            ShortStringSection = item.FindTubularAtDepth(WellboreItemsHelper.FindTubularType.ShortTubing, item.TopDepth);
            CrossesShortTubing = ShortStringSection != null;
            if (ShortStringSection == null)
            {
                return;
            }

            ShortOffset = 0;
            if (ShortStringSection.TubularString.Offsets.Any())
            {
                ShortOffset = ShortStringSection.TubularString.Offsets.GetOffsetAtDepth(item.TopDepth);
            }

            // The short offset is compared without Math.Abs, so any negative offset takes this
            // branch. For example, with radius 1 and offset 0.5 it gives 3.5 to the right casing,
            // 6.5 from the left casing, and 5 - 1 - 2 - 0.5 = 1.5 between the tubings.
            if (ShortOffset < ShortStringSection.OuterRadius)
            {
                RightShortToRightCasing = Math.Abs(innerRadiusCasing - (ShortOffset + ShortStringSection.OuterRadius));
                LeftCasingToRightShort = innerRadiusCasing + ShortOffset + ShortStringSection.OuterRadius;
                var x = ShortStringSection.OuterRadius - ShortOffset;
                RightLongToLeftShort =
                    innerRadiusCasing - LeftCasingToLeftLong - (2 * LongStringSection.OuterRadius) -
                    x;
            }
            else 
            {
                // For example, casing radius 5, short radius 1 and offset 2 give
                // CenterToTLeftShort 1 and CenterToRightShort 3. That yields 2 to the right
                // casing, 8 from the left casing, and 10 - (3 + 2 + 2) = 3 between the tubings.
                CenterToTLeftShort = ShortStringSection.OuterRadius - ShortOffset;
                CenterToTLeftShort = Math.Abs(CenterToTLeftShort);
                CenterToRightShort = CenterToTLeftShort + ShortStringSection.OuterRadius * 2;
                RightShortToRightCasing = Math.Abs(innerRadiusCasing - CenterToRightShort);
                LeftCasingToRightShort = innerRadiusCasing + CenterToRightShort;
                RightLongToLeftShort =
                    2 * innerRadiusCasing - (LeftCasingToRightLong + (2 * ShortStringSection.OuterRadius) +
                                             RightShortToRightCasing);
            }
        }
    }
}
