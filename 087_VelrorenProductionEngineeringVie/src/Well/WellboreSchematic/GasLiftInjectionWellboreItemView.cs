/*
 * Places a gas lift injection item. Its OD follows the tubular item at TopDepth, scaled by 1.3 and
 * drawn solid. The schematic bounds depend on configuration: half the scaled OD for a single
 * string, the space around the long or short tubing for dual strings, and a fixed drawing width
 * plus wall thickness for concentric tubing. Location starts just right of the wellbore axis with
 * the bottom at TopDepth. Dual tail-pipe items are then moved, and concentric items are shifted
 * into the tubing chosen by the injection side. The same concentric depth rule serves both the
 * drag check and CanCreateItem.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic;

public class GasLiftInjectionWellboreItemView : ExtendedGenericDownholeItem
{
    /// <summary>
    /// Multiplies the tubular OD into the item's OD, and scales the wall-thickness extra width in
    /// concentric bounds.
    /// </summary>
    private const double OuterDiameterScaleFactor = 1.3;
    private const double DrawingWidthScaleFactor = 1.4;
    private const double DrawingHeightScaleFactor = 1.6;

    private readonly Rect _targetShapeBounds;
    /// <summary>
    /// 9 × 1.4 = 12.6 with this class's ItemWidth.
    /// </summary>
    private double DrawingWidth => ItemWidth * DrawingWidthScaleFactor;

    public GasLiftInjectionWellboreItemView(WellboreItemView view = WellboreItemView.Schematic, bool active = true)
    {
        VerticalAlignment = VerticalAlignment.Top;
        DockVolumeType = DockVolumeType.Slumped;
        DockTubularType = TubularType.EquipmentString;

        View = view;
        if (view == WellboreItemView.Schematic)
        {
            StencilName = "Wellbore Schematic Stencils";
            ShapeName = active ? "Gas Lift Active" : "Gas Lift Inactive";
            Shape = this.GetShapeFromStencilNameAndShapeName();
            VerticalAlignment = VerticalAlignment.Bottom;

            // Rect is a struct, so only this copy is scaled to 75%; the Shape itself is unchanged.
            _targetShapeBounds = Shape.GetGeometryBounds();
            _targetShapeBounds.Width *= 0.75;
            _targetShapeBounds.Height *= 0.75;
        }
        else
        {
            ShapeName = "Gas Lift Mandrel";
            StencilName = "Completion Tubular Accessories";
            Shape = this.GetShapeFromStencilNameAndShapeName();

            if (!active)
            {
                Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }
        }
    }

    protected override void InitDockingDiameters()
    {
        // Replaces the base diameter setup so OD comes from the tubular at TopDepth.
        UpdateOuterDiameter();
    }

    protected override void TryDocking()
    {
        if (WellHead.IsAdvancedType() && WellboreItemsHelper.IsPointInTailPipe(this, DragReferencePoint))
        {
            WellboreItemsHelper.SetItemAsSmallIcon(this);
            WellboreItemsHelper.SetTubularString(this, null);
        }
        else if (IsConcentricTubing && !IsValidPositionAcceptedInConcentric())
        {
            WellboreItemsHelper.SetItemAsSmallIcon(this);
            WellboreItemsHelper.SetTubularString(this, null);
        }
        else
        {
            base.TryDocking();
        }

        // Runs after every branch so OD follows the string just docked to; with no tubular string,
        // OD stays as it was.
        UpdateOuterDiameter();
    }

    protected override void CalculateBounds()
    {
        if (View == WellboreItemView.Schematic)
        {
            // OD here is already the tubular OD × 1.3 from UpdateOuterDiameter.
            double width = Wellbore.Transform.ToDeltaXWellbore(OD);
            // The mandrel shape has width 60, the same width multiplier should be
            // used for the schematic.
            width *= 0.5;

            double height = width;

            // A dragged item is sized for whichever dual tubing the drag point is in, and keeps
            // the half-OD square if in neither. A resting item uses the tubing its string belongs
            // to.
            if (IsDualConfiguration && !IsInTailPipe)
            {
                DualStringTubularInfo dualStringTubularInfo = new(this);
                if (IsDragged)
                {
                    if (dualStringTubularInfo.IsPointWithinLongTubing(Wellbore, DragReferencePoint))
                    {
                        width = CalculateBoundForMainTubing(dualStringTubularInfo);
                    }
                    else if (dualStringTubularInfo.IsPointWithinShortTubing(Wellbore, DragReferencePoint))
                    {
                        width = CalculateBoundForSecondTubing(dualStringTubularInfo);
                    }
                }
                else if (TubularString != null)
                {
                    width = TubularString.IsShortDualTubing
                        ? CalculateBoundForSecondTubing(dualStringTubularInfo)
                        : CalculateBoundForMainTubing(dualStringTubularInfo);
                }
            }
            else if (IsConcentricTubing && IsValidPositionAcceptedInConcentric())
            {
                ConcentricTubingTubularInfo tubularInfo = new(this);

                // The wall added is the inner string's when injecting through the outer tubing,
                // else the outer string's. With an extra width of 5, width is 12.6 + 6.5 = 19.1
                // and height is 30.56.
                double extraWidth = GetWidthForTubularThickness(
                    WellHead.IsInjectionThroughOuterTubing
                        ? tubularInfo.InnerStringSection
                        : tubularInfo.OuterStringSection);

                width = DrawingWidth + (extraWidth * OuterDiameterScaleFactor);
                height = width * DrawingHeightScaleFactor;
            }

            Bounds = new Rect(Bounds.Left, Bounds.Top, width, height);
            LeftBounds = Bounds;
            RightBounds = Bounds;
        }
        else
        {
            base.CalculateBounds();
        }
    }

    protected override void CalculateLocation()
    {
        if (IsDocked && View == WellboreItemView.Schematic)
        {
            // The Centralizer and Gas Lift shapes' width is 60 and height is 24 and
            // the reference points are the bottom right so it needs to be moved to the
            // middle of the Tubing while the Height is aligned with the bottom.
            double x = Wellbore.Transform.ToXWellbore(0);
            // Shifts right of the axis by 15% of OD, scaled.
            double offset = Wellbore.Transform.ToDeltaXWellbore(OD / 2 * 0.3);

            // The bottom edge sits at TopDepth, clamped so the top never rises above depth zero.
            double y = Math.Max(Wellbore.Transform.ToYWellbore(0),
                Wellbore.Transform.ToYWellbore(TopDepth) - Bounds.Height);
            Location = new Point(x + offset, y);

            // These adjustments use WellHead without a null check, so a docked schematic item
            // needs a well head.
            if (WellHead.IsDualString() && IsInTailPipe)
            {
                WellboreItemsHelper.CalculateLocationForTailPipe(this);
                return;
            }

            if (WellHead.IsConcentricTubing())
            {
                double offsetX = GetLocationOffsetForConcentricTubing();
                // Keeps y and replaces x, so the concentric offset is taken from the axis, not
                // from the 15% shift.
                Location = new Point(offsetX + x, Location.Y);
                return;
            }
        }
        else
        {
            base.CalculateLocation();
        }
    }

    private void UpdateOuterDiameter()
    {
        if (TubularString == null)
        {
            return;
        }

        // The inner item wins when both exist; if neither exists, OD and ID keep their values.
        TubularString.TubularItems.GetItemAtDepth(TopDepth, out BaseTubularItem outer, out BaseTubularItem inner);

        if (inner != null)
        {
            OD = inner.OD * OuterDiameterScaleFactor;
            // Zero ID draws the mandrel as solid. For example, an inner OD of 2.875 gives an OD of
            // 3.7375.
            ID = 0.0;
        }
        else if (outer != null)
        {
            OD = outer.OD * OuterDiameterScaleFactor;
            ID = 0.0;
        }
    }

    /// <summary>
    /// Width around the short tubing. Twice the gap to the right casing is used when the short
    /// tubing touches the long one. Otherwise the gap plus a quarter of the remaining span, capped
    /// at the gap: gaps 10 and 5 with 45 to the casing give 45 - 5 - 10 = 30, then 10 + min(7.5,
    /// 10) = 17.5.
    /// </summary>
    private double CalculateBoundForSecondTubing(DualStringTubularInfo dualStringTubularInfo)
    {
        double widthToRightCasing = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(dualStringTubularInfo.RightShortToRightCasing));

        double baseBound = widthToRightCasing * 2;

        double widthToRightLong = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(dualStringTubularInfo.RightLongToLeftShort));

        if (DataHelper.IsNaNOrAlmostZero(widthToRightLong))
        {
            return baseBound;
        }

        double widthToLeftLong = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(dualStringTubularInfo.RightLongToRightCasing)) - widthToRightLong - widthToRightCasing;

        return widthToRightCasing + Math.Min(widthToLeftLong / 4, widthToRightCasing);
    }

    /// <summary>
    /// The difference of the two left-casing distances is the long tubing's scaled width. With 40
    /// and 20 that is 20, a quarter is 5, and a gap of 8 to the short tubing gives 8 + min(5, 8) =
    /// 13. A zero gap is first replaced by that quarter, giving 5 + 5 = 10.
    /// </summary>
    private double CalculateBoundForMainTubing(DualStringTubularInfo dualStringTubularInfo)
    {
        double widthToRightLong = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(dualStringTubularInfo.LeftCasingToRightLong));

        double widthToLeftLong = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(dualStringTubularInfo.LeftCasingToLeftLong));

        double widthToLeftShort = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(dualStringTubularInfo.RightLongToLeftShort));

        if (DataHelper.IsNaNOrAlmostZero(widthToLeftShort))
        {
            widthToLeftShort = (widthToRightLong - widthToLeftLong) / 4;
        }

        return widthToLeftShort + Math.Min((widthToRightLong - widthToLeftLong) / 4, widthToLeftShort);
    }

    /// <summary>
    /// Centers the drawing in the chosen tubing, less half the drawing width and one wall. For
    /// example, inner edges 30 and 50 give 10 - 6.3 - wall.
    /// </summary>
    private double GetLocationOffsetForConcentricTubing()
    {
        ConcentricTubingTubularInfo tubularInfo = new(this);

        if (WellHead.IsInjectionThroughOuterTubing)
        {
            double widthToLeftInnerTubing = Wellbore.Transform.ToDeltaXWellbore(
                Math.Abs(tubularInfo.LeftCasingToLeftInner));

            double widthToRightInnerTubing = Wellbore.Transform.ToDeltaXWellbore(
                Math.Abs(tubularInfo.LeftCasingToRightInner));

            return ((widthToRightInnerTubing - widthToLeftInnerTubing) / 2) -
                   (DrawingWidth / 2) -
                   GetWidthForTubularThickness(tubularInfo.InnerStringSection);
        }

        double widthToRightOuterTubing = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(tubularInfo.LeftCasingToRightOuter));

        double widthToLeftOuterTubing = Wellbore.Transform.ToDeltaXWellbore(
            Math.Abs(tubularInfo.LeftCasingToLeftOuter));

        return ((widthToRightOuterTubing - widthToLeftOuterTubing) / 2) -
               (DrawingWidth / 2) -
               GetWidthForTubularThickness(tubularInfo.OuterStringSection);
    }

    /// <summary>
    /// CanCreateItem passes the string's own well head; other callers use the item's WellHead. When
    /// injecting through the inner path, TopDepth must be within the outer string's tubing length;
    /// when injecting through the outer tubing, within the shortest tubing string length.
    /// </summary>
    private bool IsValidGasLiftDepthAcceptedInConcentricTubing(WellHead wellHead = null)
    {
        wellHead ??= WellHead;

        if (!wellHead.IsConcentricTubing())
        {
            return false;
        }

        return !wellHead.IsInjectionThroughOuterTubing && TopDepth.AlmostLessThanOrEqualTo(wellHead.DefaultBorehole.OuterWellString.CalcTotalLengthTubingOnly()) ||
               wellHead.IsInjectionThroughOuterTubing && TopDepth.AlmostLessThanOrEqualTo(wellHead.DefaultBorehole.GetShortestTubingStringLength());
    }

    private bool IsValidPositionAcceptedInConcentric()
    {
        if (!IsDragged)
        {
            // By Default, it is valid and will be set as small above or below the casing.
            return true;
        }

        if (WellHead == null || !WellHead.IsConcentricTubing())
        {
            return false;
        }

        // Must be less than Longest well string TopDepth to be
        // valid at all, but not in the free sections.
        if (!IsValidGasLiftDepthAcceptedInConcentricTubing())
        {
            return false;
        }

        ConcentricTubingTubularInfo tubularInfo = new(this);
        // All drag checks use DragReferencePoint; the point must first be right of center inside
        // the tubing.
        if (!tubularInfo.IsPointAtRightOfCenterInsideTubing(Wellbore,
                DragReferencePoint))
        {
            return false;
        }

        // Injecting through the outer tubing needs the point inside the inner tubing; otherwise
        // the annulus or a one-tubing range passes.
        return WellHead.IsInjectionThroughOuterTubing
        ? tubularInfo.IsPointInsideInnerTubing(Wellbore, DragReferencePoint)
        : tubularInfo.IsPointBetweenOuterAndInner(Wellbore, DragReferencePoint) ||
          tubularInfo.IsPositionInRangeWhereOnlyOneTubingExist(Wellbore, DragReferencePoint);
    }

    private double GetWidthForTubularThickness(Tubular tubular)
    {
        if (tubular == null)
        {
            return 0;
        }

        // Half the OD minus ID is the wall thickness, scaled through the transform; a null tubular
        // adds no width.
        double size = (tubular.OD - tubular.ID) / 2;
        return Wellbore.Transform.ToDeltaXWellbore(Math.Abs(size));
    }

    public override ModelItem CreateWellStringItem(WellString wellString)
    {
        using INuTransaction transaction = NuDataManager.NewTransaction();
        ModelItem stringItem = wellString.CreateGasLiftInjection(TopDepth);

        transaction.Commit();
        return stringItem;
    }

    public override bool CanCreateItem(WellString wellString)
    {
        // A null or non-tubing string is rejected before any concentric check reads Borehole.
        if (wellString == null || !wellString.IsTubingString)
        {
            return false;
        }

        if (!wellString.IsConcentricTubing)
        {
            // Non-concentric tubing takes any depth down to its tubing-only length.
            return TopDepth <= wellString.CalcTotalLengthTubingOnly();
        }

        WellHead wellHead = wellString.Borehole.WellHead;
        // Both should be co-related, if annular configuration is OuterString, Tubing String should be Inner.
        return wellString.IsInnerString == wellHead.IsInjectionThroughOuterTubing &&
               IsValidGasLiftDepthAcceptedInConcentricTubing(wellHead);
    }

    /// <summary>
    /// Widens the base item from 7 to 9, which feeds DrawingWidth and the skew spread in the base
    /// class.
    /// </summary>
    public override double ItemWidth => 9;
}
