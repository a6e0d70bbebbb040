/*
 * Builds a flow control valve item whose icon is drawn in code rather than loaded from a stencil.
 * During docking it drops to a small undocked icon in a dual configuration outside the main
 * tubing, or where both concentric tubings exist. Otherwise it uses the shared helper docking.
 * CanCreateItem applies different depth rules for dual, concentric and single tubing strings, and
 * CreateWellStringItem adds the model valve inside a committed transaction.
 */
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic;

public class FCVWellboreItemView : ExtendedGenericDownholeItem
{
    public FCVWellboreItemView(bool active = true)
    {
        VerticalAlignment = VerticalAlignment.Center;
        DockVolumeType = DockVolumeType.Slumped;
        DockTubularType = TubularType.EquipmentString;

        // Shape must be set before it is read below, and DrawIcon is what sets it.
        DrawIcon(isActive: active);

        Rect dimensions = Shape.GetGeometryBounds();
        dimensions.Width *= 0.75;
        dimensions.Height *= 0.75;
    }

    private void DrawIcon(bool isActive = true)
    {
        // Layout in a 7 by 7 unit square: three white bands 5 high from y 1 to 6, at x 0 (1.2
        // wide), 2.5 (2.0 wide) and 5.8 (1.2 wide, ending at 7). Each band holds three black dots
        // at y 2, 3.5 and 5.
        DrawingGroup drawing = new DrawingGroup();
        // The outline color alone shows state: black when active, red when inactive, for every
        // part of the icon.
        Pen pen = isActive
            ? new Pen(Brushes.Black, BaseWellboreItem.BorderThickness)
            : new Pen(Brushes.Red, BaseWellboreItem.BorderThickness);
        GeometryDrawing outerRectangle = new GeometryDrawing(
            Brushes.LightGray,
            pen,
            new RectangleGeometry(new Rect(new Size(7, 7))));

        drawing.Children.Add(outerRectangle);

        Brush wingsBrush = Brushes.White;
        Brush definitionBrush = Brushes.Black;

        // Left section
        drawing.Children.Add(
            new GeometryDrawing(
                wingsBrush,
                pen,
                new RectangleGeometry(
                    new Rect(
                        outerRectangle.Geometry.Bounds.TopLeft.X,
                        outerRectangle.Geometry.Bounds.TopLeft.Y + 1.0,
                        1.2,
                        5))));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(0.5, 2), 0.3, 0.4)));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(0.5, 3.5), 0.3, 0.4)));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(0.5, 5), 0.3, 0.4)));

        // Central section
        drawing.Children.Add(
            new GeometryDrawing(
                wingsBrush,
                pen,
                new RectangleGeometry(
                    new Rect(
                        outerRectangle.Geometry.Bounds.TopLeft.X + 2.5,
                        outerRectangle.Geometry.Bounds.TopLeft.Y + 1.0,
                        2.0,
                        5))));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(3.5, 2), 0.4, 0.4)));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(3.5, 3.5), 0.4, 0.4)));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(3.5, 5), 0.4, 0.4)));

        // Right section
        drawing.Children.Add(
            new GeometryDrawing(
                wingsBrush,
                pen,
                new RectangleGeometry(
                    new Rect(
                        outerRectangle.Geometry.Bounds.TopLeft.X + 5.8,
                        outerRectangle.Geometry.Bounds.TopLeft.Y + 1.0,
                        1.2,
                        5))));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(6.5, 2), 0.3, 0.4)));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(6.5, 3.5), 0.3, 0.4)));

        drawing.Children.Add(
            new GeometryDrawing(
                definitionBrush,
                pen,
                new EllipseGeometry(new Point(6.5, 5), 0.3, 0.4)));

        // Replaces any previous Shape; the icon is sized in these drawing units.
        Shape = new Shape(drawing);
    }

    // Without this the Tubular is docked to the equipment string.
    protected override void TryDocking()
    {
        // In a dual configuration, any point outside the main tubing with its tail pipe leaves the
        // valve undocked as a small icon.
        if (IsDualConfiguration && !WellboreItemsHelper.IsPointInMainTubingWithTailPipe(this, DragReferencePoint))
        {
            WellboreItemsHelper.SetItemAsSmallIcon(this);
            WellboreItemsHelper.SetTubularString(this, null);
            return;
        }

        // Unlike the ESP, this test is on the item's position range, not on the drag point.
        if (IsConcentricTubing && new ConcentricTubingTubularInfo(this).IsPositionInRangeWhereBothTubingExist())
        {
            WellboreItemsHelper.SetItemAsSmallIcon(this);
            WellboreItemsHelper.SetTubularString(this, null);
            return;
        }

        base.TryDocking();
    }

    public override ModelItem CreateWellStringItem(WellString wellString)
    {
        using INuTransaction transaction = NuDataManager.NewTransaction();
        ModelItem stringItem = wellString.CreateFlowControlValve(TopDepth);

        transaction.Commit();
        return stringItem;
    }

    public override bool CanCreateItem(WellString wellString)
    {
        // Dual strings accept the valve only on the SecondTubing sections type, at a depth within
        // the long tubing or the tail pipe.
        if (wellString.IsDualString)
        {
            WellStringLengthHelper wellStringLengthHelper = new(wellString.Borehole);
            return wellString.TubingSectionsType == TubingSectionsType.SecondTubing &&
                (wellStringLengthHelper.IsDepthWithinLongTubing(TopDepth) ||
                wellStringLengthHelper.IsDepthWithinTailPipe(TopDepth));
        }

        if (wellString.IsConcentricTubing)
        {
            WellStringLengthHelper wellStringLengthHelper = new(wellString.Borehole);
            // For concentric tubing, the string type is not checked; only depths where just the
            // longest tubing exists, or the tail pipe, pass.
            return wellStringLengthHelper.IsDepthWithinLongestTubingOnly(TopDepth) ||
                wellStringLengthHelper.IsDepthWithinTailPipe(TopDepth);
        }

        // Single-string case: tubing strings only, down to the end of tubing or tail pipe.
        return wellString.IsTubingString &&
               new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
    }
}
