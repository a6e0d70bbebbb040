namespace Velroren.Production.Engineering.Views.Catalog;

using Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Catalog.SurveyDataImport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The catalog SurveyData presenter.
/// </summary>
class SurveyDataListViewModel : CatalogListViewModelBase<SurveyDataEditorView, SurveyData>
{
   /// <summary>
   /// Creates a new instance of the <see cref="SurveyDataListViewModel"/> class.
   /// </summary>
   public SurveyDataListViewModel()
      : this(
            ServiceDirectory.GetService<IViewService>(),
            ServiceDirectory.GetService<ICatalogDataService>(),
            new SurveyDataEditorViewModelFactory())
   {
   }

   /// <summary>
   /// Creates a new instance of the <see cref="SurveyDataListViewModel"/> class.
   /// </summary>
   /// <param name="viewService">The view service.</param>
   /// <param name="catalogDataService">The catalog data service.</param>
   /// <param name="surveyDataEditorViewModelFacatory">The editor view card model factory to use.</param>
   public SurveyDataListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<SurveyData> surveyDataEditorViewModelFacatory)
         : base(viewService, catalogDataService, surveyDataEditorViewModelFacatory)
   {
   }

   /// <summary>
   /// Tile for the catalog.
   /// </summary>
   public override string Title
   {
      get { return CoreStrings.SurveyDataCatalog; }
   }

   /// <summary>
   /// Determines if the edit button can be triggered.
   /// </summary>
   /// <param name="parameter">The associated parameter.</param>
   /// <returns>True if the edit can be invoked, false otherwise.</returns>
   protected override bool CanEditSelected(object parameter)
   {
      // Editing is offered only when exactly one entity is selected; none or several disables it.
      if (SelectedEntities.Count() != 1)
      {
         return false;
      }

      var surveyData = SelectedEntities.First();

      // for survey technical requirements I'm allowing to edit / delete only user defined survey data (imported ones can not be modified nor deleted by user) 
      return (surveyData == null ? base.CanEditSelected(parameter) : base.CanEditSelected(parameter) && !surveyData.IsImported) && CanDeleteSelected(parameter);
   }

   /// <summary>
   /// Sort the catalog entities.
   /// </summary>
   /// <param name="list">The catalog entities list to sort.</param>
   /// <returns>The sorted list.</returns>
   protected override IEnumerable<SurveyData> SortCatalogEntities(IEnumerable<SurveyData> list)
   {
      // The base ordering runs first; Name then DateAndTime is applied on top, so entries sharing
      // a name appear in time order.
      return base.SortCatalogEntities(list).OrderBy(entity => entity.Name).ThenBy(entity => entity.DateAndTime);
   }

   /// <summary>
   /// Imports catalog entity.
   /// </summary>
   /// <returns>An imported entity.</returns>
   protected override SurveyData ImportedEntity()
   {
      // The dialog is disposed when the method returns, whichever path it takes.
      using var fd = new OpenFileDialog();
      fd.Filter = CoreStrings.LASFilter;
      if (fd.ShowDialog() != DialogResult.OK)
      {
         // Cancelling the dialog yields null, meaning nothing was imported.
         return null;
      }

      var surveyDataImportController = new SurveyDataImportController();
      // On failure Import returns null and explains why in message, which is shown to the user.
      var surveyData = surveyDataImportController.Import(fd.FileName, out string message);
      if (surveyData == null)
      {
         ViewService.Error(CoreStrings.Error, message);
         return null;
      }

      return surveyData;
   }
}
