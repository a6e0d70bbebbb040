using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.VPC;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// ViewModel for the VPC gas lift valve selector
    /// </summary>
    public class VpcGasliftValveSelectorViewModel : Velroren.Production.Engineering.Common.ViewModel
    {
        #region Private Viaraibles
        private readonly GasLiftInjection _domainObject;             // if null, select is only for reference
        private readonly ICatalogDataService _catalogDataService; 
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="domainObject">GasLiftInjection</param>
        public VpcGasliftValveSelectorViewModel(GasLiftInjection domainObject, IEnumerable<VpcValve> filteredValves = null)
            : this(ServiceDirectory.GetService<ICatalogDataService>(), domainObject, filteredValves)
        {
        }

        /// <summary>
        /// Constructor for overriding catalog service
        /// </summary>
        /// <param name="catalogDataService">catalog service</param>
        /// <param name="domainObject">GasLiftInjection</param>
        private VpcGasliftValveSelectorViewModel(ICatalogDataService catalogDataService, GasLiftInjection domainObject, IEnumerable<VpcValve> filteredValves)
        {
            // A caller-supplied list is shown as given, neither sorted nor copied; only a null
            // list falls back to the full catalog.
            _originalValves = filteredValves;
            _domainObject = domainObject;
            _catalogDataService = catalogDataService;
            // With no injection the command stays null, so the selector can only be used for
            // reference and nothing is written back.
            ApplySelectionCommand = (domainObject == null) ? null : new RelayCommand(ApplySelection, CanApplySelection);

            // The list must be filled before matching, since SetValveSelection searches EntityList
            // for the stored valve.
            RefreshValves();
            SetValveSelection(domainObject);
        }

        /// <summary>
        /// Sets the valve selection, based on the passed in gaslift injection
        /// </summary>
        /// <param name="domainObject">Gas lift injection</param>
        private void SetValveSelection(GasLiftInjection domainObject)
        {
            if (domainObject == null)
                return;
            // Assumes the injection always carries a VpcGasLiftValve; the match reads its fields
            // with no null check.
            var giVpcValve = domainObject.VpcGasLiftValve;

            // Find the corresponding vpcValve In the list of valves
            SelectedValve = this.EntityList.FirstOrDefault((i) => { return i.Manufacturer == giVpcValve.Manufacturer
                                                                        && i.Series == giVpcValve.Series
                                                                        && i.ValveTypeName == giVpcValve.ValveType
                                                                        && DataHelper.AlmostEqual(i.PortSize, giVpcValve.PortSize)
                                                                        && DataHelper.AlmostEqual(i.BellowsArea, giVpcValve.BellowArea);
            });
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the viewmodel title
        /// </summary>
        public override string Title
        {
            get
            {
                return CoreStrings.VpcCatalog;
            }
        }

        public ICommand ApplySelectionCommand { get; set; }

        private IEnumerable<VpcValve> entityList;
        /// <summary>
        /// Property for the list of items in the catalog, to be displayed in UI
        /// </summary>
        public IEnumerable<VpcValve> EntityList
        {
            get
            {
                return entityList;
            }
            set
            {
                entityList = value;
                OnPropertyChanged("EntityList");
            }
        }

        private VpcValve _selectedValve;
        /// <summary>
        /// Property for the selected Item when the dialog Box is
        /// closed with OK
        /// </summary>
        public VpcValve SelectedValve
        {
            get
            {
                return _selectedValve;
            }
            set
            {
                _selectedValve = value;
                OnPropertyChanged("SelectedValve");
            }
        }

        public VpcValve CommittedValve { get; set; }

        #endregion

        #region Private Methods
        private readonly IEnumerable<VpcValve> _originalValves;

        /// <summary>
        /// Refreshes the list of Valves
        /// </summary>
        private void RefreshValves()
        {
            // The catalog is ordered by manufacturer, then series, then port size, and
            // materialised once with ToList so the view does not re-query it.
            EntityList = _originalValves ?? _catalogDataService.Get<VpcValve>(false).OrderBy(i => i.Manufacturer)
                                                                      .ThenBy(i => i.Series)
                                                                      .ThenBy(i => i.PortSize)
                                                                      .ToList();
        }

        /// <summary>
        /// Performs validation for the dialog window
        /// </summary>
        protected override bool OnValidate()
        {
            // The dialog is valid only while a valve is selected.
            return CanApplySelection(null);
        }

        /// <summary>
        /// Apply the selection to the data model
        /// </summary>
        protected override bool OnCommit()
        {
            // ApplySelection returns quietly when there is no domain object, yet CommittedValve is
            // still set, so reference-only callers can read the choice after OK.
            ApplySelection(null);
            CommittedValve = SelectedValve;

            return base.OnCommit();
        }

        /// <summary>
        /// CanApply command method to ensure that the parameter is valid
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>true, can add</returns>
        private bool CanApplySelection(object o)
        {
            // The cast to object forces a reference comparison, so any equality operator on
            // VpcValve is bypassed.
            return ((object)SelectedValve != null);
        }

        /// <summary>
        /// Sets valve selected in the UI to the assigned domain objects
        /// </summary>
        /// <param name="o">object</param>
        private void ApplySelection(object o)
        {
            if (!CanApplySelection(o))
                return;
            if (_domainObject == null)
                return;

            // All six fields change in one transaction so the stored valve never mixes identity
            // from one catalog entry with data from another.
            using (var transaction = NuDataManager.NewTransaction())
            {
                VpcGasLiftValve valve = _domainObject.VpcGasLiftValve;
                // The valve must be locked before any property is set inside the transaction.
                transaction.Lock(valve);
                valve.Manufacturer = SelectedValve.Manufacturer;
                valve.Series = SelectedValve.Series;
                valve.ValveType = SelectedValve.ValveTypeName;
                valve.PortSize = SelectedValve.PortSize;
                valve.BellowArea = SelectedValve.BellowsArea;
                // The raw data is copied with the descriptive fields so it stays paired with the
                // catalog entry they describe.
                valve.VpcRawData = SelectedValve.EncryptedRawData;
                transaction.Commit();
            }
        }
        #endregion
    }
}
