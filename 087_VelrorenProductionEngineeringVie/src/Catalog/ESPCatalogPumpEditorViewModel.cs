using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    internal class ESPCatalogPumpEditorViewModel : CatalogEditorViewModelBase
    {
        #region Private Data Member
        private readonly IValidationService _validationService;
        private readonly ICatalogDataService _catalogDataService;
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();

        private string _manufacturer;
        private string _name;
        private string _series;
        private double _diameter;
        private double _minimumFlowRate;
        private double _maximumFlowRate;
        private double _baseFrequency;
        private int _baseStages;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ESPCatalogPumpEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? pumpID)
            : base()
        {
            _catalogDataService = catalogDataService ?? throw new ArgumentNullException("catalogDataService");
            _validationService = validationService ?? throw new ArgumentNullException("validationService");

            // Initialize the chart
            ChartViewModel = RegisterContent(new ChartAreaDefinition());
            ChartViewModel.ColorBandVisible = true;

            // Initialize the pump curves control
            Curves = RegisterContent(new GridItemCollection<PumpCurveData>(ViewModel.CurrentDispatcher, InitializeNewPumpCurveData, DeinitalizePumpCurveData));

            //Initlaize the stages control
            Stages = RegisterContent(new GridItemCollection<PumpStage>(ViewModel.CurrentDispatcher));

            DeletePumpCurvesCommand = new RelayCommand(DeletePumpCurve, CanDeletePumpCurve);

            DeletePumpStagesCommand = new RelayCommand(DeletePumpStage, CanDeletePumpStage);

            if (!pumpID.HasValue)
            {
                // Adding a new pump
                UserDefined = true;

                // Initialize with invalid values to provoke the validations
                Diameter = double.NaN;
                MinimumFlowRate = double.NaN;
                BaseFrequency = double.NaN;
                // A new pump starts with one stage. A loaded pump with no stored value gets 0
                // instead.
                BaseStages = 1;
            }
            else
            {
                // Editing an existing pump
                IImplESPPump espPump = _catalogDataService.Get<IImplESPPump>(i => i.PumpID == pumpID, true, true).FirstOrDefault();
                if (espPump == null)
                {
                    // Opening the editor for an ID that is not in the catalogue stops construction
                    // here instead of showing an empty form.
                    throw new NullReferenceException($"ESPPump with ID of {pumpID} could not be found.");
                }

                // Initialize data from catalogue
                ID = espPump.PumpID;
                // The catalogue stores the flag as an integer, and only 1 counts as user defined.
                UserDefined = espPump.UserDefined == 1 ? true : false;
                Manufacturer = espPump.ManufacturerName;
                Name = espPump.Name;
                Series = espPump.Series;
                // Missing catalogue values become NaN so the same must-be-specified validation
                // applies as for a new pump.
                Diameter = espPump.Diameter ?? double.NaN;
                MinimumFlowRate = espPump.MinFlowrate ?? double.NaN;
                MaximumFlowRate = espPump.MaxFlowrate ?? double.NaN;
                BaseFrequency = espPump.Frequency ?? double.NaN;
                BaseStages = espPump.BaseStage ?? 0;

                Curves.AddRange(ToPumpCurveData(espPump.GetCurvePoints()));
                Stages.AddRange(ToPumpStageData(espPump.GetStages()));
                // The chart is drawn once here because the change subscriptions below are not
                // registered yet. The AddRange calls above therefore do not trigger a redraw.
                RefreshChartViewModel();
            }

            //Re-draw chart when curves are added or deleted.
            RegisterSubscription(new CollectionChangedSubscription(Curves, (s, e) =>
            {
                RefreshChartViewModel();
            }));

            //Re-draw chart when manufacturer / name, diameter, min flowrate, max flowrate, base stages / frequency changed
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, ESPCatalogPumpEditor_PropertyChanged));
        }

        #region Public Properties
        /// <summary>
        /// View title overridden for the property window tabs.
        /// </summary>
        public override string Title
        {
            get { return CoreStrings.ESP; }
        }

        /// <summary>
        /// The entity Id of the current pump.
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// The entity user defined flag
        /// </summary>
        public bool UserDefined { get; }

        /// <summary>
        /// The entity manufacturer name.
        /// </summary>
        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                if (_manufacturer != value)
                {
                    _manufacturer = value;
                    OnPropertyChanged(nameof(Manufacturer));
                    // Raising Name as well lets the pair be re-validated together, because the
                    // uniqueness rule covers the manufacturer and name combination and an error on
                    // one field can clear when the other changes.
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// The entity name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                    // Mirrors the Manufacturer setter so both fields show the same uniqueness
                    // result after either one is edited.
                    OnPropertyChanged(nameof(Manufacturer));
                }
            }
        }

        /// <summary>
        /// The entity series name.
        /// </summary>
        public string Series
        {
            get { return _series; }
            set
            {
                if (_series != value)
                {
                    _series = value;
                    OnPropertyChanged(nameof(Series));
                }
            }
        }

        /// <summary>
        /// The entity diampter value.
        /// </summary>
        public double Diameter
        {
            get { return _diameter; }
            set
            {
                if (!DataHelper.AlmostEqual(_diameter, value))
                {
                    _diameter = value;
                    OnPropertyChanged("Diameter");
                }
            }
        }

        /// <summary>
        /// Minimum flow rate of pump unit
        /// </summary>
        public double MinimumFlowRate
        {
            get { return _minimumFlowRate; }
            set
            {
                if (!DataHelper.AlmostEqual(_minimumFlowRate, value))
                {
                    _minimumFlowRate = value;
                    OnPropertyChanged("MinimumFlowRate");
                    // Min and max are checked against each other in ValidateFlowRate, so changing
                    // one re-raises the other to refresh its error text.
                    OnPropertyChanged("MaximumFlowRate");
                }
            }
        }

        /// <summary>
        /// Maximum flow rate of pump unit
        /// </summary>
        public double MaximumFlowRate
        {
            get { return _maximumFlowRate; }
            set
            {
                if (!DataHelper.AlmostEqual(_maximumFlowRate, value))
                {
                    _maximumFlowRate = value;
                    OnPropertyChanged("MaximumFlowRate");
                    // Raises MinimumFlowRate for the same reason as the minimum setter: the
                    // min-greater-than-max error belongs to both fields.
                    OnPropertyChanged("MinimumFlowRate");
                }
            }
        }

        /// <summary>
        /// Base speed of pump unit
        /// </summary>
        public double BaseSpeed
        {
            get { return Model.StandardDomain.Model.ConvertToBaseSpeed(BaseFrequency); }
        }

        /// <summary>
        /// Base stages of pump unit
        /// </summary>
        public int BaseStages
        {
            get { return _baseStages; }
            set
            {
                if (_baseStages != value)
                {
                    _baseStages = value;
                    OnPropertyChanged("BaseStages");
                }
            }
        }

        /// <summary>
        /// Base frequency of pump unit
        /// </summary>
        public double BaseFrequency
        {
            get { return _baseFrequency; }
            set
            {
                if (!DataHelper.AlmostEqual(_baseFrequency, value))
                {
                    _baseFrequency = value;
                    // BaseSpeed has no backing field and is derived from BaseFrequency, so it is
                    // announced here for bindings to read the new value.
                    OnPropertyChanged("BaseSpeed");
                    OnPropertyChanged("BaseFrequency");
                }
            }
        }

        /// <summary>
        /// The collection of entity curve points.
        /// </summary>
        public GridItemCollection<PumpCurveData> Curves { get; }

        /// <summary>
        /// The model of entity stages.
        /// </summary>
        public GridItemCollection<PumpStage> Stages { get; }

        /// <summary>
        /// Gets a view model for editing chart.
        /// </summary>
        public ChartAreaDefinition ChartViewModel { get; }

        public  System.Windows.Input.ICommand DeletePumpCurvesCommand { get; set; }

        public System.Windows.Input.ICommand DeletePumpStagesCommand { get; set; }
        #endregion

        #region CatalogEditorViewModelBase overrides
        /// <summary>
        /// Determines the validation error for the given property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <returns>The error that belongs to the given property or <c>null</c> if there is no error.</returns>
        protected override string GetPropertyError(string propertyName)
        {
            string error = base.GetPropertyError(propertyName);

            // Flow rates and the name fields use local rules and replace whatever the base class
            // returned. Every other property goes to the validation service.
            if (propertyName.Equals("MinimumFlowRate"))
            {
                error = ValidateFlowRate(MinimumFlowRate);
            }
            else if (propertyName.Equals("MaximumFlowRate"))
            {
                error = ValidateFlowRate(MaximumFlowRate);
            }
            else if (propertyName.Equals("Name") || propertyName.Equals("Manufacturer"))
            {
                if (((string.IsNullOrWhiteSpace(Name) && propertyName.Equals("Name")) ||
                    (string.IsNullOrWhiteSpace(Manufacturer) && propertyName.Equals("Manufacturer"))))
                {
                    error = CoreResourceStrings.Validation_MustBeSpecified;
                }
                else if(_catalogDataService.Get<IImplESPPump>(false, true).Any(p => p.Name == Name && p.ManufacturerName == Manufacturer && p.PumpID != ID))
                {
                    error = CoreResourceStrings.Validation_ManufacturerAndNameNotUnique;
                }
            }
            else
            {
                var issue = _validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName));

                if (issue != null)
                {
                    // The issue message is formatted in place before it is read on the next line,
                    // so this call has to come first.
                    ValidationIssueMessageHelper.FormatValidationMessage(issue);
                    error = issue.Message;
                }
            }

            // Every property error is recorded here so OnValidate can refuse the whole form while
            // any field still shows an error. An empty or whitespace message counts as no error.
            if (string.IsNullOrWhiteSpace(error))
            {
                _propertyErrors.Remove(propertyName);
            }
            else
            {
                _propertyErrors.Add(propertyName);
            }

            return error;
        }

        /// <summary>
        /// Verifies the view model including all used data.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the model is valid, false otherwise.
        /// </returns>
        protected override bool OnValidate()
        {
            // The curve table is checked as a whole here, and each row is also checked through
            // IsValid. Both must pass together with the field errors.
            var validationResult = CurvesControlValidation.ValidatePumpCurves(Curves, 4);

            return base.OnValidate()
                    && _propertyErrors.Count == 0
                    && validationResult.IsValid
                    && Curves.All(curve => curve.IsValid);
        }

        /// <summary>
        /// Commits the changes.
        /// </summary>
        /// <returns><c>true</c> if the changed have been sucessfully commited, <c>false</c> if the operation has been canceled.</returns>
        protected override bool OnCommit()
        {
            // Only user-defined pumps are written back. For catalogue pumps, commit skips saving
            // and only runs the base behaviour.
            if (UserDefined)
            {
                var model = new ESPPump
                {
                    PumpID = ID,
                    UserDefined = 1, 
                    Manufacturer = Manufacturer,
                    Name = Name,
                    Series = Series, 
                    Diameter = Diameter,
                    MinFlowrate = MinimumFlowRate,
                    MaxFlowrate = MaximumFlowRate,
                    Frequency = BaseFrequency,
                    BaseStage = BaseStages,
                    ESPCurves = ToESPCurves(Curves, ID),
                    ESPStages = ToESPStages(Stages, ID)
                };

                // The save runs inside an event scope opened by the data service. The scope is
                // disposed as soon as the save returns.
                using (_catalogDataService.NewEventScope())
                {
                    _catalogDataService.Save(model);
                }
                
                // The ID assigned by the save is read back, so later uniqueness checks and further
                // commits refer to the stored entry.
                ID = model.ID;
            }

            return base.OnCommit();
        }
        #endregion

        /// <summary>
        /// Gets a property value.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns>The property value.</returns>
        private object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case "Manufacturer":
                    return Manufacturer;
                case "Diameter":
                    return Diameter;
                case "BaseFrequency":
                    return BaseFrequency;
                case "BaseStages":
                    return BaseStages;
                default:
                    // Properties not listed here are passed to the validation service as NaN.
                    return double.NaN;
            }
        }

        /// <summary>
        /// Verifies the given flowrate.
        /// </summary>
        /// <param name="flowrate">Value to verify.</param>
        /// <returns>Error message when the given value is invalid, null otherwise.</returns>
        private string ValidateFlowRate(double flowrate)
        {
            string error = null;

            if (double.IsNaN(flowrate))
            {
                error = CoreResourceStrings.Validation_MustBeSpecified;
            }
            else if (flowrate < 0)
            {
                error = string.Format(CoreResourceStrings.Validation_GreaterThan, 0);
            }
            else if (!double.IsNaN(MinimumFlowRate) && !double.IsNaN(MaximumFlowRate) && MinimumFlowRate > MaximumFlowRate)
            {
                error = CoreStrings.MinFlowrateGreaterThanMaxErrMsg;
            }
            
            return error;
        }

        #region Static Methods
        /// <summary>
        /// Converts curves to PumpCurveData.
        /// </summary>
        /// <param name="curves">An enumerable collection of curves.</param>
        /// <returns>An enumerable collection of PumpCurveData.</returns>
        private static IEnumerable<PumpCurveData> ToPumpCurveData(IEnumerable<IImplESPCurvePoint> curves)
        {
            // Missing point values become NaN. Rows are loaded in power-calculating mode, matching
            // the mode set on newly added rows.
            return curves.Select(row => new PumpCurveData(row.ID, row.Flowrate ?? double.NaN, row.Head ?? double.NaN, row.Efficiency ?? double.NaN, row.Power ?? double.NaN, double.NaN, double.NaN, PumpCurveDataCalculationMode.CalculatePower)).ToList();
        }

        /// <summary>
        /// Converts the given PumpCurveData into an enumerable collection os ESPCurves items.
        /// </summary>
        /// <param name="curves">The enumerable collection of PumpCurveData</param>
        private static ICollection<ESPCurve> ToESPCurves(IEnumerable<PumpCurveData> curves, int pumpID)
        {
            return curves.Select(c => new ESPCurve
            {
                ID = c.ID,
                PumpID = pumpID,
                Efficiency = c.Efficiency,
                Flowrate = c.Flowrate,
                Head = c.Head,
                Power = c.Power
            }).ToList();
        }

        /// <summary>
        /// Convert the given stages into a enumerable collection of PumpStage items.
        /// </summary>
        /// <param name="stages">An enumerable collection of IImplESPStages</param>
        /// <returns>An enumerable of PumpStage</returns>
        private static IEnumerable<PumpStage> ToPumpStageData(IEnumerable<IImplESPStage> stages)
        {
            // A missing stage count is loaded as int.MinValue.
            return stages.Select(row => new PumpStage(row.ID, row.Stage ?? int.MinValue)).ToList();
        }

        /// <summary>
        /// Converts the given PumpStage into an enumerable collection os ESPStages items.
        /// </summary>
        /// <param name="stages">The enumerable collection of PumpStage</param>
        private static ICollection<ESPStage> ToESPStages(IEnumerable<PumpStage> stages, int pumpID)
        {
            return stages.Select(c => new ESPStage
            {
                ID = c.ID,
                PumpID = pumpID,
                Stage = c.StagesNumber,
            }).ToList();
        }
        #endregion

        /// <summary>
        /// Initializes a new pump curve data instance.
        /// </summary>
        /// <param name="curve">The new pump curve data.</param>
        private void InitializeNewPumpCurveData(PumpCurveData curve)
        {
            // Every curve row gets a property-change subscription so that editing a cell redraws
            // the chart. DeinitalizePumpCurveData releases it when the row is removed.
            curve.CalculationMode = PumpCurveDataCalculationMode.CalculatePower;

            RegisterSubscription(new NotifyPropertyChangedSubscription(curve, (s, e) =>
            {
                RefreshChartViewModel();
            }));
        }

        /// <summary>
        /// Deinitlaize pump curve data instance
        /// </summary>
        private void DeinitalizePumpCurveData(PumpCurveData curve)
        {
            UnregisterSubscriptions(curve);
        }

        /// <summary>
        /// Refresh data and item size in chart
        /// </summary>
        private void RefreshChartViewModel()
        {
            // The chart is rebuilt from scratch on every change. Old series are cleared first so
            // repeated refreshes do not stack duplicate series.
            ChartViewModel.ClearAllSeries();
            
            var xData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
            var yFlowData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
            var yPowerData = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");
            var yEfficiencyData = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");

            // All four series take one value per row in table order, so each curve row gives one
            // point on every plotted curve.
            foreach (var curve in Curves)
            {
                xData.Add(curve.Head);
                yFlowData.Add(curve.Flowrate);
                yPowerData.Add(curve.Power);
                yEfficiencyData.Add(curve.Efficiency);
            }
            
            // Flow rate is paired with head, efficiency and power. The shared flow axis lets the
            // min to max colour band mark the operating range on all three curves.
            var flowVSHeadSeries = ChartViewModel.AddSeries(yFlowData, xData);
            flowVSHeadSeries.PointsVisible = false;
            flowVSHeadSeries.YAxis.MaximumOffset = 5;

            var EfficiencyVSHeadSeries = ChartViewModel.AddSeries(yFlowData, yEfficiencyData);
            EfficiencyVSHeadSeries.PointsVisible = false;
            EfficiencyVSHeadSeries.YAxis.MaximumOffset = 5;

            var HeadVSPowerSeries = ChartViewModel.AddSeries(yFlowData, yPowerData);
            HeadVSPowerSeries.PointsVisible = false;
            HeadVSPowerSeries.YAxis.MaximumOffset = 5;

            // The band follows the current flow limits and is redrawn whenever either limit
            // changes.
            ChartViewModel.ColorBandStartValue = MinimumFlowRate;
            ChartViewModel.ColorBandEndValue = MaximumFlowRate;
            // BaseSpeed is converted from SI to the display unit of motor speed before formatting,
            // while frequency is shown unconverted.
            ChartViewModel.Title = $"{Manufacturer} {Name}\n{BaseStages} Stages, {UnitConverterFactory.GetSIToEngine("Motor_Speed").Invoke(BaseSpeed):0.#} RPM, {BaseFrequency:0.#} Hz";
        }

        /// <summary>
        /// Whether the double pump curve rows can be deleted.
        /// </summary>
        /// <param name="parameter">The pump curve row.</param>
        /// <returns>True is they can be deleted else false.</returns>
        private bool CanDeletePumpCurve(object parameter)
        {
            // Deletion is enabled only when the parameter is a list holding at least one curve
            // row, for example the grid's selected items.
            return parameter is IList selectedItems && selectedItems.OfType<PumpCurveData>().Any();
        }
        
        private void DeletePumpCurve(object parameter)
        {
            // The selection is copied first because removing rows from the grid can change the
            // selected-items list while the loop is running.
            var selectedItems = ((IList)parameter).OfType<PumpCurveData>().ToList();
            foreach (PumpCurveData selectItem in selectedItems)
            {
                Curves.Remove(selectItem);
            }
        }

        /// <summary>
        /// Whether an entire PumpStage row can be deleted.
        /// </summary>
        /// <param name="parameter">The pump curve row.</param>
        /// <returns>True is they can be deleted else false.</returns>
        private bool CanDeletePumpStage(object parameter)
        {
            return parameter is IList selectedItems && selectedItems.OfType<PumpStage>().Any();
        }

        private void DeletePumpStage(object parameter)
        {
            // Copied for the same reason as in DeletePumpCurve.
            var selectedItems = ((IList)parameter).OfType<PumpStage>().ToList();
            foreach (PumpStage selectItem in selectedItems)
            {
                Stages.Remove(selectItem);
            }
        }

        private void ESPCatalogPumpEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Series and Diameter do not affect the chart. Every property shown in the chart or
            // its title triggers a redraw.
            switch (e.PropertyName)
            {
                case "MinimumFlowRate":
                case "MaximumFlowRate":
                case "BaseFrequency":
                case "BaseStages":
                case "Diameter":
                case "Manufacturer":
                case "Name":
                    RefreshChartViewModel();
                    break;
            }
        }

        /// <summary>
        /// The entity ID.
        /// </summary>
        public override int EntityId => ID;
    }

}
