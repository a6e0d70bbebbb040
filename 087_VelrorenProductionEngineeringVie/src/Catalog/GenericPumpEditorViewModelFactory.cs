/*
 * Builds a GenericPumpEditorModel for the given catalog ID, taking the catalog data and validation
 * services from ServiceDirectory. The using alias makes Pump resolve to the Catalogs namespace
 * type.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Pump = Velroren.Production.Engineering.Catalogs.Pump;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class GenericPumpEditorViewModelFactory : CatalogEditorViewModelFactory<Pump>
    {
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            return new GenericPumpEditorModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }
    }
}
