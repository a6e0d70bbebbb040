/*
 * Supplies the ESP motor catalog editor: each call builds a new EspMotorCatalogSelectorViewModel
 * with services from ServiceDirectory and passes the optional catalog id through.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class EspMotorCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<IImplEspMotor>
    {
        #region Method

        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId = default(int?))
        {
            return new EspMotorCatalogSelectorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }

        #endregion
    }
}
