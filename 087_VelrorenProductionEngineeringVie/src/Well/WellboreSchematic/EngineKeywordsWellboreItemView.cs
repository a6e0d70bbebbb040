using System.Windows;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    /// <summary>
    /// Engine keywords item: keywords handed to the simulation engine at a depth of the tubing.
    /// </summary>
    public class EngineKeywordsWellboreItemView : ExtendedGenericDownholeItem
    {
        public EngineKeywordsWellboreItemView(bool active = true)
        {
            VerticalAlignment = VerticalAlignment.Center;
            DockVolumeType = DockVolumeType.OuterDiameter;
            DockTubularType = TubularType.Tubing;

            StencilName = "Wellbore Schematic Stencils";
            ShapeName = active ? "Engine Keywords Active" : "Engine Keywords Inactive";
            Shape = this.GetShapeFromStencilNameAndShapeName();
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem designItem;
            using (var transaction = NuDataManager.NewTransaction())
            {
                designItem = wellString.CreateEngineKeywords(TopDepth);
                transaction.Commit();
            }

            return designItem;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            // Valid only on a tubing string at a depth within the tubing or the tail pipe.
            return wellString.IsTubingString && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
        }
    }
}
