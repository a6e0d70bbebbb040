using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    ///     View model for the ESPMotor Selector.
    ///     It exposes data and methods required by the associated view in order to select a ESPMotor.
    /// </summary>
    public class EspMotorSelectorViewModel : ViewModel
    {
        #region Fields           
        private readonly ICatalogDataService _catalogDataService;
        private IImplEspMotor _selectedESPMotorCatalog;
        private IEnumerable<IImplEspMotor> _espMotorCatalogs;
        private bool _filterOnManufacturer;
        private double _equipmentClearance;
        #endregion

        // valid strings to use to filter on the manufacturer
        public static ObservableCollection<string> Manufacturers { get; set; }

        /// <summary>
        ///     Initializes a new instance of the ESPMotorSelectorViewModel. The data for manufacturer and selection are populated
        ///     here.
        /// </summary>        
        public EspMotorSelectorViewModel(IESP esp, double casingID)
          : this(esp, casingID, ServiceDirectory.GetService<ICatalogDataService>())
        {
        }

        /// <summary>
        ///     Initializes a new instance of the ESPMotorSelectorViewModel. The data for manufacturer and selection are populated
        ///     here.
        /// </summary>        
        /// <param name="esp">In use ESP</param>  
        /// <param name="casingID">Casing of well to injection point</param>      
        /// <param name="catalogDataService">Catalog data service</param>       
        public EspMotorSelectorViewModel(IESP esp, double casingID, ICatalogDataService catalogDataService)
        {
            _catalogDataService = catalogDataService;
            this.CasingID = casingID;
            // Starts filtered to the manufacturer of the ESP in use.
            _filterOnManufacturer = true; // initial is to filter on the in-use manufacturer
            this.Manufacturer = esp.Manufacturer;
            // This is a static list, so every new selector replaces the entries that all instances
            // see.
            EspMotorSelectorViewModel.Manufacturers = new ObservableCollection<string>
            {
                Escape_underscore(this.Manufacturer),
                CoreStrings.Manufacturer_All
            };
            // This value is in metres (0.5 in = 0.0127 m). Setting it is the first load of
            // ESPMotorCatalogs, through RefreshESPMotors.
            this.EquipmentClearance = 0.0127; //0.5 inch default
            // Must follow the clearance assignment, because the catalog list is null until the
            // first refresh.
            SelectFirstMotorIfApplicable();
            Initialize();
            
        }

        /// <summary>
        ///     The title of catalog selector.
        /// </summary>
        public override string Title => CoreStrings.MotorCatalog;

        #region Properties

        /// <summary>
        ///     Gets the casing ID.
        /// </summary>        
        public double CasingID { get; }

        public string Manufacturer { get; }

        public double EquipmentClearance
        {
            get => _equipmentClearance;
            set
            {
                _equipmentClearance = value;
                RefreshESPMotors();
            }
        }
        protected override bool OnValidate() => CanApplySelection();

        protected override bool OnCommit()
        {
            ApplySelection();
            return base.OnCommit();
        }

        /// <summary>
        /// A motor fits when there is clearance on both sides. For example, a 0.1397 casing minus 2
        /// x 0.0127 gives 0.1143.
        /// </summary>
        private double MaxMotorDiameter => this.CasingID - 2 * this.EquipmentClearance;

        /// <summary>
        ///     Gets or sets the ESP motor catalog manufacturer selection.      
        /// </summary>
        public string ManufacturerSelection
        {
            get
            {
                if (!_filterOnManufacturer)
                    return CoreStrings.Manufacturer_All;

                return Escape_underscore(this.Manufacturer);
            }

            set
            {
                // Any value other than the "all" text turns manufacturer filtering on. The
                // comparison is done against the escaped name, not the raw one.
                _filterOnManufacturer = CoreStrings.Manufacturer_All != value;
                RefreshESPMotors();
            }
        }        

        /// <summary>
        /// Gets the ESP motor catalogs.
        /// </summary>
        /// <value>The ESP motor catalogs.</value>
        public IEnumerable<IImplEspMotor> ESPMotorCatalogs
        {
            get => _espMotorCatalogs;
            private set
            {
                _espMotorCatalogs = value;
                OnPropertyChanged(nameof(ESPMotorCatalogs));
            }
        }

        /// <summary>
        ///     Gets or sets the ESP motor catalog.
        /// </summary>
        public IImplEspMotor SelectedESPMotor
        {
            get => _selectedESPMotorCatalog;
            set
            {
                _selectedESPMotorCatalog = value;
                OnPropertyChanged(nameof(SelectedESPMotor));
            }
        }

        #endregion

        /// <summary>
        ///     Gets or sets the apply selection command.
        /// </summary>
        /// <value>The apply selection command.</value>
        public ICommand ApplySelectionCommand { get; private set; }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == nameof(EquipmentClearance) && !ValidClearanceValue())
                return CoreStrings.Validation_EquipmentClearence;

            return base.GetPropertyError(propertyName);
        }


        #region Private and Protected Methods

        private bool ValidClearanceValue() => !DataHelper.IsNaN(EquipmentClearance) && EquipmentClearance > 0;

        private bool ShouldIncludeESPMotorCatalog(IImplEspMotor motor)
        {
            // An invalid clearance (NaN or 0 or less) empties the list. A motor with no diameter
            // is still included, because a lifted comparison with null is false.
            if ((!ValidClearanceValue()) || (motor.Diameter > MaxMotorDiameter))
                return false;
            
            // Manufacturer matching ignores case.
            return !_filterOnManufacturer || string.Equals(motor.ManufacturerName, this.Manufacturer, System.StringComparison.OrdinalIgnoreCase);
        }

        private void RefreshESPMotors()
        {
            ESPMotorCatalogs =
                _catalogDataService.Get<IImplEspMotor>()
                   .Where(ShouldIncludeESPMotorCatalog)
                   .OrderBy(i => i.ManufacturerName)
                   .ThenBy(i => i.Series)
                   .ThenBy(i => i.Model)
                   .ThenBy(i => i.Configuration)
                   .ToList();
        }

        /// <summary>
        /// Selects the first motor catalog entry, if there is one.
        /// </summary>
        private void SelectFirstMotorIfApplicable()
        {
            if (ESPMotorCatalogs != null)
            {
                SelectedESPMotor = ESPMotorCatalogs.FirstOrDefault();                
            }
        }

        private bool CanApplySelection(object o = null) => SelectedESPMotor != null;
        
        private void ApplySelection(object o = null)
        {
            // Clears the selection only when it is already null, so a valid selection is left
            // unchanged.
            if (!CanApplySelection(o))
                SelectedESPMotor = null;
        }
        
        private void Initialize()
        {
            ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);
        }

        /// <summary>
        /// Escapes an underscore so that it shows up properly in the combobox 
        /// </summary>
        private string Escape_underscore(string value)
        {
            // WPF treats a single underscore as an access-key marker, and doubling it shows the
            // underscore literally.
            return value.Replace("_", "__");
        }
        #endregion        
    }
}
