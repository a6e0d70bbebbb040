/*
 * Presents one VPC gas lift valve read-only. The constructor loads the catalog's valves and picks
 * the one with the given id, and every property then reads straight from that valve.
 */
namespace Velroren.Production.Engineering.Views.Catalog;

using Catalogs.VPC;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Linq;

public class VpcGasLiftValveCatalogSelectorViewModel : CatalogEditorViewModelBase
{
   public VpcGasLiftValveCatalogSelectorViewModel(ICatalogDataService catalogDataService, int? valveId)
   {
      // A null data service is rejected before any lookup.
      var lDataService = catalogDataService ?? throw new ArgumentNullException(nameof(catalogDataService));
      var valves = lDataService.Get<VpcValve>(true).ToList();

      var valve = valves.FirstOrDefault(i => i.ID == valveId);

      // No match throws, so the properties below can assume a valve; a null valveId never equals
      // an int ID and so also throws.
      SelectedVpcValve = valve ?? throw new NullReferenceException(string.Format("VPV valve with ID of {0} could not be found.", valveId));
   }

   public override string Title => CoreStrings.GasLiftValve;
   public VpcValve SelectedVpcValve { get; }
   /// <summary>
   /// Reports the selected valve's id as the edited entity.
   /// </summary>
   public override int EntityId
   {
      get
      {
         return SelectedVpcValve.ID;
      }
   }

   public string Manufacturer
   {
      get
      {
         return SelectedVpcValve.Manufacturer;
      }
   }

   public string Series
   {
      get
      {
         return SelectedVpcValve.Series;
      }
   }

   public VpcGasLiftValveType ValveType
   {
      get
      {
         return SelectedVpcValve.ValveType;
      }
   }

   public double PortSize
   {
      get
      {
         return SelectedVpcValve.PortSize;
      }
   }

   public double BellowsArea
   {
      get
      {
         return SelectedVpcValve.BellowsArea;
      }
   }
}
