/*
 * Lists gas lift valves from the VPC catalog, sorted by manufacturer, series, port size and
 * bellows area. Instead of an editor it offers only a read-only selector view. The list reloads
 * whenever the VPC path provider reports that its database path changed, through a subscription
 * made in the constructor.
 */
namespace Velroren.Production.Engineering.Views.Catalog;

using Catalogs.VPC;
using Model.Infrastructure.Basics;
using Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

internal class VpcGasLiftValveCatalogListViewModel : CatalogListViewModelBase<VpcGasLiftValveCatalogSelectorView, VpcValve>
{
   public VpcGasLiftValveCatalogListViewModel()
      : this(
            ServiceDirectory.GetService<IViewService>(),
            ServiceDirectory.GetService<ICatalogDataService>(),
            new VpcGasLiftValveCatalogEditorViewModelFactory())
   {
   }

   public VpcGasLiftValveCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<VpcValve> editorViewModelFactory)
      : base(viewService, catalogDataService, editorViewModelFactory)
   {
      // OnPropertyChanged here is the private handler below, which filters for the database path
      // property.
      RegisterSubscription(new NotifyPropertyChangedSubscription(
             ServiceDirectory.GetService<IVpcPathProviderService>() 
             ,
             OnPropertyChanged));
   }

   public override string Title
   {
      get { return CoreStrings.GasLiftValve; }
   }

   protected override IEnumerable<VpcValve> SortCatalogEntities(IEnumerable<VpcValve> list)
   {
      return base.SortCatalogEntities(list)
         .OrderBy(i => i.Manufacturer)
         .ThenBy(i => i.Series)
         .ThenBy(i => i.PortSize)
         .ThenBy(i => i.BellowsArea);
   }

   /// <summary>
   /// Editing is disabled for every selection.
   /// </summary>
   protected override bool CanEditSelected(object parameter)
   {
      return false;
   }

   private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
   {
      // Other property changes from the path provider are ignored.
      if (e.PropertyName == nameof(IVpcPathProviderService.VPCDatabasePath))
      {
         RefreshList();
      }
   }

   /// <summary>
   /// Only the id overload is overridden; it builds the selector view model, which throws if no
   /// valve has that id.
   /// </summary>
   internal class VpcGasLiftValveCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<VpcValve>
   {
      /// <inheritdoc />
      public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
      {
         return new VpcGasLiftValveCatalogSelectorViewModel(
             ServiceDirectory.GetService<ICatalogDataService>(),
             catalogId);
      }
   }
}
