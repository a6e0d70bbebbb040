/*
 * Backs the dialog that sets up a GIS shape-file network import: it maps shape-file attribute
 * columns onto flowline name, inside diameter, wall thickness and roughness, and it collects
 * thermal and environmental inputs. The constructor builds the mapping rows, then seeds wind
 * speed, air temperature and soil values from the model and pipe conductivity from the model's
 * default options. Property setters raise change notifications, and the dependent properties (soil
 * conductivity, heat transfer coefficient) also notify whenever their selector changes.
 * GetPropertyError and OnValidate gate the dialog, and GetSettings packs the current state into an
 * ImportShapeFileNetworkSettings for the import step.
 */
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using FlowlineType = Velroren.Production.Engineering.Common.Primitives.FlowlineType;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using Model = global::Velroren.Production.Engineering.Model.StandardDomain.Model;

    /// <summary>
    /// View model class for the ImportShapeFileNetworkSettingsView.
    /// </summary>
    public class ImportShapeFileNetworkSettingsViewModel : ViewModel
    {
        /// <summary>
        /// Built-in conductivity per soil type, used by GetSoilConductivity whenever the selected
        /// soil type is not UserDefined.
        /// </summary>
        private readonly Dictionary<SoilType, double> _soilConductivities;
        private readonly Model _model;
        private readonly IValidationService _validationService;
        private readonly IPropertyViewModelFactory _propertyViewModelFactory;
        private InputMethod _coefficientInputMethod;
        private bool _updateGlobal;
        private PipeSurrounding _coefficientType;
        private SoilType _selectedSoilType;
        private double _windSpeed;
        private double _airTemperature;
        /// <summary>
        /// Coefficient typed by the user, read and written only while the selected type is
        /// UserSupplied; it keeps its value when another type is selected.
        /// </summary>
        private double _coefficientType4ViewModelOverride;
        /// <summary>
        /// Conductivity typed by the user, used only while SelectedSoilType is UserDefined.
        /// </summary>
        private double _soilConductivity;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportShapeFileNetworkSettingsViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="stringAttributeColumns">The attributes found in GIS Network. We separate the string and number columns for the automatic mapping logic.</param>
        /// <param name="numberAttributeColumns">The attributes found in GIS Network. We separate the string and number columns for the automatic mapping logic.</param>
        /// <param name="validationService">The validation service will be used to validate all properties in this dialog.</param>
        /// <param name="propertyViewModelFactory"> The property view model factory. </param>
        /// <exception cref="System.ArgumentNullException">model</exception>
        public ImportShapeFileNetworkSettingsViewModel(Model model, List<string> stringAttributeColumns, List<string> numberAttributeColumns, 
            IValidationService validationService, IPropertyViewModelFactory propertyViewModelFactory)
        {
            // Only the model is checked, because the constructor reads it at once. A null
            // validation service is tolerated, since GetPropertyError skips the service check when
            // it is null.
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _model = model;
            _validationService = validationService;
            _propertyViewModelFactory = propertyViewModelFactory;

            // Must run after the fields above are set, because RegisterOptions reads _model for
            // default options and passes _propertyViewModelFactory to each numeric mapping row.
            RegisterOptions(stringAttributeColumns, numberAttributeColumns);

            this.AirHeatTransferCoefficientTypes = new List<PipeSurrounding>
            {
                PipeSurrounding.BareInAir,
                PipeSurrounding.Coated,
                PipeSurrounding.Insulated,
                PipeSurrounding.UserSupplied
            };

            //As a default, only Gross Flowlines should be available
            this.SupportedFlowlineTypes = new List<FlowlineType>
            {
                FlowlineType.GrossFlowline
            };

            // Filled before InitializeDefaults, because setting the soil type there notifies
            // SoilConductivity, and its getter reads this table.
            _soilConductivities = global::Velroren.Production.Engineering.UI.Utilities.GetDefaultSoilConductivities();

            InitializeDefaults();

            var pipeOption = _model.GetDefaultOption(Constants.SSet_PipeConductivityKey);
            // NaN stands for "no default" when the model has no pipe conductivity option.
            PipeConductivity = pipeOption.HasValue ? pipeOption.Value : double.NaN;

            PipeBurialDepth = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportShapeFileNetworkSettingsViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="allAttributeColumns">The attributes found in GIS Network</param>
        /// <param name="numberAttributeColumns">The number columns for the automatic mapping logic.</param>
        /// <exception cref="System.ArgumentNullException">model</exception>
        public ImportShapeFileNetworkSettingsViewModel(Model model, List<string> allAttributeColumns, List<string> numberAttributeColumns) :
            this(model, allAttributeColumns, numberAttributeColumns, ServiceDirectory.GetService<IValidationService>(),
            ServiceDirectory.GetService<IPropertyViewModelFactory>())
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Image.
        /// </summary>
        public override ImageSource Image { get { return ImageKey.ImportNetwork.ToImageSource(ImageSizes.Size16); } }

        /// <summary>
        /// Gets or sets the list of FlowlineTypes.
        /// </summary>
        public IEnumerable<FlowlineType> SupportedFlowlineTypes { get; set; }

        /// <summary>
        /// Gets or sets the soil thermal conductivity.
        /// </summary>
        [DefaultValue(0.77469397761)]
        public double SoilConductivity
        {
            get
            {
                // For example, if the type is not UserDefined, the table value for that type is
                // returned (NaN if the type is missing), and any stored user value is ignored
                // until UserDefined is chosen again.
                return SelectedSoilType == SoilType.UserDefined ? _soilConductivity : this.GetSoilConductivity();
            }

            set
            {
                // Writes are dropped unless the soil type is UserDefined, so the caller has to
                // select the type before assigning a value (InitializeDefaults keeps that order).
                if (SelectedSoilType == SoilType.UserDefined)
                {
                    _soilConductivity = value;
                    this.OnPropertyChanged(nameof(this.SoilConductivity));
                }
            }
        }

        /// <summary>Gets or sets the type of the soil.</summary>
        /// <value>The type of the soil.</value>
        public SoilType SelectedSoilType
        {
            get { return _selectedSoilType; }

            set
            {
                if (_selectedSoilType != value)
                {
                    _selectedSoilType = value;
                    this.OnPropertyChanged(nameof(this.SelectedSoilType));
                    // The shown conductivity depends on the type, so bindings to it are refreshed
                    // too.
                    this.OnPropertyChanged(nameof(this.SoilConductivity));
                }
            }
        }

        /// <summary>
        /// Gets or sets the heat transfer coefficient value.
        /// </summary>
        public double HeatTransferCoefficient
        {
            get
            {
                // User-supplied coefficients come from the stored override; every other
                // surrounding type yields its fixed coefficient from GetUCoeff.
                if (SelectedHeatTransferCoefficientType == PipeSurrounding.UserSupplied)
                {
                    return _coefficientType4ViewModelOverride;
                }

                return SelectedHeatTransferCoefficientType.GetUCoeff();
            }

            set
            {
                // Assignments are ignored for predefined types, so a bound editor cannot change
                // their fixed coefficients.
                if (SelectedHeatTransferCoefficientType == PipeSurrounding.UserSupplied)
                {
                    _coefficientType4ViewModelOverride = value;
                    this.OnPropertyChanged(nameof(this.HeatTransferCoefficient));
                }
            }
        }

        /// <summary>
        /// Gets or sets Pipe Burial Depth.
        /// </summary>
        public double PipeBurialDepth { get; set; }

        /// <summary>
        /// Gets or sets Pipe Conductivity.
        /// </summary>
        public double PipeConductivity { get; set; }

        /// <summary>
        /// Gets or sets Selected IFCOption.
        /// </summary>
        public IFCOption SelectedIFCOption { get; set; }

        /// <summary>
        /// Gets or sets the heat transfer coefficient input method.
        /// </summary>
        public InputMethod SelectedHeatTransferCoefficientInputMethod
        {
            get
            {
                return _coefficientInputMethod;
            }

            set
            {
                if (_coefficientInputMethod != value)
                {
                    _coefficientInputMethod = value;
                    this.OnPropertyChanged(nameof(this.SelectedHeatTransferCoefficientInputMethod));
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the heat transfer coefficient type.
        /// </summary>
        public PipeSurrounding SelectedHeatTransferCoefficientType
        {
            get
            {
                return _coefficientType;
            }

            set
            {
                // When switching to UserSupplied while the override holds NaN, ResetHtc runs
                // before _coefficientType changes, so the override is seeded with the coefficient
                // of the type being left. For example, leaving Insulated starts the user value at
                // Insulated's coefficient.
                if (value == PipeSurrounding.UserSupplied && double.IsNaN(_coefficientType4ViewModelOverride))
                {
                    this.ResetHtc();
                }

                if (_coefficientType != value)
                {
                    _coefficientType = value;
                    this.OnPropertyChanged(nameof(this.SelectedHeatTransferCoefficientType));
                    // The effective coefficient depends on the type, so its binding is refreshed
                    // as well.
                    this.OnPropertyChanged(nameof(this.HeatTransferCoefficient));
                }
            }
        }

        private void ResetHtc()
        {
            // Reads the currently stored type. Called from the type setter before the new type is
            // assigned, it therefore captures the previous type's coefficient.
            _coefficientType4ViewModelOverride = _coefficientType.GetUCoeff();
        }

        /// <summary>
        /// Gets the air heat transfer coefficient types.
        /// </summary>
        /// <value>
        /// The air heat transfer coefficient types.
        /// </value>
        public IEnumerable<PipeSurrounding> AirHeatTransferCoefficientTypes { get; private set; }

        /// <summary>
        /// Gets or sets Selected Flowline type.
        /// </summary>
        public FlowlineType SelectedFlowlineType { get; set; }
        
        /// <summary>
        /// Gets a collection of properties that can be mapped under the Import Dialog.
        /// </summary>
        public IEnumerable<PropertyMappingViewModel> PropertyMappings { get; private set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public override string Title { get { return CoreStrings.ImportNetwork; } }

        /// <summary> Gets or sets the wind speed.</summary>
        /// <value> The wind speed.</value>
        [DefaultValue(2.57222)]
        public double WindSpeed
        {
            get
            {
                return _windSpeed;
            }

            set
            {
                // AlmostEqual suppresses notification for values within tolerance of the current
                // one, so rounding noise from a bound text box does not raise changes.
                if (!_windSpeed.AlmostEqual(value))
                {
                    _windSpeed = value;
                    this.OnPropertyChanged(nameof(this.WindSpeed));
                }
            }
        }

        /// <summary> Gets or sets the air temperature.</summary>
        /// <value> The air temperature.</value>
        [DefaultValue(288.7055556)]
        public double AirTemperature
        {
            get
            {
                return _airTemperature;
            }

            set
            {
                if (!_airTemperature.AlmostEqual(value))
                {
                    _airTemperature = value;
                    this.OnPropertyChanged(nameof(this.AirTemperature));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to update global model thermal.
        /// </summary>
        public bool UpdateGlobalEnvironmentalData
        {
            get
            {
                return _updateGlobal;
            }

            set
            {
                if (_updateGlobal != value)
                {
                    _updateGlobal = value;
                    // Turning the option off reloads wind speed, air temperature and soil values
                    // from the model, discarding any edits made in the dialog. Turning it on keeps
                    // the current values.
                    if (_updateGlobal == false)
                    {
                        this.InitializeDefaults();
                    }

                    this.OnPropertyChanged(nameof(this.UpdateGlobalEnvironmentalData));
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>ImportShapeFileNetworkSettings object.</returns>
        public ImportShapeFileNetworkSettings GetSettings()
        {
            ImportShapeFileNetworkSettings networkSettings = new ImportShapeFileNetworkSettings();

            // Each mapping row fills its own fields by its Type. Overridden rows supply a single
            // fixed value from the row's property, and non-overridden rows supply a column name
            // and its unit. If neither applies, the setting stays unset.
            foreach (PropertyMappingViewModel property in PropertyMappings)
            {
                switch (property.Type)
                {
                    case PropertyMappingType.FlowlineName:
                        {
                            // The first string option ("create new") has a null value, so leaving
                            // it selected yields a null NameColumn.
                            networkSettings.NameColumn = property.SelectedShapeFileAttribute?.Value;
                            break;
                        }

                    case PropertyMappingType.PipeInsideDiameter:
                        {
                            if (property.IsOverridden)
                            {
                                networkSettings.PipeInsideDiameter = Convert.ToDouble(property.MappedProperty.StorageValue);
                            }
                            else if (property.SelectedShapeFileAttribute.HasValue)
                            {
                                networkSettings.PipeInsideDiameterColumn = property.SelectedShapeFileAttribute.Value.Value;
                                networkSettings.PipeInsideDiameterColumnUnit = property.SelectedUnit;
                            }

                            break;
                        }

                    case PropertyMappingType.PipeRoughness:
                        {
                            if (property.IsOverridden)
                            {
                                networkSettings.PipeRoughness = Convert.ToDouble(property.MappedProperty.StorageValue);
                            }
                            else if (property.SelectedShapeFileAttribute.HasValue)
                            {
                                networkSettings.PipeRoughnessColumn = property.SelectedShapeFileAttribute.Value.Value;
                                networkSettings.PipeRoughnessColumnUnit = property.SelectedUnit;
                            }

                            break;
                        }

                    case PropertyMappingType.PipeWallThickness:
                        {
                            if (property.IsOverridden)
                            {
                                networkSettings.PipeWallThickness = Convert.ToDouble(property.MappedProperty.StorageValue);
                            }
                            else if (property.SelectedShapeFileAttribute.HasValue)
                            {
                                networkSettings.PipeWallThicknessColumn = property.SelectedShapeFileAttribute.Value.Value;
                                networkSettings.PipeWallThicknessColumnUnit = property.SelectedUnit;
                            }

                            break;
                        }
                }

                networkSettings.FlowlineType = SelectedFlowlineType;
                networkSettings.HeatTransferCoefficientInputMethod = SelectedHeatTransferCoefficientInputMethod;
                networkSettings.HeatTransferCoefficientType = SelectedHeatTransferCoefficientType;
                networkSettings.HeatTransferCoefficient = HeatTransferCoefficient;
                networkSettings.PipeBurialDepth = PipeBurialDepth;
                networkSettings.PipeConductivity = PipeConductivity;
                networkSettings.IFCOption = SelectedIFCOption;
                networkSettings.UpdateGlobalEnvironmentalData = UpdateGlobalEnvironmentalData;
                networkSettings.AirTemperature = AirTemperature;
                networkSettings.WindSpeed = WindSpeed;
                networkSettings.SoilConductivity = SoilConductivity;
                networkSettings.SoilType = SelectedSoilType;
            }

            return networkSettings;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Gets the error message for the property with the given name, including
        /// data annotations error messages.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The error message for the property. The default is an empty string ("").</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // Starts from the base (data-annotation) error. An issue from the validation service
            // replaces it, so the service message wins when both exist.
            string error = base.GetPropertyError(propertyName);

            if (_validationService != null)
            {
                // The value comes from GetValueFromPropertyName, which returns NaN for properties
                // it does not list, so those are validated as NaN.
                var validationIssue = _validationService.ValidateProperty(
                    this.GetType(), propertyName, this.GetValueFromPropertyName(propertyName), false
                    , 15);
                if (validationIssue != null)
                {
                    validationIssue.FormatValidationMessage();

                    error = validationIssue.Message;
                }
            }
            
            // Errors tracks the names of properties currently in error. A blank message removes
            // the name, and a non-blank one adds it only once, so repeated validation never stores
            // duplicates.
            if (string.IsNullOrWhiteSpace(error))
            {
                Errors.Remove(propertyName);
            }
            else if (!Errors.Contains(propertyName))
            {
                Errors.Add(propertyName);
            }

            return error;
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns><c>true</c> if everything validates; otherwise <c>false</c></returns>
        protected override bool OnValidate()
        {
            var valid = base.OnValidate();

            // All three checks must pass: the base validation, no property names left in Errors,
            // and every mapping row valid. A row with a validation issue counts only while it is
            // overridden, since a row mapped to a column does not use its typed value.
            return valid && !Errors.Any() && this.PropertyMappings.All(x => (!x.IsValidationIssue || !x.IsOverridden));
        }
        #endregion

        #region Private members
        /// <summary>
        /// Soil type is assigned before conductivity on purpose. The conductivity setter accepts a
        /// value only when the type is UserDefined, so a model with a user-defined soil keeps its
        /// own conductivity, whereas the reverse order would drop it whenever the previous type was
        /// not UserDefined.
        /// </summary>
        private void InitializeDefaults()
        {
            this.WindSpeed = _model.WindSpeed;
            this.AirTemperature = _model.AirTemperature;
            this.SelectedSoilType = _model.SoilType;
            this.SoilConductivity = _model.SoilConductivity;
        }

        private void RegisterOptions(List<string> stringColumns, List<string> numberColumns)
        {
            // Each option pairs a display text with a column name. String columns feed the name
            // mapping, and numeric columns feed the diameter, thickness and roughness mappings.
            var stringAttributes = new List<KeyValuePair<string, string>>();
            var numberAttributes = new List<KeyValuePair<string, string>>();

            const string Original = "{0}";
            // A leading "create new" entry with a null column is added only to the string options.
            // It is selected by default for the flowline name, which then maps to no column.
            stringAttributes.Add(new KeyValuePair<string, string>(string.Format(Original, CoreStrings.CreateNew), null));

            // Display text and column name are the same for real columns.
            stringColumns.ForEach(o => stringAttributes.Add(new KeyValuePair<string, string>(o, o)));
            numberColumns.ForEach(o => numberAttributes.Add(new KeyValuePair<string, string>(o, o)));

            var options = new List<PropertyMappingViewModel>();

            var wallThicknessOption = _model.GetDefaultOption(Constants.SSet_PipeThicknessKey);
            var roughnessOption = _model.GetDefaultOption(Constants.SSet_PiperoughnessKey);
            
            // The name row can only be mapped to a column, never overridden with a typed value.
            options.Add(RegisterContent(new PropertyMappingViewModel(CoreStrings.FlowlineName) { Type = PropertyMappingType.FlowlineName, ShapeFileAttributes = stringAttributes, SelectedShapeFileAttribute = stringAttributes.FirstOrDefault(), CanBeOverridden = false }));
            // Inside diameter has no model default, so its typed value starts as NaN. All numeric
            // rows start with the first numeric column selected and use meters as the value unit.
            options.Add(RegisterContent(new PropertyMappingViewModel(CoreStrings.PipeInsideDiameter, double.NaN, "Meter", this._propertyViewModelFactory) { Type = PropertyMappingType.PipeInsideDiameter, ShapeFileAttributes = numberAttributes, SelectedShapeFileAttribute = numberAttributes.FirstOrDefault() }));
            
            // Wall thickness and roughness start from the model's default options, or NaN when the
            // model has none.
            var pipeWallThicknessModelValue = wallThicknessOption.HasValue ? wallThicknessOption.Value : double.NaN;
            options.Add(RegisterContent(new PropertyMappingViewModel(CoreStrings.PipeWallThickness, pipeWallThicknessModelValue, "Meter", this._propertyViewModelFactory) { Type = PropertyMappingType.PipeWallThickness, ShapeFileAttributes = numberAttributes, SelectedShapeFileAttribute = numberAttributes.FirstOrDefault() }));
            
            var pipeRoughnessModelValue = roughnessOption.HasValue ? roughnessOption.Value : double.NaN;
            options.Add(RegisterContent(new PropertyMappingViewModel(CoreStrings.PipeRoughness, pipeRoughnessModelValue, "Meter", this._propertyViewModelFactory) { Type = PropertyMappingType.PipeRoughness, ShapeFileAttributes = numberAttributes, SelectedShapeFileAttribute = numberAttributes.FirstOrDefault() }));
            
            // Row order here is the order shown in the dialog and the order GetSettings visits
            // them.
            PropertyMappings = options;
        }
        
        private double GetSoilConductivity()
        {
            double conductivity;
            // A soil type with no table entry yields NaN instead of throwing, which
            // SoilConductivity then reports.
            if (!_soilConductivities.TryGetValue(this.SelectedSoilType, out conductivity))
            {
                return double.NaN;
            }

            return conductivity;
        }

        private double GetValueFromPropertyName(string propertyName)
        {
            // Only the numeric inputs that the validation service checks are listed here. Any
            // other name, such as SelectedSoilType, falls through to NaN.
            switch (propertyName)
            {
                case nameof(this.WindSpeed):
                    {
                        return this.WindSpeed;
                    }

                case nameof(this.AirTemperature):
                    {
                        return this.AirTemperature;
                    }

                case nameof(this.HeatTransferCoefficient):
                    {
                        return this.HeatTransferCoefficient;
                    }

                case nameof(this.SoilConductivity):
                    {
                        return this.SoilConductivity;
                    }

                case nameof(this.PipeConductivity):
                    {
                        return this.PipeConductivity;
                    }

                case nameof(this.PipeBurialDepth):
                    {
                        return this.PipeBurialDepth;
                    }
                }

            return double.NaN;
        }
        #endregion
    }
}
