/*
 * Builds the gas lift valve editor view model for a catalog ID, taking the catalog data and
 * validation services from ServiceDirectory. A null ID opens a new user-defined valve, and an
 * unknown ID throws.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class GasLiftValveCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<GasLiftValve>
    {
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            return new GasLiftValveCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }
    }
}
