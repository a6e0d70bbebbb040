/*
 * Builds the editor view model for one centrifugal compressor catalog entry. It resolves the
 * catalog data and validation services from the service directory on each call and passes the
 * optional catalog id straight through to the editor.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using Velroren.Production.Engineering.Catalogs;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    internal class CentrifugalCompressorCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<Compressor>
    {
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            return new CentrifugalCompressorCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<Velroren.Production.Engineering.Model.StandardDomain.IValidationService>(), catalogId);
        }
    }
}
