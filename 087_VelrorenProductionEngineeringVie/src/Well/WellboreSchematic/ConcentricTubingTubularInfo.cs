/*
 * Builds a snapshot of the tubulars at an item's top depth when it is constructed: the casing
 * section, the outermost casing, the outer tubing and the inner tubing. It also works out the
 * horizontal gaps between their walls. Hit tests then classify a screen point by its X coordinate
 * only, against tubular radii mapped into wellbore X. Nothing is refreshed after construction, so
 * a moved item needs a new instance. BaseFloatCollar uses it to detect a drop into the annulus
 * between the two tubings.
 */
using System.Windows;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class ConcentricTubingTubularInfo
    {
        public ConcentricTubingTubularInfo(BaseWellboreItem item)
        {
            Initialize(item);
        }

        /// <summary>
        /// Its inner radius is the reference wall for every distance below.
        /// </summary>
        private Tubular CasingStringSection { get; set; }

        private Tubular OuterMostCasingStringSection { get; set; }

        public Tubular InnerStringSection { get; private set; }

        public Tubular OuterStringSection { get; private set; }

        /// <summary>
        /// Distances are in model radius units and are measured from the casing's inner left wall,
        /// with every tubular taken as centred; values not computed stay 0.
        /// </summary>
        public double LeftCasingToLeftOuter { get; private set; }

        public double LeftCasingToLeftInner { get; private set; }

        public double LeftOuterToLeftInner { get; private set; }

        public double RightOuterToRightCasing { get; private set; }

        public double RightInnerToRightCasing { get; private set; }

        public double LeftCasingToRightOuter { get; private set; }

        public double LeftCasingToRightInner { get; private set; }

        /// <summary>
        /// Unlike the other tests, this one converts the point to world units and compares it with
        /// the outermost casing's outer radius.
        /// </summary>
        public bool IsPointWithinCasing(Wellbore wellbore, Point point)
        {
            Point worldPoint = wellbore.Transform.ToWorld(point);

            if (OuterMostCasingStringSection == null)
            {
                return false;
            }

            var outerCasingRange =
                new DoubleRange(-OuterMostCasingStringSection.OuterRadius, OuterMostCasingStringSection.OuterRadius);
            return outerCasingRange.IsWithin(worldPoint.X);
        }

        public bool IsPointWithinInnerTubing(Wellbore wellbore, Point point)
        {
            return InnerStringSection != null && IsPointWithinTubular(wellbore, point, InnerStringSection);
        }

        public bool IsPointWithinOuterTubing(Wellbore wellbore, Point point)
        {
            return OuterStringSection != null && IsPointWithinTubular(wellbore, point, OuterStringSection);
        }

        public bool IsPointInsideInnerTubing(Wellbore wellbore, Point point)
        {
            return InnerStringSection != null && IsPointInsideInnerTubing(wellbore, point, InnerStringSection);
        }

        /// <summary>
        /// True only when both tubings exist here and the point is inside the outer tubing's outer
        /// diameter but not inside the inner tubing's bore.
        /// </summary>
        public bool IsPointBetweenOuterAndInner(Wellbore wellbore, Point point)
        {
            return IsPositionInRangeWhereBothTubingExist() && IsPointWithinOuterTubing(wellbore, point) && !IsPointInsideInnerTubing(wellbore, point);
        }

        /// <summary>
        /// Edges are excluded, so a point exactly on the outer wall does not count as inside.
        /// </summary>
        private bool IsPointWithinTubular(Wellbore wellbore, Point point, Tubular tubular)
        {
            var minX = wellbore.Transform.ToXWellbore(-tubular.OuterRadius);
            var maxX = wellbore.Transform.ToXWellbore(tubular.OuterRadius);
            var range = new DoubleRange(minX, maxX);

            return range.IsWithinExcludingStartEnd(point.X);
        }

        /// <summary>
        /// The inner radius is used, so this tests the bore and not the tubing wall.
        /// </summary>
        private bool IsPointInsideInnerTubing(Wellbore wellbore, Point point, Tubular tubular)
        {
            var minX = wellbore.Transform.ToXWellbore(-tubular.InnerRadius);
            var maxX = wellbore.Transform.ToXWellbore(tubular.InnerRadius);
            var range = new DoubleRange(minX, maxX);

            return range.IsWithinExcludingStartEnd(point.X);
        }

        /// <summary>
        /// True only inside the casing at a depth where neither tubing is present.
        /// </summary>
        public bool IsPointUnderLongestTubing(Wellbore wellbore, Point point)
        {
            if (!IsPointWithinCasing(wellbore, point))
            {
                return false;
            }

            return InnerStringSection == null && OuterStringSection == null;
        }

        public bool IsPointAtRightOfCenterInsideTubing(Wellbore wellbore, Point point)
        {
            if (InnerStringSection == null && OuterStringSection == null)
            {
                return false;
            }

            // The outer tubing is used if present, otherwise the inner one; only the right half of
            // its bore, from the centre line to its inner radius, counts.
            Tubular shortestTubular = OuterStringSection ?? InnerStringSection;

            var minX = wellbore.Transform.ToXWellbore(0);
            var maxX = wellbore.Transform.ToXWellbore(shortestTubular.InnerRadius);
            var range = new DoubleRange(minX, maxX);

            return range.IsWithinExcludingStartEnd(point.X);
        }


        public bool IsPositionInRangeWhereBothTubingExist()
        {
            return InnerStringSection != null && OuterStringSection != null;
        }

        /// <summary>
        /// Inside the casing, exactly one of the two tubings must be present.
        /// </summary>
        public bool IsPositionInRangeWhereOnlyOneTubingExist(Wellbore wellbore, Point point)
        {
            if (!IsPointWithinCasing(wellbore, point))
            {
                return false;
            }

            return (InnerStringSection != null && OuterStringSection == null) ||
                   (InnerStringSection == null && OuterStringSection != null);
        }

        /// <summary>
        /// The casing is looked up first because its inner radius is the reference for the gaps;
        /// with no casing, half the item's OD is used instead.
        /// </summary>
        private void Initialize(BaseWellboreItem item)
        {
            (CasingStringSection, OuterMostCasingStringSection) =
                WellboreItemsHelper.FindCasingTubularAtDepth(item, item.TopDepth);

            OuterStringSection = WellboreItemsHelper.FindTubularAtDepth(item,
                WellboreItemsHelper.FindTubularType.OuterTubing, item.TopDepth);

            double innerRadius = CasingStringSection?.InnerRadius ?? item.OD / 2;

            if (OuterStringSection != null)
            {
                // Example: casing inner radius 4 and outer tubing radius 2 give
                // LeftCasingToLeftOuter 2, LeftCasingToRightOuter 6 and RightOuterToRightCasing 2.
                LeftCasingToLeftOuter = innerRadius - OuterStringSection.OuterRadius;
                LeftCasingToRightOuter = System.Math.Abs(LeftCasingToLeftOuter) + OuterStringSection.OuterRadius * 2;
                RightOuterToRightCasing = 2 * innerRadius - LeftCasingToRightOuter;
            }

            InnerStringSection = WellboreItemsHelper.FindTubularAtDepth(item,
                WellboreItemsHelper.FindTubularType.Tubing, item.TopDepth);

            // Without an inner tubing, all inner distances stay 0.
            if (InnerStringSection == null)
            {
                return;
            }

            LeftCasingToLeftInner = innerRadius - InnerStringSection.OuterRadius;

            if (OuterStringSection != null)
            {
                // Subtracts the outer tubing's wall thickness; with inner outer radius 1 and outer
                // radii 2 and 1.5, this gives 3 - 2 - 0.5 = 0.5.
                LeftOuterToLeftInner = LeftCasingToLeftInner - LeftCasingToLeftOuter -
                                       (OuterStringSection.OuterRadius - OuterStringSection.InnerRadius);
            }

            // Continuing the example: 3 + 2 = 5 to the right wall of the inner tubing, and 8 - 5 =
            // 3 from there to the casing.
            LeftCasingToRightInner = System.Math.Abs(LeftCasingToLeftInner) + InnerStringSection.OuterRadius * 2;
            RightInnerToRightCasing = 2 * innerRadius - LeftCasingToRightInner;
        }
    }
}
