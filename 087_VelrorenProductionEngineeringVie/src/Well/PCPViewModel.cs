/*
 * Backs the editor for a progressive cavity pump placed downhole: it exposes the pump's name, tab
 * state and catalog command, adds extra validation for three fields, and draws two charts from the
 * catalog performance curve. The constructor checks its inputs, registers the child content and
 * change subscriptions, and then builds the charts once. Later changes to the pump, its catalog
 * data, its location, the unit settings or the well string sections come back through the
 * subscription handlers. Those handlers either raise property-changed for affected fields or
 * rebuild both charts through RefreshPerformanceCurveViewModel and
 * RefreshVariableSpeedCurveViewModel. Validation navigation selects a tab by looking up the
 * property name in two dictionaries and setting the header on the dispatcher at idle priority.
 */
namespace Velroren.Production.Engineering.Views.Well
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Catalog;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Common.Subscription;
    using Velroren.Production.Engineering.Common.Units;
    using Velroren.Production.Engineering.CommonInterfaces.Enums;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Chart;
    using Velroren.Production.Engineering.UI.Tree;
    using Velroren.Production.Simulation.Components;
    using Velroren.Ocean.Units;

    /// <summary>
    /// Provides the business methods for a PCP.
    /// </summary>
    public class PCPViewModel : DomainObjectPropertyBagViewModel<PCP>, IPelriTecNavigateFromValidation
    {
        /// <summary>
        /// Line colour of the grey curves drawn for each entry in VariableSpeeds on the variable
        /// speed chart.
        /// </summary>
        private static readonly Color HeadColor = Color.FromRgb(192, 192, 192);
        /// <summary>
        /// Line colour of the curve drawn at the pump's own OperatingSpeed, so it stands out from
        /// the grey fixed-speed curves.
        /// </summary>
        private static readonly Color SelectedHeadColor = Color.FromRgb(0, 0, 255);
        /// <summary>
        /// The three colours below are shared by corrected and catalog series of the same quantity;
        /// only the dash or solid line style tells them apart.
        /// </summary>
        private static readonly Color FlowrateColor = Colors.Blue;
        private static readonly Color PowerColor = Colors.Red;
        private static readonly Color TorqueColor = Colors.Green;
        /// <summary>
        /// Converts SI motor speeds into the user's display unit, and also supplies the unit symbol
        /// used in the variable speed series titles.
        /// </summary>
        private static readonly OceanUnitConverter SIToUserMotorSpeed = new OceanUnitConverter("Motor_Speed");

        private readonly IViewService _viewService;

        /// <summary>
        /// Fixed SI motor speeds, each drawn as one grey curve on the variable speed chart; they go
        /// through SIToUserMotorSpeed before display.
        /// </summary>
        private static readonly double[] VariableSpeeds = new[] 
            { 
                5.235987755983,
                10.471975511966,
                15.707963267949001,
                20.943951023932,
                26.179938779915002,
                31.415926535898002,
                36.651914291881,
                41.887902047864,
                47.123889803847,
                52.359877559830004
            };
        /// <summary>
        /// The current subscription to the casing found at the pump's top depth, kept so
        /// RefreshCasingAndTubingSubscription can unregister it before binding a new casing.
        /// </summary>
        private ISubscription _casingSubscription;
        /// <summary>
        /// The same for the tubing at the pump's top depth; it raises RodDiameter rather than
        /// Diameter.
        /// </summary>
        private ISubscription _tubingSubscription;
        /// <summary>
        /// Holds the header text that the view binds as its selected tab; it starts empty until
        /// navigation sets it.
        /// </summary>
        private string _activeTabHeader = string.Empty;

        /// <summary>
        /// Maps each tab to the header string that ActiveTabHeader must equal to select it.
        /// </summary>
        private readonly Dictionary<TabNumbers, string> _tabsHeaderMap = new Dictionary<TabNumbers, string>()
        {
            { TabNumbers.PerformanceData, CoreStrings.PerformanceData },
            { TabNumbers.CalculationOptions, CoreStrings.CalculationOptions },
        };

        /// <summary>
        /// Maps validation property names to the tab that shows them; a property not listed here
        /// causes no tab change during navigation.
        /// </summary>
        private readonly Dictionary<string, TabNumbers> _propertyToTab = new Dictionary<string, TabNumbers>()
        {
            { "Manufacturer", TabNumbers.PerformanceData },
            { "Model", TabNumbers.PerformanceData },
            { "Diameter", TabNumbers.PerformanceData },
            { "NominalFlowRate", TabNumbers.PerformanceData },
            { "BaseSpeed", TabNumbers.PerformanceData },
            { "OperatingSpeed", TabNumbers.PerformanceData },
            { "RodDiameter", TabNumbers.PerformanceData },
            { "SlipFactor", TabNumbers.PerformanceData },
            { "HeadFactor", TabNumbers.PerformanceData },
            { "FlowrateFactor", TabNumbers.PerformanceData },
            { "PowerFactor", TabNumbers.PerformanceData },
            { "GasSeparatorEfficiency", TabNumbers.CalculationOptions }
        };

        /// <summary>
        /// Keys that link the two dictionaries above.
        /// </summary>
        private enum TabNumbers
        {
            PerformanceData,

            CalculationOptions,
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PCPViewModel"/> class.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="pelriTecNavigationService">Service used to handle navigation taking query back to a matching location.</param>
        /// <exception cref="System.ArgumentNullException">domainObject</exception>
        public PCPViewModel(PCP domainObject, IPelriTecNavigationService pelriTecNavigationService = null)
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IUnitServiceSettings>(), pelriTecNavigationService, domainObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PCPViewModel"/> class.
        /// </summary>
        /// <param name="viewService">View service used to show the catalog dialog.</param>
        /// <param name="unitSettings">The current unit settings.</param>
        /// <param name="pelriTecNavigationService">Service used to handle navigation taking query back to a matching location.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <exception cref="System.ArgumentNullException">One or more of the function arguments is null.</exception>
        /// <exception cref="System.InvalidOperationException">One or more of the function arguments are not of the expected types.</exception>
        public PCPViewModel(IViewService viewService, IUnitServiceSettings unitSettings, IPelriTecNavigationService pelriTecNavigationService, PCP domainObject)
            : base(domainObject)
        {
            // The checks run in order, so the first missing input decides the exception;
            // DataSource is read after base construction, which receives domainObject.
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            if (domainObject == null)
            {
                throw new ArgumentNullException("domainObject");
            }

            if (this.DataSource == null)
            {
                throw new InvalidOperationException("DataSource should not be null.");
            }

            // The location must be a DownholeLocation, because RefreshCasingAndTubingSubscription
            // later casts to it to read TopMeasuredDepth.
            var location = this.DataSource.Location as DownholeLocation;
            if (location == null)
            {
                throw new InvalidOperationException("Location should not be null.");
            }

            // Both chart refreshes read CatalogData.PerformanceCurve without null checks, so a
            // missing catalog is rejected here.
            if (this.DataSource.CatalogData == null)
            {
                throw new InvalidOperationException("CatalogData should not be null.");
            }

            // Called before any chart is built, since the chart refresh calls at the end of the
            // constructor run inside it.
            PipesimCSLinkMethods.LoadLibrary();

            this._viewService = viewService;

            // Register this view model in navigation service.
            if (pelriTecNavigationService != null)
            {
                pelriTecNavigationService.Register(this);
            }

            // Register content
            this.LocationViewModel = this.RegisterContent(new DownholeEquipmentLocationViewModel(location, this.DataSource));
            // The performance chart gets legend check boxes; the variable speed chart is
            // configured further down, before its first refresh.
            this.PerformanceCurveViewModel = this.RegisterContent(new ChartAreaDefinition() { LegendHasCheckBoxes = true });
            this.VariableSpeedCurveViewModel = this.RegisterContent(new ChartAreaDefinition());

            // The pump, its catalog data and its location each get a handler: field changes raise
            // property events or redraw, catalog changes redraw, and location changes rebind the
            // casing and tubing subscriptions.
            this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSourceChanged));
            this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource.CatalogData, this.CatalogDataChanged));
            this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource.Location, this.DownholeLocationChanged));

            // Adding or removing sections in any well string of the borehole can change which
            // casing or tubing lies at the pump's depth, so every such change rebinds those
            // subscriptions.
            foreach (var section in this.DataSource.WellString.Borehole.WellStrings)
            {
                this.RegisterSubscription(new CollectionChangedSubscription(section.Sections, (s, e) => { this.RefreshCasingAndTubingSubscription(); }));
            }

            // Chart values and titles are shown in user units, so a unit change rebuilds both
            // charts.
            this.RegisterSubscription(new UnitSettingsChangedSubscription(unitSettings, this.UnitSettingsChanged));

            this.RegisterContent(validationService.QueueInActiveRootItemList(this.DataSource));
            this.PCPCatalogCommand = new RelayCommand(this.LaunchPCPCatalog);

            // Must be set before RefreshVariableSpeedCurveViewModel runs so that the fixed
            // LineColor of each speed series is used.
            this.VariableSpeedCurveViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
            this.VariableSpeedCurveViewModel.Legend.IsVisibleBasedOnSeriesCount = false;

            // The first subscription binding and chart build; after this, the handlers above keep
            // things current.
            this.RefreshCasingAndTubingSubscription();
            this.RefreshPerformanceCurveViewModel();
            this.RefreshVariableSpeedCurveViewModel();
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public override ImageSource Image
        {
            get { return ImageKey.PCP.ToImageSource(); }
        }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        /// <value>
        /// The name of the item.
        /// </value>
        public string ItemName
        {
            get
            {
                return this.DataSource.Name;
            }

            set
            {
                string val = value;
                // A duplicate name is refused: raising ItemName without changing it makes the
                // binding read the old name back into the edit box.
                if (this.DataSource.DownholeEquipmentNameAlreadyExists(val))
                {
                    // Reset the WPF boxed edit text back to original value.
                    this.OnPropertyChanged("ItemName");
                    return;
                }

                // The name is written through SetChildValue; the event that follows refreshes the
                // bound text.
                this.SetChildValue(this.DataSource, "Name", () => { this.DataSource.Name = val; });

                this.OnPropertyChanged("ItemName");
            }
        }

        /// <summary>
        /// Gets the command Launch PCP Catalog
        /// </summary>
        public ICommand PCPCatalogCommand { get; private set; }

        /// <summary>
        /// Gets the view model for downhole location.
        /// </summary>
        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        /// <summary>
        /// Gets the performance curve view model.
        /// </summary>
        public ChartAreaDefinition PerformanceCurveViewModel { get; private set; }

        /// <summary>
        /// Gets the variable speed curve view model.
        /// </summary>
        public ChartAreaDefinition VariableSpeedCurveViewModel { get; private set; }

        /// <summary>
        /// Gets or sets the active tab header.
        /// </summary>
        public virtual string ActiveTabHeader
        {
            get
            {
                return this._activeTabHeader;
            }

            set
            {
                // The setter always raises the event, even when the value is unchanged, so a
                // repeated navigation to the same tab still notifies the view.
                this._activeTabHeader = value;
                this.OnPropertyChanged("ActiveTabHeader");
            }
        }

        /// <summary>
        /// Performs the navigation that was requested by the validation issue.
        /// </summary>
        /// <param name="issue">The validation issue.</param>
        /// <returns>
        /// <c>true</c> if the navigation to the <paramref name="issue" /> was successfully performed.
        /// </returns>
        public bool NavigateTo(ValidationIssue issue)
        {
            // The tab switch is queued at ApplicationIdle rather than done at once, and true is
            // returned whether or not the property maps to a tab.
            this.BeginInvoke(() => { this.SetActiveTabFromProperty(issue.Property); }, DispatcherPriority.ApplicationIdle);
            return true;
        }

        /// <summary>
        /// Gets the validation error for the fields.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The validation error message if any validation error exist.</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // For Diameter, RodDiameter and GasSeparatorEfficiency, any base error wins; only when
            // there is none is the matching PCPValidator check run. For example, a Diameter that
            // already fails the base check never reaches ValidateDiameter.
            switch (propertyName)
            {
                case "Diameter":
                    var error = base.GetPropertyError(propertyName);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return error;
                    }

                    var diameterValidationIssue = PCPValidator.ValidateDiameter(this.DataSource, string.Empty, this.DataSource);
                    if (diameterValidationIssue != null)
                    {
                        // The issue message is formatted before it is returned.
                        ValidationIssueMessageHelper.FormatValidationMessage(diameterValidationIssue);
                        return diameterValidationIssue.Message;
                    }

                    // Here error is empty or whitespace, which the binding shows as no error.
                    return error;
                case "RodDiameter":
                    var ropdError = base.GetPropertyError(propertyName);
                    if (!string.IsNullOrWhiteSpace(ropdError))
                    {
                        return ropdError;
                    }

                    var rodDiameterValidationIssue = PCPValidator.ValidateRodDiameter(this.DataSource, string.Empty, this.DataSource);
                    if (rodDiameterValidationIssue != null)
                    {
                        ValidationIssueMessageHelper.FormatValidationMessage(rodDiameterValidationIssue);
                        return rodDiameterValidationIssue.Message;
                    }

                    return ropdError;
                case "GasSeparatorEfficiency":
                    var gsError = base.GetPropertyError(propertyName);
                    if (!string.IsNullOrWhiteSpace(gsError))
                    {
                        return gsError;
                    }

                    var gasSeparatorEfficiencyValidationIssue = PCPValidator.ValidateGasSeparatorEfficiency(this.DataSource, string.Empty, this.DataSource);
                    if (gasSeparatorEfficiencyValidationIssue != null)
                    {
                        ValidationIssueMessageHelper.FormatValidationMessage(gasSeparatorEfficiencyValidationIssue);
                        return gasSeparatorEfficiencyValidationIssue.Message;
                    }

                    return gsError;
                // Every other property uses the base validation only.
                default:
                    return base.GetPropertyError(propertyName);
            }
        }

        /// <summary>
        /// Gets the Validation Property Name from the view model property name.
        /// </summary>
        /// <param name="propertyName">The name of the view model property.</param>
        /// <param name="propertyOwner">The object that owns the property.</param>
        /// <returns>
        /// The validation property name if the <paramref name="propertyName" /> isn't coming from the base DomainObject.
        /// </returns>
        protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
        {
            // With no DataSource there is no owner, so the out parameter is set to null and no
            // name is returned.
            if (this.DataSource == null)
            {
                propertyOwner = null;
                return null;
            }

            propertyOwner = this.DataSource;
            // ItemName is a view model property only; it maps to the domain Name with DataSource
            // as owner, so Name errors show on the name box.
            if (propertyName.Equals("ItemName"))
            {
                return "Name";
            }

            // The base call assigns propertyOwner again, so the value set above only holds for the
            // ItemName branch.
            return base.GetValidationPropertyNameFromViewModelPropertyName(propertyName, out propertyOwner);
        }

        private void DataSourceChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Each changed property name is handled separately, so an event that lists several
            // speed or factor names rebuilds both charts once per name.
            foreach (var changedItem in e.PropertyNames)
            {
                switch (changedItem)
                {
                    // OperatingSpeed and the four correction factors feed every plotted value, so
                    // each rebuilds both charts.
                    case "OperatingSpeed":
                    case "HeadFactor":
                    case "FlowrateFactor":
                    case "PowerFactor":
                    case "SlipFactor":
                        this.RefreshPerformanceCurveViewModel();
                        this.RefreshVariableSpeedCurveViewModel();
                        break;
                    // IsTopDrive takes part in RodDiameter validation, so the RodDiameter error is
                    // read again.
                    case "IsTopDrive":
                        this.OnPropertyChanged("RodDiameter");
                        break;
                    // A rename from elsewhere reaches the name box through the ItemName property.
                    case "Name":
                        this.OnPropertyChanged("ItemName");
                        break;
                }
            }
        }

        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            this.RefreshPerformanceCurveViewModel();
            this.RefreshVariableSpeedCurveViewModel();
        }

        private void CatalogDataChanged(object sender, DomainObjectChangeEventArgs e)
        {
            this.RefreshPerformanceCurveViewModel();
            this.RefreshVariableSpeedCurveViewModel();
        }

        private void DownholeLocationChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Only TopMeasuredDepth matters, because it decides which casing and tubing the pump
            // sits in; other location changes are ignored.
            if (e.PropertyNames.Contains("TopMeasuredDepth"))
            {
                // The casing at depth has changed. Refresh the diameter.
                this.OnPropertyChanged("Diameter");
                this.OnPropertyChanged("RodDiameter");

                // The casing at depth and tubing at depth have changed. Update the subscriptions
                this.RefreshCasingAndTubingSubscription();
            }
        }

        private void LaunchPCPCatalog(object parameter)
        {
            // The wait cursor covers creating the selector and the modal dialog, and is turned off
            // after the dialog closes.
            Utilities.SetCursor(true);
            // The selector gets the pump itself; any changes it makes come back through the
            // DataSourceChanged and CatalogDataChanged subscriptions.
            var viewModel = new PCPCatalogSelectorViewModel(this.DataSource);
            this._viewService.ShowDialog<PCPCatalogSelectorView>(viewModel, DialogMode.OkCancel);
            Utilities.SetCursor(false);
        }

        private void RefreshCasingAndTubingSubscription()
        {
            // With no location there is nothing to look up, and any existing subscriptions are
            // left in place.
            var location = this.DataSource.Location;
            if (location == null)
            {
                return;
            }

            // Unsubscribe from any existing subscriptions to the casing and tubing.
            this.UnregisterSubscription(this._casingSubscription);
            this._casingSubscription = null;

            // The casing is found at the pump's top measured depth; its changes raise Diameter so
            // its error is read again. If no casing is there, no subscription is kept.
            var casingAtDepth = this.DataSource.WellString.GetCasingAtDepth(((DownholeLocation)location).TopMeasuredDepth);
            if (casingAtDepth != null)
            {
                this._casingSubscription = this.RegisterSubscription(new DomainObjectChangedSubscription(casingAtDepth, (s, e) => { this.OnPropertyChanged("Diameter"); }));
            }

            this.UnregisterSubscription(this._tubingSubscription);
            this._tubingSubscription = null;

            // The tubing lookup uses the same depth; its changes raise RodDiameter.
            var tubingAtDepth = this.DataSource.WellString.GetTubingAtDepth(((DownholeLocation)location).TopMeasuredDepth, false, false);
            if (tubingAtDepth != null)
            {
                this._tubingSubscription = this.RegisterSubscription(new DomainObjectChangedSubscription(tubingAtDepth, ((s, e) => { this.OnPropertyChanged("RodDiameter"); })));
            }
        }

        private void RefreshPerformanceCurveViewModel()
        {
            // Runs before the empty check, so an empty performance curve still invalidates the
            // chart and then returns without adding any series.
            this.PerformanceCurveViewModel.Invalidate(false);

            if (!this.DataSource.CatalogData.PerformanceCurve.Any())
            {
                return;
            }

            // The title shows the OperatingSpeed after SI-to-engine conversion with at most one
            // decimal; for example a converted 150.04 shows as 150.
            this.PerformanceCurveViewModel.Title = string.Format("{0} {1}\n{2:0.#} RPM", this.DataSource.Manufacturer, this.DataSource.Model, UnitConverterFactory.GetSIToEngine("Motor_Speed")(this.DataSource.OperatingSpeed));

            // Each factor goes through GetFactor, so NaN counts as 1 and negatives as 0 before the
            // comparison with 1.
            double headFactor = GetFactor(this.DataSource.HeadFactor);
            double flowrateFactor = GetFactor(this.DataSource.FlowrateFactor);
            double powerFactor = GetFactor(this.DataSource.PowerFactor);
            double slipFactor = GetFactor(this.DataSource.SlipFactor);
            // A single factor that is not almost equal to 1 is enough to draw both corrected and
            // catalog curves; with all four at 1 the corrected curves would match the catalog
            // ones.
            bool areCorrectionFactorsUsed = !DataHelper.AlmostEqual(headFactor, 1.0)
                                            || !DataHelper.AlmostEqual(flowrateFactor, 1.0)
                                            || !DataHelper.AlmostEqual(powerFactor, 1.0)
                                            || !DataHelper.AlmostEqual(slipFactor, 1.0);

            if (areCorrectionFactorsUsed)
            {
                this.AddCorrectedAndCatalogCurves(headFactor, flowrateFactor, powerFactor, slipFactor);
            }
            else
            {
                this.AddCatalogCurves();
            }
        }

        private void CalcuatePerformanceCurversData(double headFactor, double flowrateFactor, double powerFactor, double slipFactor, out NumericParameterData headData, out NumericParameterData flowrateData, out NumericParameterData powerData, out NumericParameterData torqueData)
        {
            // Builds the four chart series for head as x and flowrate, power and torque as y,
            // scaled to OperatingSpeed, with one point per catalog entry.
            var performanceCount = this.DataSource.CatalogData.PerformanceCurve.Count;

            var baseSpeed = this.DataSource.BaseSpeed;
            var operatingSpeed = this.DataSource.OperatingSpeed;
            var power = new double[performanceCount];
            double[] flowrate = new double[performanceCount];
            double[] head = new double[performanceCount];
            double[] torque = new double[performanceCount];
            for (int i = 0; i < performanceCount; i++)
            {
                var catalogCurveData = this.DataSource.CatalogData.PerformanceCurve[i];
                // Head and flowrate are scaled by their factors; torque keeps the catalog value,
                // with no factor and no speed scaling.
                head[i] = catalogCurveData.Head * headFactor;
                flowrate[i] = catalogCurveData.Flowrate * flowrateFactor;
                // Power is scaled by its factor and then by OperatingSpeed over BaseSpeed; for
                // example 10 at a factor of 1 with speeds 150 and 300 becomes 5.
                torque[i] = catalogCurveData.Torque;
                var powerValue = catalogCurveData.Power * powerFactor;

                // Correction factors usually have a huge difference between catalog performance curve and speed / rpm. In those cases the speed affinity laws do not resemble what the catalog is telling.
                // Even though it does not have to be true that the speed affinity laws should apply the results from the catalog are exactly the speed affinity laws meaning that the same calculation should be applied here.
                // See FOB1.090520.00.CSD Section 5.1.2.4 for more details.
                powerValue = powerValue * operatingSpeed / baseSpeed;
                power[i] = powerValue;
            }

            // Slippage is computed from the factored catalog flowrates before the flowrate array
            // is overwritten in the last loop.
            var slippage = new double[performanceCount];
            double nominalFlowrate = this.DataSource.NominalFlowRate;
            for (int i = 0; i < performanceCount; i++)
            {
                slippage[i] = this.CalculateSlippageData(nominalFlowrate, flowrate[i], slipFactor);
            }

            nominalFlowrate = this.DataSource.NominalFlowRate;

            // See FOB1.090520.00.CSD Section 5.1.2.4 for more details.
            nominalFlowrate = nominalFlowrate * operatingSpeed / baseSpeed;
            // Each series carries a header string and a unit name, which are used for display and
            // conversion.
            headData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
            flowrateData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
            powerData = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");
            torqueData = new NumericParameterData(CoreStrings.TableHeader_Torque, "Torque");
            for (var i = 0; i < performanceCount; i++)
            {
                // The plotted flowrate is the speed-scaled nominal flowrate minus slippage,
                // clamped at zero. Example: nominal 100, catalog flowrate 80 and SlipFactor 1 give
                // slippage 20; at half of BaseSpeed the nominal becomes 50, so 30 is plotted. A
                // slippage of 60 would give 0.
                flowrate[i] = Math.Max(nominalFlowrate - slippage[i], 0);
                headData.Add(head[i]);
                flowrateData.Add(flowrate[i]);
                powerData.Add(power[i]);
                torqueData.Add(torque[i]);
            }
        }

        /// <summary>
        /// Used when a correction factor is not 1: it adds dashed corrected series and then solid
        /// catalog series with all factors at 1, with matching colours and a visible legend.
        /// </summary>
        private void AddCorrectedAndCatalogCurves(double headFactor, double flowrateFactor, double powerFactor, double slipFactor)
        {
            this.PerformanceCurveViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
            this.PerformanceCurveViewModel.Legend.IsVisible = true;

            NumericParameterData headData, flowrateData, powerData, torqueData;
            this.CalcuatePerformanceCurversData(headFactor, flowrateFactor, powerFactor, slipFactor, out headData, out flowrateData, out powerData, out torqueData);
            // All six series share head as their x data, so each y series is plotted against the
            // head values of its own calculation.
            var series = this.PerformanceCurveViewModel.AddSeries(CoreStrings.Corrected_flowrate, headData, flowrateData, SeriesStyleType.Dash, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            FormatCorrectedSeries(series, FlowrateColor);
            series = this.PerformanceCurveViewModel.AddSeries(CoreStrings.Corrected_power, headData, powerData, SeriesStyleType.Dash, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            FormatCorrectedSeries(series, PowerColor);
            series = this.PerformanceCurveViewModel.AddSeries(CoreStrings.Corrected_torque, headData, torqueData, SeriesStyleType.Dash, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            FormatCorrectedSeries(series, TorqueColor);
            // The same calculation with factors of 1 gives the catalog curves; the out variables
            // are reused for them.
            this.CalcuatePerformanceCurversData(1.0, 1.0, 1.0, 1.0, out headData, out flowrateData, out powerData, out torqueData);
            series = this.PerformanceCurveViewModel.AddSeries(CoreStrings.Catalog_flowrate, headData, flowrateData, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            FormatCorrectedSeries(series, FlowrateColor);
            series = this.PerformanceCurveViewModel.AddSeries(CoreStrings.Catalog_power, headData, powerData, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            FormatCorrectedSeries(series, PowerColor);
            series = this.PerformanceCurveViewModel.AddSeries(CoreStrings.Catalog_torque, headData, torqueData, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            FormatCorrectedSeries(series, TorqueColor);
        }

        /// <summary>
        /// Used when every factor is 1: it adds three untitled solid series without forcing a
        /// legend, because corrected and catalog curves would match.
        /// </summary>
        private void AddCatalogCurves()
        {
            this.PerformanceCurveViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
            NumericParameterData headData, flowrateData, powerData, torqueData;
            this.CalcuatePerformanceCurversData(1.0, 1.0, 1.0, 1.0, out headData, out flowrateData, out powerData, out torqueData);
            var series = this.PerformanceCurveViewModel.AddSeries(headData, flowrateData, SeriesStyleType.Line, SeriesSortOrder.XAscending);
            series.PointsVisible = false;
            series = this.PerformanceCurveViewModel.AddSeries(headData, powerData, SeriesStyleType.Line, SeriesSortOrder.XAscending);
            series.PointsVisible = false;
            series = this.PerformanceCurveViewModel.AddSeries(headData, torqueData, SeriesStyleType.Line, SeriesSortOrder.XAscending);
            series.PointsVisible = false;
        }

        /// <summary>
        /// Hides the points and fixes the line colour, so the given colour is kept and not replaced
        /// by automatic colouring.
        /// </summary>
        private static void FormatCorrectedSeries(SeriesDefinition series, Color color)
        {
            series.PointsVisible = false;
            series.LineColorIsFixed = true;
            series.LineColor = color;
        }

        /// <summary>
        /// Draws head against flowrate for each speed in VariableSpeeds and then for
        /// OperatingSpeed, applying the head, flowrate and slip factors but not the power factor.
        /// </summary>
        private void RefreshVariableSpeedCurveViewModel()
        {
            this.VariableSpeedCurveViewModel.Invalidate(false);
            // When the catalog curve is empty, the chart stays invalidated with no series and no
            // new title.
            if (this.DataSource.CatalogData.PerformanceCurve.Any())
            {
                var head = new double[this.DataSource.CatalogData.PerformanceCurve.Count];
                var flowrate = new double[this.DataSource.CatalogData.PerformanceCurve.Count];
                double headFactor = GetFactor(this.DataSource.HeadFactor);
                double flowrateFactor = GetFactor(this.DataSource.FlowrateFactor);
                double slipFactor = GetFactor(this.DataSource.SlipFactor);
                // The factored catalog flowrates are used only to work out slippage, which is why
                // slippage is computed before any speed curve is drawn.
                for (int i = 0; i < this.DataSource.CatalogData.PerformanceCurve.Count; i++)
                {
                    var catalogCurveData = this.DataSource.CatalogData.PerformanceCurve[i];
                    head[i] = catalogCurveData.Head * headFactor;
                    flowrate[i] = catalogCurveData.Flowrate * flowrateFactor;
                }

                // Slippage depends on the catalog points and factors but not on speed, so one
                // array serves every curve.
                var slippage = new double[this.DataSource.CatalogData.PerformanceCurve.Count];
                double nominalFlowrate = this.DataSource.NominalFlowRate;
                for (int i = 0; i < this.DataSource.CatalogData.PerformanceCurve.Count; i++)
                {
                    slippage[i] = this.CalculateSlippageData(nominalFlowrate, flowrate[i], slipFactor);
                }

                // Each speed adds two series: a grey curve, then a one-point series with the same
                // title at the curve's lowest head, drawn as a star mark with zero point size.
                foreach (var speed in VariableSpeeds)
                {
                    var series = this.GenerateVariableSpeedSeries(speed, head, flowrate, slippage, HeadColor);
                    // Min is null when the series has no x values, so the point falls back to NaN;
                    // otherwise the flowrate is read at the index of that head.
                    var headOrNaN = series.XValues.Min ?? double.NaN;
                    var flowrateOrNaN = double.IsNaN(headOrNaN) ? double.NaN : (double)series.YValues[series.XValues.IndexOf(headOrNaN)];
                    var headData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length") { headOrNaN };
                    var flowrateData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate") { flowrateOrNaN };
                    series = this.VariableSpeedCurveViewModel.AddSeries(series.Title, headData, flowrateData, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                    series.PointsVisible = true;
                    series.PointSize = 0;
                    series.MarkStyle = SeriesMarkStyle.Star4;
                    series.MarksVisible = true;
                }

                // The OperatingSpeed curve is added last in blue; raising the maximum y axis
                // offset leaves room above the highest curve.
                var selectedSpeedSeries = this.GenerateVariableSpeedSeries(this.DataSource.OperatingSpeed, head, flowrate, slippage, SelectedHeadColor);
                selectedSpeedSeries.YAxis.MaximumOffset = 15.0;
                this.VariableSpeedCurveViewModel.Title = string.Format("{0} {1}", this.DataSource.Manufacturer, this.DataSource.Model);
            }
        }

        /// <summary>
        /// Slippage is the gap between nominal and catalog flowrate times the slip factor; nominal
        /// 100, flowrate 80 and factor 0.5 give 10. A factor of 0 removes slippage.
        /// </summary>
        private double CalculateSlippageData(double nominalFlowrate, double flowrateRate, double slipFactor)
        {
            return slipFactor * (nominalFlowrate - flowrateRate);
        }

        /// <summary>
        /// Passes 1 as the default to ValueOrDefaultIfNaN and then clamps the result at zero, so
        /// NaN gives 1, -0.5 gives 0 and 1.2 stays 1.2.
        /// </summary>
        private double GetFactor(double factor)
        {
            return Math.Max(0.0, DataHelper.ValueOrDefaultIfNaN(factor, 1));
        }

        /// <summary>
        /// Adds one head against flowrate series for a given SI speed. It writes the speed-scaled
        /// flowrates back into the caller's flowrateData array, so that array no longer holds
        /// catalog values afterwards.
        /// </summary>
        private SeriesDefinition GenerateVariableSpeedSeries(double speed, double[] headData, double[] flowrateData, double[] slippageData, Color color)
        {
            // The nominal flowrate is scaled by speed over BaseSpeed; for example 100 at 150
            // against a base of 300 becomes 50.
            var baseSpeed = this.DataSource.BaseSpeed;
            var nominalFlowrate = this.DataSource.NominalFlowRate;

            // See FOB1.090520.00.CSD Section 5.1.2.4 for more details.
            nominalFlowrate = nominalFlowrate * speed / baseSpeed;
            var head = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
            var flowrate = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
            for (int i = 0; i < this.DataSource.CatalogData.PerformanceCurve.Count; i++)
            {
                // The flowrate is the scaled nominal minus the speed-independent slippage, clamped
                // at zero, so at low speeds some points drop to zero flowrate.
                flowrateData[i] = Math.Max(nominalFlowrate - slippageData[i], 0);
                head.Add(headData[i]);
                flowrate.Add(flowrateData[i]);
            }

            // The title shows the speed converted to the user unit with its symbol; the leading
            // spaces are part of the title text.
            var title = string.Format("                       @{0} {1}", SIToUserMotorSpeed.Convert(speed, null, null, null), SIToUserMotorSpeed.DisplaySymbol);
            var series = this.VariableSpeedCurveViewModel.AddSeries(title, head, flowrate, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            // Only the line colour is set, without LineColorIsFixed; SeriesColorBy.SeriesData on
            // this chart makes this colour apply.
            series.LineColor = color;
            series.PointsVisible = false;
            return series;
        }

        /// <summary>
        /// Turns a validation property name into a tab header through both dictionaries; an
        /// unlisted property or unmapped tab is ignored.
        /// </summary>
        private void SetActiveTabFromProperty(string propertyName)
        {
            if (!_propertyToTab.ContainsKey(propertyName))
            {
                return;
            }

            var tabNumber = _propertyToTab[propertyName];
            if (_tabsHeaderMap.ContainsKey(tabNumber))
            {
                // A second idle-priority dispatch, so the header is set only after the work queued
                // by NavigateTo has finished.
                this.BeginInvoke(() => { this.ActiveTabHeader = _tabsHeaderMap[tabNumber]; }, DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// The navigation interface reads the view model's own disposed state through this explicit
        /// implementation.
        /// </summary>
        bool IPelriTecNavigateFromValidation.IsDisposed
        {
            get
            {
                return this.IsDisposed;
            }
        }
    }
}
