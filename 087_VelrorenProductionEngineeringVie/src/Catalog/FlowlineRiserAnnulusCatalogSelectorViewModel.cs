using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Dialog for the Catalog Selector of the annulus: the catalog entry sizes the outer pipe.
    /// </summary>
    public class FlowlineRiserAnnulusCatalogSelectorViewModel : FlowlineRiserCatalogSelectorViewModel
    {
        public FlowlineRiserAnnulusCatalogSelectorViewModel([NotNull] Pipe domainObject)
          : base(domainObject)
        {
        }

        /// <summary>
        /// An entry matches when its wall thickness and inside diameter are approximately equal
        /// to the outer pipe's.
        /// </summary>
        protected override Pipeline FindSelectedPipeline()
        {
            return Pipelines.FirstOrDefault(i => DataHelper.AlmostEqual(i.WallThickness, DomainObject().OuterPipeWallThickness) && DataHelper.AlmostEqual(i.InsideDiameter, DomainObject().OuterPipeInsideDiameter));
        }

        /// <summary>
        /// Copies the entry's inside diameter and wall thickness to the outer pipe.
        /// </summary>
        protected override void updateDomainObject()
        {
            DomainObject().OuterPipeInsideDiameter = SelectedPipeline.InsideDiameter;
            DomainObject().OuterPipeWallThickness = SelectedPipeline.WallThickness;
        }
    }
}
