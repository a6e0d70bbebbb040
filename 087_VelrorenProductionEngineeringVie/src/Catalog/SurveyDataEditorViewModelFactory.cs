/*
 * Builds survey data editor view models for the catalog, either from a catalog id or from an
 * entity already in hand. Both paths look up the catalog data service and the validation service
 * from the service directory at the moment of the call.
 */
namespace Velroren.Production.Engineering.Views.Catalog;

using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

/// <inheritdoc />
class SurveyDataEditorViewModelFactory : CatalogEditorViewModelFactory<SurveyData>
{
   /// <inheritdoc />
   public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
   {
      return new SurveyDataEditorViewModel(
          ServiceDirectory.GetService<ICatalogDataService>(),
          ServiceDirectory.GetService<IValidationService>(),
          catalogId);
   }

   /// <inheritdoc />
   public override CatalogEditorViewModelBase CreateEditorViewModel(SurveyData catalogEntity)
   {
      // Same service lookup as the id overload; only the last constructor argument differs.
      return new SurveyDataEditorViewModel(
          ServiceDirectory.GetService<ICatalogDataService>(),
          ServiceDirectory.GetService<IValidationService>(),
          catalogEntity);
   }
}
