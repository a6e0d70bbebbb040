using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// The view model of the PCP catalog selector dialog: OK copies the selected catalog pump and
    /// its performance curve to the PCP.
    /// </summary>
    public class PCPCatalogSelectorViewModel : ViewModel
    {
        private readonly PCP _domainObject;
        private readonly ICatalogDataService _catalogDataService;
        private PCPPump _selectedCatalogPump;

        public PCPCatalogSelectorViewModel(PCP domainObject)
            : this(ServiceDirectory.GetService<ICatalogDataService>(), domainObject)
        {
        }

        public PCPCatalogSelectorViewModel(ICatalogDataService catalogDataService, PCP domainObject)
        {
            _domainObject = domainObject ?? throw new System.ArgumentNullException("domainObject");
            _catalogDataService = catalogDataService;
            ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);

            CatalogPumps = _catalogDataService.Get<PCPPump>(true).OrderBy(i => i.Manufacturer).ThenBy(i => i.Name).ThenBy(i => i.Diameter).ThenBy(i => i.NominalRate).ToList();
            // The PCP's own pump is selected when the catalog holds it, else the first entry.
            SelectedCatalogPump = CatalogPumps.FirstOrDefault(i => i.Manufacturer == _domainObject.Manufacturer && i.Name == _domainObject.Model) ?? CatalogPumps.FirstOrDefault();
        }

        public override string Title => CoreStrings.PCPCatalog;

        public ICommand ApplySelectionCommand { get; }

        public IEnumerable<PCPPump> CatalogPumps { get; }

        public PCPPump SelectedCatalogPump
        {
            get => _selectedCatalogPump;
            set
            {
                _selectedCatalogPump = value;
                OnPropertyChanged("SelectedCatalogPump");
            }
        }

        protected override bool OnValidate()
        {
            return CanApplySelection(null);
        }

        protected override bool OnCommit()
        {
            ApplySelection(null);
            return base.OnCommit();
        }

        private bool CanApplySelection(object o)
        {
            return SelectedCatalogPump != null;
        }

        private void ApplySelection(object o)
        {
            if (!CanApplySelection(o))
            {
                return;
            }

            // The old curve is replaced and the pump's fields overwritten in one transaction.
            using (var transaction = NuDataManager.NewTransaction())
            {
                var catalogData = _domainObject.CatalogData;
                transaction.Lock(catalogData);
                foreach (var curve in catalogData.PerformanceCurve.ToList())
                {
                    transaction.Lock(curve);
                    FacadeAccessor.Delete(curve);
                }

                transaction.Lock(_domainObject);
                _domainObject.Manufacturer = SelectedCatalogPump.Manufacturer;
                _domainObject.Model = SelectedCatalogPump.Name;
                _domainObject.Diameter = SelectedCatalogPump.Diameter ?? double.NaN;
                _domainObject.BaseSpeed = SelectedCatalogPump.BaseSpeed ?? double.NaN;
                _domainObject.NominalFlowRate = SelectedCatalogPump.NominalRate ?? double.NaN;

                foreach (var curve in SelectedCatalogPump.PCPCurves.OrderBy(i => i.Flowrate))
                {
                    var curveData = FacadeAccessor.Create<CurveData>(_domainObject.DataSource);
                    transaction.Lock(curveData);
                    curveData.PCPCatalogData = catalogData;
                    curveData.Flowrate = curve.Flowrate ?? double.NaN;
                    curveData.Head = curve.Head ?? double.NaN;
                    curveData.Power = curve.Power ?? double.NaN;
                    curveData.Torque = curve.Torque ?? double.NaN;
                    curveData.Efficiency = curve.Efficiency ?? double.NaN;
                }

                transaction.Commit();
            }
        }
    }
}
