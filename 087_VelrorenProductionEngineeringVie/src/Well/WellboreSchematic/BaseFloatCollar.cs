/*
 * Provides shared behaviour for draggable schematic items that sit on tubing and are turned into
 * model items on a well string. When dropped in a concentric-tubing well between the outer and
 * inner tubing, the item is shrunk to a small icon and detached from any string; otherwise docking
 * is left to WellboreItemsHelper. In dual-string wells, items in the tail pipe get an extra
 * location pass, and items in a bent long-tubing section are drawn with a translate plus skew
 * built from the string's offsets. CanCreateItem chooses which well string may receive the item,
 * and subclasses supply the actual creation.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Well.WellboreSchematic;
using Velroren.Ocean.UI.WellboreSchematic;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common.Extension;
using System.Dynamic;
using Velroren.Production.Engineering.Common;
using System.Windows;
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public abstract class BaseFloatCollar : FloatCollar, ICreateWellStringItem
    {
        /// <summary>
        /// The concentric-tubing check runs first because a drop into the annulus must not reach
        /// the generic docking in WellboreItemsHelper.
        /// </summary>
        protected override void TryDocking()
        {
            if (WellHead != null && WellHead.IsConcentricTubing() &&
                new ConcentricTubingTubularInfo(this).IsPointBetweenOuterAndInner(Wellbore, DragReferencePoint))
            {
                // Clearing the tubular string leaves the item undocked while it is shown as a
                // small icon.
                WellboreItemsHelper.SetItemAsSmallIcon(this);
                WellboreItemsHelper.SetTubularString(this, null);
                return;
            }

            WellboreItemsHelper.TryDocking(this, DragReferencePoint);
        }

        protected override void CalculateLocation()
        {
            base.CalculateLocation();

            // Both flags are needed: tail pipe placement only gets its own calculation in
            // dual-string wells, and runs after the base location has been set.
            if (IsInTailPipe && IsDualConfiguration)
            {
                WellboreItemsHelper.CalculateLocationForTailPipe(this);
            }
        }

        public WellHead WellHead { get; set; }

        public bool IsInTailPipe { get; set; }

        private bool IsDualConfiguration => WellHead != null && WellHead.IsDualString();

        /// <summary>
        /// Falls back to the base transform unless the well is dual-string, the string has offsets,
        /// the offset at the bottom is visible, and the top lies in the bent long-tubing section.
        /// </summary>
        protected override Transform GetTubularStringOffsetTransform()
        {
            if (!IsDualConfiguration || !TubularStringHasOffsets)
            {
                return base.GetTubularStringOffsetTransform();
            }

            var offset = TubularString.Offsets.GetOffsetAtDepth(BottomDepth);
            // The model offset at BottomDepth is converted to a horizontal wellbore delta; NaN or
            // near zero means there is no visible bend to follow.
            var skewAmplitude = Wellbore.Transform.ToDeltaXWellbore(offset);

            if (DataHelper.IsNaNOrAlmostZero(skewAmplitude))
            {
                return base.GetTubularStringOffsetTransform();
            }

            if (!WellboreItemsHelper.IsDepthInLongTubingBendedSection(this, TopDepth, true))
            {
                return base.GetTubularStringOffsetTransform();
            }

            var transformGroup = new TransformGroup();

            // Y values are taken relative to the tubing head so they use the same origin as
            // OffsetsInVC.
            var tubingHeadY = Wellbore.Transform.ToYWellbore(TubularString.TopDepth);
            var topY = Wellbore.Transform.ToYWellbore(TopDepth) - tubingHeadY;
            var bottomY = Wellbore.Transform.ToYWellbore(BottomDepth) - tubingHeadY;
            // The offset at the top is used as the skew centre, so the item bends about the tubing
            // centre line.
            var centerLineX = TubularString.OffsetsInVC.GetOffsetAtDepth(topY);

            // A zero-length item would give a zero denominator in the skew angle, so it is widened
            // to 12 units around its top; topY 100 becomes 94 to 106, and bottomY is set before
            // topY is lowered.
            if (DataHelper.AlmostEqual(BottomDepth, TopDepth))
            {
                bottomY = topY + ItemWidthForSkew;
                topY -= ItemWidthForSkew;
            }

            var topZ = TubularString.OffsetsInVC.GetOffsetAtDepth(topY);
            var bottomZ = TubularString.OffsetsInVC.GetOffsetAtDepth(bottomY);

            if (!DataHelper.IsNaNOrAlmostZero(topZ))
            {
                transformGroup.Children.Add(new TranslateTransform(topZ, 0));
            }

            if (!DataHelper.AlmostEqual(topZ, bottomZ))
            {
                // The skew angle in degrees is atan(dz/dy) converted from radians; with topZ 0,
                // bottomZ 6, topY 94 and bottomY 106, atan(0.5) gives about 26.57 degrees.
                transformGroup.Children.Add(
                    new SkewTransform(180 / Math.PI * Math.Atan((bottomZ - topZ) / (bottomY - topY)), 0, centerLineX, 0));
            }

            return transformGroup;
        }

        private bool TubularStringHasOffsets => TubularString != null && TubularString.Offsets.Any();

        public abstract ModelItem CreateWellStringItem(WellString wellString);

        public bool CanCreateItem(WellString wellString)
        {
            // Where both concentric tubings reach TopDepth, only the inner string may take the
            // item.
            if (wellString.IsConcentricTubing &&
                new WellStringLengthHelper(wellString.Borehole).IsDepthWithinBothTubing(TopDepth))
            {
                return wellString.IsInnerString;
            }

            // Otherwise the target must be a tubing string, and TopDepth must fall in the tubing
            // or the tail pipe.
            return wellString.IsTubingString &&
                   new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
        }

        private static double ItemWidthForSkew => 6;
    }
}
