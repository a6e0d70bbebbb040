/*
 * Builds the ESP pump editor view model for an optional catalog id. It resolves the catalog data
 * and validation services from the service directory each time an editor is requested.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using Velroren.Production.Engineering.Catalogs;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;

    internal class ESPCatalogPumpEditorViewModelFactory : CatalogEditorViewModelFactory<IImplESPPump>
    {
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            return new ESPCatalogPumpEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }
    }
}
