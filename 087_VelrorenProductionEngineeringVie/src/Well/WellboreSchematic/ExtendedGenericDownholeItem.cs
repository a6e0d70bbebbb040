/*
 * Shared base for downhole items that can become well-string items. It routes docking through
 * WellboreItemsHelper and moves items that sit in a dual-string tail pipe both after layout and
 * while dragging. It also builds the offset transform that shifts and skews an item along a bent
 * long tubing. Drawing and selection both use that transform, so the highlight follows the item.
 * Subclasses supply CreateWellStringItem and CanCreateItem, and can change DockTubularType,
 * ShouldBeSkewed and ItemWidth.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic;

public abstract class ExtendedGenericDownholeItem : PipesimExtendedGenericDownholeItem, ICreateWellStringItem
{
    protected ExtendedGenericDownholeItem()
    {
        // Default tubular type to dock on; the ESP, FCV and gas lift items replace it with
        // EquipmentString.
        DockTubularType = TubularType.FluidString;
    }

    protected TubularType DockTubularType { get; set; }

    protected override void RenderSelectionVirtual(DrawingContext drawingContext)
    {
        // With no selection pen, nothing is drawn for the selection.
        if (null == SelectedPen)
        {
            return;
        }

        // The rectangle gets the same offset transform as the item, so a skewed item is outlined
        // along its skew.
        RectangleGeometry rectangleGeometry = new(new Rect(0, 0, Bounds.Width, Bounds.Height)) { Transform = GetTubularStringOffsetTransform() };

        drawingContext.DrawGeometry(SelectedBrush, SelectedPen, rectangleGeometry);
    }

    // Without this the Tubular is docked to the equipment string.
    protected override void TryDocking()
    {
        WellboreItemsHelper.TryDocking(this, DragReferencePoint);
    }

    protected override void CalculateLocation()
    {
        base.CalculateLocation();

        // The tail-pipe position replaces the base location only for dual-string well heads.
        if (IsInTailPipe && IsDualConfiguration)
        {
            WellboreItemsHelper.CalculateLocationForTailPipe(this);
        }
    }

    protected override Transform GetTubularStringOffsetTransform()
    {
        // Falls back to the base transform unless the string is dual and its tubular string has
        // offsets. It also falls back when the offset at BottomDepth scales to NaN or near zero,
        // or when skewing is disabled or TopDepth is outside the bent long-tubing section.
        if (!IsDualConfiguration || !TubularStringHasOffsets)
        {
            return base.GetTubularStringOffsetTransform();
        }

        double horizontalOffset = TubularString.Offsets.GetOffsetAtDepth(BottomDepth);
        double deltaHorizontalOffset = Wellbore.Transform.ToDeltaXWellbore(horizontalOffset);

        if (DataHelper.IsNaNOrAlmostZero(deltaHorizontalOffset))
        {
            return base.GetTubularStringOffsetTransform();
        }

        if (!ShouldBeSkewed || !WellboreItemsHelper.IsDepthInLongTubingBendedSection(this, this.TopDepth, true))
        {
            return base.GetTubularStringOffsetTransform();
        }

        TransformGroup transformGroup = new();

        // Depths are turned into y values measured from the string's top, because OffsetsInVC is
        // sampled at those values.
        double yOffset = Wellbore.Transform.ToYWellbore(TubularString.TopDepth);
        double topDepth = Wellbore.Transform.ToYWellbore(this.TopDepth) - yOffset;
        double bottomDepth = Wellbore.Transform.ToYWellbore(this.BottomDepth) - yOffset;

        double centerOffset = TubularString.OffsetsInVC.GetOffsetAtDepth(topDepth);

        // A zero-length item has no slope to measure, so a span of two ItemWidths is taken each
        // side. With ItemWidth 7 that is 14 above and 14 below, 28 in all.
        if (DataHelper.AlmostEqual(this.BottomDepth, this.TopDepth))
        {
            bottomDepth = topDepth + (this.ItemWidth * 2);
            topDepth = topDepth - (this.ItemWidth * 2);
        }

        double topDepthOffset = TubularString.OffsetsInVC.GetOffsetAtDepth(topDepth);
        double bottomDepthOffset = TubularString.OffsetsInVC.GetOffsetAtDepth(bottomDepth);

        if (!DataHelper.IsNaNOrAlmostZero(topDepthOffset))
        {
            transformGroup.Children.Add(new TranslateTransform(topDepthOffset, 0));
        }

        if (!DataHelper.AlmostEqual(topDepthOffset, bottomDepthOffset))
        {
            // The angle in degrees is the slope of the offset across the span. An offset change of
            // 28 over a span of 28 gives atan(1), which is 45 degrees, with the skew centered on
            // the offset at the original top.
            transformGroup.Children.Add(new SkewTransform(Math.Atan((bottomDepthOffset - topDepthOffset) / (bottomDepth - topDepth)) * (180.0 / Math.PI), 0, centerOffset, 0));
        }

        return transformGroup;
    }

    protected override void UpdateDragLocation(Point ptMouse)
    {
        base.UpdateDragLocation(ptMouse);

        // Uses the mouse point rather than DragReferencePoint, so the tail-pipe snap follows the
        // cursor during a drag.
        if (IsDualConfiguration && WellboreItemsHelper.IsPointInTailPipe(this, ptMouse))
        {
            WellboreItemsHelper.CalculateLocationForTailPipe(this);
        }
    }

    /// <summary>
    /// Both checks are false when WellHead is null.
    /// </summary>
    protected bool IsDualConfiguration =>
        WellHead != null && WellHead.IsDualString();

    protected bool IsConcentricTubing =>
        WellHead != null && WellHead.IsConcentricTubing();

    private bool TubularStringHasOffsets =>
        TubularString != null && TubularString.Offsets.Any();

    public WellHead WellHead { get; set; }
    public bool IsInTailPipe { get; set; }
    /// <summary>
    /// Subclasses return false to keep the item upright on bent tubing.
    /// </summary>
    public virtual bool ShouldBeSkewed => true;
    /// <summary>
    /// Half-span used to spread a zero-length item when measuring its skew.
    /// </summary>
    public virtual double ItemWidth => 7;

    /// <summary>Width and height of the icons that items draw in code (a frame of two icon widths by one).</summary>
    protected const double WellboreItemImageWidth = 14;
    protected const double WellboreItemImageHeight = 7;

    public abstract ModelItem CreateWellStringItem(WellString wellString);
    public abstract bool CanCreateItem(WellString wellString);
}
