using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using ESPMotorCoefficient = Velroren.Production.Engineering.Catalogs.ESPMotorCoefficient;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    ///     ViewModel for the ESPMotor Catalog Selector, providing options for user-defined & built-in ESPMotor catalogs.
    /// </summary>
    internal class EspMotorCatalogSelectorViewModel : CatalogEditorViewModelBase
    {
        #region Fields

        private readonly ICatalogDataService _catalogDataService;
        private readonly IValidationService _validationService;
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();
        private string _configuration;

        private const string DEFAULT_CONFIGURATION = "Single";

        #endregion
        #region ctor

        /// <summary>
        ///     Initializes a new instance of the EspMotorCatalogSelectorViewModel.
        /// </summary>
        /// <param name="catalogDataService">Service providing access to ESPMotor catalogs.</param>
        /// <param name="validationService">Service for validating ESPMotor property changes.</param>
        /// <param name="ESPMotorId">Unique identifier for the target ESPMotor (null for user-defined motors)</param>
        public EspMotorCatalogSelectorViewModel(ICatalogDataService catalogDataService,
            IValidationService validationService, int? ESPMotorId)
        {
            _catalogDataService = catalogDataService ?? throw new ArgumentNullException(nameof(catalogDataService));
            _validationService = validationService ?? throw new ArgumentNullException(nameof(validationService));

            // Must run before UpdateConfigurations so that a loaded motor's configuration is
            // already in Configuration and gets added to the list when it is not one of the fixed
            // values.
            InitializeUserDefinedMotor(ESPMotorId);
            UpdateConfigurations();
        }

        private void InitializeUserDefinedMotor(int? ESPMotorId)
        {
            // A null ID means a new user-defined motor: it starts with the default configuration
            // and a blank 6 x 3 coefficient grid, and ID stays 0 until the first save.
            if (!ESPMotorId.HasValue)
            {
                UserDefined = true;
                Configuration = DEFAULT_CONFIGURATION;
                MotorCoefficients = CreateCoefficients();
                return;
            }

            // Throws if the ID is not in the catalog, so the editor is never opened with no motor
            // behind it.
            SelectedESPMotor = _catalogDataService.Get<IImplEspMotor>(i => i.MotorID == ESPMotorId).FirstOrDefault();
            if (SelectedESPMotor == null)
                throw new InvalidOperationException($"ESPMotor with ID of {ESPMotorId} could not be found.");

            // The catalog stores the user-defined flag as an integer, and only 1 counts as
            // user-defined.
            UserDefined = SelectedESPMotor.UserDefined == 1;
            ID = SelectedESPMotor.ID;
            Manufacturer = SelectedESPMotor.ManufacturerName;
            Series = SelectedESPMotor.Series;
            Model = SelectedESPMotor.Model;
            Configuration = SelectedESPMotor.Configuration;
            // Missing numeric values become NaN, not null, so empty catalog fields show up as NaN
            // in the editor.
            Diameter = SelectedESPMotor.Diameter.GetValueOrDefault(double.NaN);
            Length = SelectedESPMotor.Length.GetValueOrDefault(double.NaN);

            NPPower = SelectedESPMotor.NPPower.GetValueOrDefault(double.NaN);
            NPVoltage = SelectedESPMotor.NPVoltage.GetValueOrDefault(double.NaN);
            NPAmperage = SelectedESPMotor.NPAmperage.GetValueOrDefault(double.NaN);
            Efficiency = SelectedESPMotor.Efficiency.GetValueOrDefault(double.NaN);
            PowerFactor = SelectedESPMotor.PowerFactor.GetValueOrDefault(double.NaN);

            // User-defined motors get copies as MotorCoefficientData so that they can be edited;
            // built-in motors keep the catalog's own coefficient objects.
            if (UserDefined)
                MotorCoefficients = ToEditableCoefficients(SelectedESPMotor.GetMotorCoefficients()).ToList();
            else
                MotorCoefficients = SelectedESPMotor.GetMotorCoefficients().ToList();
        }

        #endregion

        #region Overrides

        /// <summary>
        ///     The title of catalog selector.
        /// </summary>
        public override string Title => CoreStrings.ESPMotor;

        /// <summary>
        ///     Identifier of the edited catalog entity.
        /// </summary>
        public override int EntityId => ID;

        #endregion

        #region Properties

        /// <summary>User-defined flag</summary>
        public bool UserDefined { get; private set; }

        /// <summary>Unique identifier for the target EspMotor (MotorID).</summary>
        public int ID { get; private set; }

        /// <summary>Manufacturer of the EspMotor</summary>
        public string Manufacturer { get; set; }

        /// <summary>Series of the EspMotor</summary>
        public string Series { get; set; }

        /// <summary>Model of the EspMotor</summary>
        public string Model { get; set; }

        /// <summary>configuration of the EspMotor, Default configuration set in constructor. Must not be null.</summary>
        public string Configuration
        {
            get => _configuration;
            set
            {
                // A null assignment is ignored, so Configuration keeps its last value and
                // UpdateConfigurations never adds null to the list.
                if (value == null) return;

                // The value is trimmed before the membership check, so " S " matches the fixed "S"
                // entry rather than being added as a new one.
                _configuration = value.Trim();
                UpdateConfigurations();
            }
        }

        /// <summary>Available configurations for the EspMotor</summary>
        public IEnumerable<string> EspMotorConfigurations { get; set; }

        /// <summary>Diameter of the EspMotor</summary>
        public double? Diameter { get; set; }

        /// <summary>Length of the EspMotor</summary>
        public double? Length { get; set; }

        /// <summary>NPPower of the EspMotor</summary>
        public double? NPPower { get; set; }

        /// <summary>NPVoltage of the EspMotor</summary>
        public double? NPVoltage { get; set; }

        /// <summary>NPAmperage of the EspMotor</summary>
        public double? NPAmperage { get; set; }

        /// <summary>Efficiency of the EspMotor</summary>
        public double? Efficiency { get; set; }

        /// <summary>PowerFactor of the EspMotor</summary>
        public double? PowerFactor { get; set; }

        /// <summary>Collection of user-defined coefficients.</summary>
        public IEnumerable<IMotorCoefficient> MotorCoefficients { get; set; }
        #endregion

        #region Methods
        /// <summary>
        ///     Returns the top failure information for the given property name. Returns empty string if valid.
        /// </summary>
        /// <param name="propertyName">Name of a class property to get the error message to display.</param>
        /// <returns>Validation error message or an empty string.</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // Built-in motors are read-only, so they never report errors and never enter
            // _propertyErrors.
            if (!UserDefined)
                return string.Empty;
            string message = base.GetPropertyError(propertyName);
            var issue = _validationService.ValidateProperty(GetType(), propertyName,
                GetPropertyValue(propertyName));
            if (issue != null)
            {
                // The service's message replaces the base message whenever it reports an issue.
                ValidationIssueMessageHelper.FormatValidationMessage(issue);
                message = issue.Message;
            }

            // _propertyErrors tracks which properties currently fail, and OnValidate blocks saving
            // while it is non-empty. It only updates when the binding asks for a property's error.
            if (string.IsNullOrWhiteSpace(message))
                _propertyErrors.Remove(propertyName);
            else
                _propertyErrors.Add(propertyName);

            return message;
        }

        /// <summary>
        ///     Validation process to ensure all required entry fields have been entered and are valid.
        /// </summary>
        /// <returns>Indicate if required fields have been entered.</returns>
        protected override bool OnValidate()
        {
            // Runs every time so that the coefficient grid is checked even when base validation
            // already fails.
            var motorValidation = MotorCoefficientValidationRule.ValidateMotorCoefficients(this);
            return base.OnValidate() && _propertyErrors.Count == 0 && motorValidation.IsValid;
        }

        /// <summary>
        ///     Performs a save operation on the ESPMotor data.
        /// </summary>
        /// <returns>Indicator if commit succeeded/failed</returns>
        protected override bool OnCommit()
        {
            // Only user-defined motors are written back; built-in entries pass straight to the
            // base commit.
            if (UserDefined)
            {
                var catalogModel = new Catalogs.ESPMotor
                {
                    MotorID = ID,
                    ManufacturerName = Manufacturer,
                    Series = Series,
                    Model = Model,
                    Configuration = Configuration,
                    Name = Model,
                    Diameter = Diameter,
                    Length = Length,
                    NPPower = NPPower,
                    NPVoltage = NPVoltage,
                    NPAmperage = NPAmperage,
                    Efficiency = Efficiency,
                    PowerFactor = PowerFactor,
                    ESPMotorCoefficients = ToESPMotorCoefficients(MotorCoefficients, ID)
                };

                // The save runs inside an event scope opened by the service.
                using (_catalogDataService.NewEventScope())
                    _catalogDataService.Save(catalogModel);

                // Takes the ID produced by the save, so a new motor (ID 0) gets its stored ID and
                // later commits update that record.
                ID = catalogModel.ID;
            }

            return base.OnCommit();
        }

        /// <summary>
        ///     Updates the available configurations.
        /// </summary>
        private void UpdateConfigurations()
        {
            var configurations = FixedConfigurations();

            // Adds a non-standard configuration from a loaded motor so that the selection list can
            // still show it. For example, "XYZ" gives 21 entries.
            if (!configurations.Contains(Configuration))
                configurations.Add(Configuration);

            EspMotorConfigurations = configurations;
        }

        /// <summary>
        /// Returns the value of the current object's property.
        /// </summary>
        private object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Manufacturer):
                    return Manufacturer;
                case nameof(Series):
                    return Series;
                case nameof(Model):
                    return Model;
                case nameof(Configuration):
                    return Configuration;
                case nameof(Diameter):
                    return Diameter;
                case nameof(Length):
                    return Length;
                case nameof(NPPower):
                    return NPPower;
                case nameof(NPAmperage):
                    return NPAmperage;
                case nameof(NPVoltage):
                    return NPVoltage;
                case nameof(Efficiency):
                    return Efficiency;
                case nameof(PowerFactor):
                    return PowerFactor;
                // Names not listed here are validated against NaN.
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Creates a motor coefficient for every combination of coefficient number and type.
        /// </summary>
        /// <returns>The coefficient combinations</returns>
        private IEnumerable<MotorCoefficientData> CreateCoefficients()
        {
            var motorCoefficients = new List<MotorCoefficientData>();
            // Coefficient numbers 0 to 5, each with PowerLoss, Temperature and Amperage types,
            // give 18 entries.
            for (var i = 0; i < 6; i++)
            {
                motorCoefficients.Add(new MotorCoefficientData(i, MotorCoefficientType.PF));
                motorCoefficients.Add(new MotorCoefficientData(i, MotorCoefficientType.EFF));
                motorCoefficients.Add(new MotorCoefficientData(i, MotorCoefficientType.AMPS));
            }

            return motorCoefficients;
        }

        /// <summary>
        /// Get the current EspMotor entity
        /// </summary>
        private IImplEspMotor SelectedESPMotor { get; set; }

        /// <summary>
        /// Convert a collection of IMotorCoefficient to a collection of ESPMotorCoefficient.
        /// This flow enables user-defined coefficients to be handled separately from the built-in ones.
        /// </summary>        
        private ICollection<ESPMotorCoefficient> ToESPMotorCoefficients(IEnumerable<IMotorCoefficient> coefficients, int motorID)
        {
            // Every coefficient row is tied to the motor's current ID. For a new motor this is the
            // ID before the save.
            return coefficients.Select(c => new ESPMotorCoefficient
            {
                ESPMotorMotorId = motorID,
                CoefficientType = c.CoefficientType,
                CoefficientNo = c.CoefficientNo,
                CoefficientValue = GetNonNaNValue(c.CoefficientValue)
            }).ToList();
        }

        /// <summary>
        /// Convert a collection of IMotorCoefficient to a collection of MotorCoefficientData.
        /// This flow enables user-defined coefficients to be handled separately from the built-in ones.
        /// </summary>
        private ICollection<MotorCoefficientData> ToEditableCoefficients(IEnumerable<IMotorCoefficient> coefficients)
        {
            // Copies the number, type and value into editable objects, leaving the catalog's
            // originals unchanged.
            return coefficients.Select(c => new MotorCoefficientData(c.CoefficientNo, c.CoefficientType, c.CoefficientValue)).ToList();
        }

        /// <summary>
        /// Available ESPMotor configurations.
        /// </summary>
        private ICollection<string> FixedConfigurations()
        {
            ICollection<string> configs = new List<string>();
            // The default comes first, so it is the first option in the list.
            configs.Add(DEFAULT_CONFIGURATION);
            configs.Add("S");
            configs.Add("T");
            configs.Add("2T");
            configs.Add("3T");
            configs.Add("4T");
            configs.Add("5T");
            configs.Add("2TU");
            configs.Add("3TU");
            configs.Add("4TU");
            configs.Add("5TU");
            configs.Add("UT");
            configs.Add("UT/S");
            configs.Add("DT");
            configs.Add("DTU");
            configs.Add("UT/S/LT");
            configs.Add("UT/S/LT/CT");
            configs.Add("S/LT");
            configs.Add("UT/LT");
            configs.Add("UT+LT");
            return configs;
        }

        /// <summary>
        /// Ensures the coefficient value is not NaN to prevent exceptions.
        /// </summary>        
        private static double GetNonNaNValue(double coefficient)
        {
            // Blank (NaN) coefficients are saved as 0.
            return double.IsNaN(coefficient) ? 0 : coefficient;
        }

        #endregion
    }
}
