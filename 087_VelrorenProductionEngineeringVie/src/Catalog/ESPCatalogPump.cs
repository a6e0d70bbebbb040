/*
 * Pairs a catalog pump, fixed when the object is built, with a settable efficiency value at design
 * condition kept alongside it.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using Velroren.Production.Engineering.Catalogs;

    public class ESPCatalogPump
    {
        public ESPCatalogPump(IImplESPPump espPump)
        {
            this.CatalogPump = espPump;
        }

        public IImplESPPump CatalogPump { get; }

        public double EfficiencyAtDesignCondition { get; set; }
    }
}
