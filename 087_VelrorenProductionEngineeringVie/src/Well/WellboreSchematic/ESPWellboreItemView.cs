/*
 * Draws an ESP item in the schematic view or the other view, picking a stencil shape when it is
 * built. During docking it drops to a small icon with no tubular string when dragged into a tail
 * pipe or a concentric annulus; otherwise the shared docking helper decides. Once docked it sizes
 * itself from Diameter or OD and centers on the wellbore axis at TopDepth. CanCreateItem picks
 * which well strings may hold it, and CreateWellStringItem adds the model ESP inside a committed
 * transaction.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic;

public class ESPWellboreItemView : ExtendedGenericDownholeItem
{
    /// <summary>
    /// The schematic view loads an active or inactive stencil shape and switches alignment from Top
    /// to Center. The other view keeps Top alignment and marks an inactive pump with a red
    /// background.
    /// </summary>
    public ESPWellboreItemView(WellboreItemView view = WellboreItemView.Schematic, bool active = true)
    {
        VerticalAlignment = VerticalAlignment.Top;
        DockVolumeType = DockVolumeType.Slumped;
        DockTubularType = TubularType.EquipmentString;

        View = view;
        if (view == WellboreItemView.Schematic)
        {
            StencilName = "Wellbore Schematic Stencils";
            ShapeName = active ? "ESP Active" : "ESP Inactive";
            Shape = this.GetShapeFromStencilNameAndShapeName();
            VerticalAlignment = VerticalAlignment.Center;
        }
        else
        {
            ShapeName = "CT Pump";
            StencilName = "Submersible Pumps";
            Shape = this.GetShapeFromStencilNameAndShapeName();

            if (!active)
            {
                Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }
        }
    }

    /// <summary>
    /// Overrides OD for the drawn width only when positive and not NaN or near zero; otherwise OD
    /// is used.
    /// </summary>
    public double Diameter { get; set; }

    protected override void TryDocking()
    {
        // WellHead is null-checked here, so a missing well head skips this tail-pipe rule.
        if (WellHead != null && WellHead.IsAdvancedType() && WellboreItemsHelper.IsPointInTailPipe(this, DragReferencePoint))
        {
            WellboreItemsHelper.SetItemAsSmallIcon(this);
            WellboreItemsHelper.SetTubularString(this, null);
            return;
        }

        if (IsConcentricTubing && new ConcentricTubingTubularInfo(this).IsPointBetweenOuterAndInner(Wellbore, DragReferencePoint))
        {
            WellboreItemsHelper.SetItemAsSmallIcon(this);
            WellboreItemsHelper.SetTubularString(this, null);
            return;
        }

        base.TryDocking();
    }

    /// <summary>
    /// In the other view the base bounds are computed first and only their Height is kept. In the
    /// schematic view the item is a square of the chosen width.
    /// </summary>
    protected override void CalculateBounds()
    {
        if (View != WellboreItemView.Schematic)
        {
            base.CalculateBounds();
        }

        double width = !DataHelper.IsNaNOrAlmostZero(Diameter) && (Diameter > 0)
            ? Wellbore.Transform.ToDeltaXWellbore(Diameter)
            : Wellbore.Transform.ToDeltaXWellbore(OD);

        double height = View == WellboreItemView.Schematic ? width : Bounds.Height;

        Bounds = new Rect(Bounds.Left, Bounds.Top, width, height);
        LeftBounds = Bounds;
        RightBounds = Bounds;
    }

    protected override void CalculateLocation()
    {
        // Only a tail-pipe item in a dual configuration falls through to the base, which
        // repositions it for the tail pipe.
        if (IsDocked && (!IsInTailPipe || !IsDualConfiguration))
        {
            // The schematic shape straddles TopDepth, half above and half below; the other view
            // puts its bottom edge at TopDepth.
            double heightFactor = View == WellboreItemView.Schematic ? 0.5 : 1;

            // Center ESP on casing.
            double x = Bounds.Width / -2 + Wellbore.Transform.ToXWellbore(0);
            // Math.Max keeps the top from rising above the depth-zero line. For example,
            // Bounds.Width 20 puts x at 10 left of the axis.
            double y = Math.Max(Wellbore.Transform.ToYWellbore(0),
                Wellbore.Transform.ToYWellbore(TopDepth) - (Bounds.Height * heightFactor));
            Location = new Point(x, y);
        }
        else
        {
            base.CalculateLocation();
        }
    }

    public override ModelItem CreateWellStringItem(WellString wellString)
    {
        using INuTransaction transaction = NuDataManager.NewTransaction();
        // If CreateESP throws, Commit is skipped and the transaction is only disposed.
        ModelItem stringItem = wellString.CreateESP(TopDepth);

        transaction.Commit();
        return stringItem;
    }

    public override bool CanCreateItem(WellString wellString)
    {
        // Where both concentric tubings exist at TopDepth, only the inner string accepts the ESP.
        // Otherwise any tubing string accepts it when TopDepth is within its tubing-only length.
        if (wellString.IsConcentricTubing &&
            new WellStringLengthHelper(wellString.Borehole).IsDepthWithinBothTubing(TopDepth))
        {
            return wellString.IsInnerString;
        }

        return wellString.IsTubingString &&
               TopDepth <= wellString.CalcTotalLengthTubingOnly();
    }
}
