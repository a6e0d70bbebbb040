/*
 * Represents a spot report as a downhole schematic item docked on the outer diameter of tubing. It
 * creates the matching model item at TopDepth in a committed transaction, which is allowed only on
 * tubing strings within tubing or tail pipe depth.
 */
namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System.Windows;
    using System.Windows.Media;
    using Ocean.UI.WellboreSchematic;
    using Velroren.Production.Common.Diagnostics;
    using Model.StandardDomain;

    public class SpotReportWellboreItemView : ExtendedGenericDownholeItem
    {
        public SpotReportWellboreItemView(WellboreItemView view = WellboreItemView.ThreeDimensional, bool active = true, Wellbore wellBore = null, bool setOpacityMask = false)
        {
            VerticalAlignment = VerticalAlignment.Top;
            DockVolumeType = DockVolumeType.OuterDiameter;
            DockTubularType = TubularType.Tubing;
            View = view;

            // The three-dimensional view picks a stencil shape by active state and centers it
            // vertically. Any other view uses a fixed pump shape and marks an inactive item with a
            // red background instead.
            if (view == WellboreItemView.ThreeDimensional)
            {
                StencilName = "Wellbore Schematic Stencils";
                ShapeName = active ? "SpotRT Downhole Active" : "SpotRT Downhole Inactive";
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

            // Runs after Shape is set in either branch, with the given wellbore and flag.
            WellboreItemsHelper.SetOpacityMask(this, wellBore, setOpacityMask);
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem designItem;
            using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                designItem = wellString.CreateSpotReport(TopDepth);
                transaction.Commit();
            }

            return designItem;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            return wellString.IsTubingString && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
        }
    }
}
