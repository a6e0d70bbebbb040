/*
 * Lets the user pick a gas lift valve from a sorted list and write its ratings into a gas lift
 * injection inside a data transaction. The constructor stores the injection and reads the casing
 * inner diameter and tubing outer diameter at the injection's top measured depth. It then builds
 * the list and preselects the entry whose manufacturer, series, type and numeric ratings match the
 * injection. The list comes from the valves passed in or, when that argument is null, from the
 * catalog service. Changing EquipmentClearance schedules a background rebuild that keeps the
 * current selection by ID, and commit writes the selection before recording it in CommitedValve.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Represents a view model for a catalog-based gas lift valve selector.
    /// </summary>
    public class GasliftValveCatalogSelectorViewModel : ViewModel
    {
        /// <summary>
        /// The default equipment clearance
        /// </summary>
        public const double DefaultEquipmentClearance = 0;

        /// <summary>
        /// Injection that receives the selection; when null, no apply command is created, no valve
        /// is preselected and ApplySelection writes nothing.
        /// </summary>
        private readonly GasLiftInjection _domainObject;
        private readonly ICatalogDataService _catalogDataService;
        private IEnumerable<GasLiftValve> entityList;
        private GasLiftValve _selectedValve;
        private double _equipmentClearance;
        /// <summary>
        /// Valves supplied by the caller; when null, RefreshValves reads the whole catalog instead.
        /// </summary>
        private IEnumerable<GasLiftValve> _originalValves;

        /// <summary>
        /// Public entry point that resolves the catalog service from ServiceDirectory and defers to
        /// the private constructor.
        /// </summary>
        public GasliftValveCatalogSelectorViewModel(GasLiftInjection domainObject, IEnumerable<GasLiftValve> filteredValves)
            : this(ServiceDirectory.GetService<ICatalogDataService>(), domainObject, filteredValves)
        {
        }

        /// <summary>
        /// Both diameters stay NaN unless the injection has a DownholeLocation and a casing or
        /// tubing section exists at its top measured depth.
        /// </summary>
        private double _casingInnerDiameter = double.NaN;
        private double _tubingOuterDiameter = double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="GasliftValveCatalogSelectorViewModel"/> class.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        private GasliftValveCatalogSelectorViewModel(ICatalogDataService catalogDataService, GasLiftInjection domainObject, IEnumerable<GasLiftValve> filteredValves)
        {
            _originalValves = filteredValves;
            _domainObject = domainObject;
            _catalogDataService = catalogDataService;
            // The command can run only while a valve is selected, as checked by CanApplySelection.
            this.ApplySelectionCommand = domainObject == null ? null : new RelayCommand(ApplySelection, CanApplySelection);
            // The clearance setter queues a background refresh only when the value actually
            // changes.
            SetClearance();
            // The list must exist before SetValveSelection searches it.
            RefreshValves();
            // Replaces the first-entry selection made by RefreshValves with the entry matching the
            // injection, or with null when none matches.
            SetValveSelection(domainObject);
        }

        private void SetClearance()
        {
            if (_domainObject == null)
                return;

            // The clearance is reset to the default on each call before the diameters are read.
            EquipmentClearance = DefaultEquipmentClearance;
            DownholeLocation location = _domainObject.Location as DownholeLocation;
            if (location != null)
            {
                TubingSection cas = _domainObject.WellString.GetCasingAtDepth(location.TopMeasuredDepth);
                _casingInnerDiameter = cas != null ? cas.InnerDiameter : double.NaN;

                TubingSection outerTub = _domainObject.WellString.GetTubingAtDepth(location.TopMeasuredDepth);
                _tubingOuterDiameter = outerTub != null ? outerTub.GetOuterDiameter() : double.NaN;
            }
        }

        private void SetValveSelection(GasLiftInjection domainObject)
        {
            if (domainObject == null)
                return;

            // Names and type must be equal, while port size, discharge coefficient and DP to fully
            // open are compared with tolerance. DpToFullyOpen is matched against the injection's
            // DischargeToFullyOpen, and with no match the selection becomes null, so the apply
            // command is disabled.
            this.SelectedValve = EntityList.FirstOrDefault(i => 
                i.Manufacturer == domainObject.Manufacturer && i.Series == domainObject.Series && i.ValveType == domainObject.ValveType
                && DataHelper.AlmostEqual(i.PortSize, domainObject.PortSize) 
                && DataHelper.AlmostEqual(i.DischargeCoefficient, domainObject.DischargeCoefficient)
                && DataHelper.AlmostEqual(i.DpToFullyOpen, domainObject.DischargeToFullyOpen)
                );

        }

        public override string Title
        {
            get { return CoreStrings.GasLiftValveCatalog; }
        }

        /// <summary>
        /// Gets or sets the apply selection command.
        /// </summary>
        public ICommand ApplySelectionCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the list of gas lift valve selection elements.
        /// </summary>
        public IEnumerable<GasLiftValve> EntityList
        {
            get { return entityList; }
            set
            {
                entityList = value;
                base.OnPropertyChanged("EntityList");
            }
        }

        /// <summary>
        /// Gets or sets the selected gas lift valve.
        /// </summary>
        public GasLiftValve SelectedValve
        {
            get { return _selectedValve; }
            set
            {
                _selectedValve = value;
                base.OnPropertyChanged("SelectedValve");
            }
        }

        /// <summary>
        /// Set only in OnCommit, to the valve selected at commit time, which is null if nothing was
        /// selected.
        /// </summary>
        public GasLiftValve CommitedValve { get; set; }

        /// <summary>
        /// Gets or sets the equipment clearance.
        /// </summary>
        public double EquipmentClearance
        {
            get { return _equipmentClearance; }
            set
            {
                // The tolerant comparison keeps a value that differs only by rounding from
                // queueing another rebuild.
                if (!DataHelper.AlmostEqual(_equipmentClearance, value))
                {
                    _equipmentClearance = value;
                    OnPropertyChanged("EquipmentClearance");
                    BeginRefreshCatalogPumps();
                }
            }
        }

        /// <summary>
        /// Refreshing the catalog gas lift valves asynchronously.
        /// </summary>
        private void BeginRefreshCatalogPumps()
        {
            // Background priority defers the rebuild until the dispatcher has finished its current
            // work, so it does not run inside the setter.
            this.BeginInvoke(RefreshValves, System.Windows.Threading.DispatcherPriority.Background);
        }

        private bool CanAcceptValve(GasLiftValve valve)
        {
            // Every catalog valve is accepted.
            return true;
        }

        private void RefreshValves()
        {
            // Valves supplied by the caller are used as given, without the CanAcceptValve filter.
            var list = _originalValves 
                ?? _catalogDataService.Get<GasLiftValve>(false).Where(CanAcceptValve);

            // ToList materializes the sorted result, so later reads of EntityList neither query
            // the catalog again nor sort again.
            list = list.OrderBy(i => i.Manufacturer)
                .ThenBy(i => i.Series)
                .ThenBy(i => i.PortSize)
                .ToList();

            // The ID is read before the list is replaced. For example, a valve with ID 42 is
            // reselected from the new list if an entry with ID 42 is still there, and otherwise
            // the selection becomes null.
            var selectedTubingId = SelectedValve?.ID;

            EntityList = list;

            // Without an injection, the selection is left as it was.
            if (_domainObject == null)
            {
                return;
            }

            // With no earlier selection, the first entry is chosen, which is null if the list is
            // empty.
            SelectedValve = !selectedTubingId.HasValue
                ? EntityList.FirstOrDefault()
                : EntityList.FirstOrDefault(i => selectedTubingId == i.ID);
        }

        protected override bool OnValidate()
        {
            return CanApplySelection(null);
        }

        protected override bool OnCommit()
        {
            // The selection is written first; with no valve selected, nothing is written and
            // CommitedValve ends up null.
            this.ApplySelection(null);
            this.CommitedValve = this.SelectedValve;
            return base.OnCommit();
        }

        private bool CanApplySelection(object o)
        {
            return this.SelectedValve != null;
        }

        public double CasingID => _casingInnerDiameter;

        public double TubingOD => _tubingOuterDiameter;

        private void ApplySelection(object o)
        {
            if (!CanApplySelection(o))
                return;

            if (_domainObject == null)
                return;

            // The injection is locked before any property is set, and the edits are committed
            // together at the end.
            using (var tran = NuDataManager.NewTransaction())
            {
                tran.Lock(_domainObject);
                _domainObject.Manufacturer = this.SelectedValve.Manufacturer;
                _domainObject.Series = SelectedValve.Series;
                _domainObject.ValveType = SelectedValve.ValveType;
                _domainObject.ValveSize = SelectedValve.ValveSize;

                // Missing catalog values are stored on the injection as NaN rather than zero.
                _domainObject.PortSize = SelectedValve.PortSize ?? double.NaN;
                _domainObject.PortArea = SelectedValve.PortArea ?? double.NaN;
                _domainObject.BellowArea = SelectedValve.BellowArea ?? double.NaN;
                _domainObject.DischargeCoefficient = SelectedValve.DischargeCoefficient ?? double.NaN;
                _domainObject.DischargeToFullyOpen = SelectedValve.DpToFullyOpen ?? double.NaN;

                tran.Commit();
            }
        }
    }
}
