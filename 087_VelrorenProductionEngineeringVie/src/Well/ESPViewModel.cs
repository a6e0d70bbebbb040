/*
 * Backs the editor for one electric submersible pump in a well: it exposes the pump's stored
 * fields as bindable properties, and it copies pump, motor and cable data from catalog dialogs
 * into the model inside transactions. The constructor checks the ESP's location and well chain and
 * subscribes to changes on the ESP, its location, the wellhead, a model-wide speed-factor option
 * and the surrounding casing sections. It then builds the catalog selector and curve child view
 * models and, in that order, resolves the catalog pump, rebuilds the stage list and refreshes the
 * curves. Change handlers map each changed model property to the view properties that must be
 * re-notified and to stage, curve or chart refreshes. Validation navigation maps an issue's
 * property to a tab header, which is set on the dispatcher at idle priority.
 */
namespace Velroren.Production.Engineering.Views.Well
{
	#region Namespace references

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows.Input;
	using System.Windows.Media;

	using Velroren.Production.Engineering.Catalogs;
	using Velroren.Production.Engineering.CommonInterfaces.Enums;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
	using Velroren.Production.Engineering.Model.StandardDomain.Properties;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Primitives;
	using Velroren.Production.Engineering.Common.Services;
	using Velroren.Production.Engineering.UI;
	using Velroren.Production.Engineering.UI.Chart;
	using Velroren.Production.Engineering.Views.Catalog;
	using Velroren.Production.Engineering.Views.Well;
	#endregion
	/// <summary>Our view model for ESP Well Equipment Definition</summary>
	public class ESPViewModel : DomainObjectPropertyBagViewModel<ESP>, IPelriTecNavigateFromValidation
	{
		#region Fields
		/// <summary>
		/// Full catalog record for the pump whose manufacturer and model match the ESP; it is set
		/// by UpdateEspCatalogPump and is null when either field is blank or nothing matches, which
		/// makes UpdateStages fall back to the stored stage count.
		/// </summary>
		private IImplESPPump _espCatalogPump;
		private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;
		private readonly IViewService _viewService;
		private readonly ICatalogDataService _catalogDataService;
		private readonly IDomainObjectHost _domainObjectHost;
		/// <summary>
		/// Curve child view model that feeds both chart properties; PumpSpeedFactor_Changed
		/// replaces it, so the chart getters must always read this field rather than keep a copy.
		/// </summary>
		private ESPCatalogDataCurveViewModel _curveViewModel;
		/// <summary>
		/// Header of the tab the view should show, set by SetActiveTabFromProperty after navigation
		/// from a validation issue.
		/// </summary>
		private string _activeTabHeader = string.Empty;

		/// <summary>enumerates the logical tabs</summary>
		private enum TabNumbers
		{
			PerformanceData,
			CalculationOptions
		}

		/// <summary>
		/// Maps each logical tab to the header text the view uses, so ActiveTabHeader can be
		/// matched against real tab headers.
		/// </summary>
		private readonly Dictionary<TabNumbers, string> _tabsHeaderMap = new Dictionary<TabNumbers, string>()
		{
			{ TabNumbers.PerformanceData, CoreStrings.PerformanceData },
			{ TabNumbers.CalculationOptions, CoreStrings.CalculationOptions }
		};

		/// <summary>
		/// Keys are model property names as validation issues report them, such as "Name" and not
		/// the view property "ItemName"; a property missing from this table leaves the active tab
		/// unchanged when navigating.
		/// </summary>
		private readonly Dictionary<string, TabNumbers> _propertyToTab = new Dictionary<string, TabNumbers>()
		{
			{ "Manufacturer", TabNumbers.PerformanceData },
			{ "Model", TabNumbers.PerformanceData },
			{ "Diameter", TabNumbers.PerformanceData },
			{ "MinFlowRate", TabNumbers.PerformanceData },
			{ "MaxFlowRate", TabNumbers.PerformanceData },
			{ "SlippageFactor", TabNumbers.PerformanceData },
			{ "BaseFrequency", TabNumbers.PerformanceData },
			{ "OperatingFrequency", TabNumbers.PerformanceData },
			{ "OperatingSpeed", TabNumbers.PerformanceData },
			{ "NumberStages", TabNumbers.PerformanceData },
			{ "HeadFactor", TabNumbers.PerformanceData },
			{ "FlowrateFactor", TabNumbers.PerformanceData },
			{ "HasGasSeparator", TabNumbers.CalculationOptions },
			{ "CoefficientA", TabNumbers.CalculationOptions },
			{ "CoefficientB", TabNumbers.CalculationOptions },
			{ "CableLengthBelowPump", TabNumbers.CalculationOptions },
			{ "GasSeparatorEfficiency", TabNumbers.CalculationOptions },
			{ "MotorName", TabNumbers.CalculationOptions },
			{ "Name", TabNumbers.CalculationOptions }
		};
		#endregion

		#region Constructor
		/// <summary>Initializes a new instance of the <see cref="ESPViewModel" /> class.</summary>
		public ESPViewModel(ESP esp, IPelriTecNavigationService pelriTecNavigationService = null)
			: this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), pelriTecNavigationService, esp)
		{
		}

		/// <summary>
		/// Constructs with explicit services; the shorter constructor resolves the view and catalog
		/// services from the service directory and forwards here.
		/// </summary>
		public ESPViewModel(IViewService viewService, ICatalogDataService catalogDataService, IPelriTecNavigationService pelriTecNavigationService, ESP esp)
			: base(esp)
		{
			if (viewService == null)
			{
				throw new ArgumentNullException("viewService");
			}

			if (catalogDataService == null)
			{
				throw new ArgumentNullException("catalogDataService");
			}

			if (esp == null)
			{
				throw new ArgumentNullException("esp");
			}

			// DataSource is assigned by the base constructor from esp, so this check can only run
			// after base(esp) has completed.
			if (DataSource == null)
			{
				throw new ArgumentException("DataSource should not be null.");
			}

			// Navigation registration is optional; without a service, NavigateTo is simply never
			// called on this instance.
			if (pelriTecNavigationService != null)
			{
				pelriTecNavigationService.Register(this);
			}

			// Only downhole locations are accepted; any other location type, or none, makes the
			// cast produce null and construction fails.
			DownholeLocation equipmentLocation = this.DataSource.Location as DownholeLocation;
			if (equipmentLocation == null)
			{
				throw new InvalidOperationException("Location should not be null.");
			}

			// The whole chain down to the wellhead must exist because it is subscribed to below
			// and IsAdvancedWell dereferences it without further checks.
			if (DataSource.WellString == null || DataSource.WellString.Borehole == null || DataSource.WellString.Borehole.WellHead == null)
			{
				throw new InvalidOperationException("wellString or Borehole should not be null.");
			}

			_domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
			_viewService = viewService;
			_catalogDataService = catalogDataService;

			_model = esp.ParentModel;
			// InputMethods is static, so each new instance replaces the collection seen by every
			// instance of this class.
			InputMethods = new ObservableCollection<PowerCorrectionInputMethod>
			{
				PowerCorrectionInputMethod.Specify,				// ** PowerCorrectionInputMethod.Specify must be the first item always
				PowerCorrectionInputMethod.Calculate
			};
			// The location child view model is built from the already validated downhole location.
			this.LocationViewModel = this.RegisterContent(new DownholeEquipmentLocationViewModel(equipmentLocation, esp));

			// Register listener to equipment name, location properties for data cascade
			this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed, false));
			// Any change on the location object re-notifies CableLength, because the cable length
			// depends on where the pump sits.
			this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource.Location, this.MeasureDepth_Changed, false));
			// The wellhead is watched for well type changes, which affect whether the gas
			// recombination option is shown.
			this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource.WellString.Borehole.WellHead, this.WellType_Changed, false));

			// Register esp for validation
			this.RegisterContent(validationService.QueueInActiveRootItemList(esp));

			// Register ESP Catalog command
			this.ESPCatalogCommand = new RelayCommand(this.LaunchESPCatalog);
			// Motor and cable commands check IsESPMotorSelectable and IsCableSelectable
			// themselves, so they do nothing until a pump manufacturer and a motor are set.
			this.ESPMotorCatalogCommand = new RelayCommand(this.LaunchESPMotorCatalog);
			this.CableCatalogCommand = new RelayCommand(this.LaunchCableCatalog);

			// Register listener to default option SpeedFactor
			DefaultOption speedFactorDefaultOption = this._model.GetOrAddDefaultOptionObject("PumpSpeedFactor", 0.97222);
			// The default option is fetched or created on the model with the value given above, so
			// the subscription always has a target, even in a model that never defined the option.
			this.RegisterSubscription(new DomainObjectChangedSubscription(speedFactorDefaultOption, this.PumpSpeedFactor_Changed, false));

			// Casing subscriptions let the diameter check be re-evaluated when the casing around
			// the pump changes.
			this.RegisterListenerForCasings();

			// This must run before the curve view model is created, because it creates the ESP's
			// catalog data object when the ESP has none.
			this.CreateSelectedCatalogViewModel(esp);

			this._curveViewModel = this.RegisterContent(new ESPCatalogDataCurveViewModel(new ESPDescription(esp)));
			// Each row added to the grid is passed to InitializeNewCurveData, which hooks its
			// edits to a curve refresh.
			this.Curves = this.RegisterContent(new GridItemCollection<PumpCurveData>(ViewModel.CurrentDispatcher, this.InitializeNewCurveData, null));

			// Order matters: UpdateStages reads the catalog pump that UpdateEspCatalogPump
			// resolves, and UpdateCurves then refreshes the charts.
			UpdateEspCatalogPump();
			UpdateStages();
			UpdateCurves();
		}
		#endregion

		#region ImageSource

		private ImageSource _image;

		/// <summary>Gets the image source representing this model.</summary>
		public override ImageSource Image
		{
			get
			{
				// The image is created on first access and cached for the life of the view model.
				return this._image ?? (this._image = ImageKey.ESP.ToImageSource(ImageSizes.Medium));
			}
		}

		#endregion ImageSource

		public ICommand ESPCatalogCommand { get; private set; }

		public ICommand ESPMotorCatalogCommand { get; private set; }

		public ICommand CableCatalogCommand { get; private set; }

		public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

		/// <summary>
		/// Holds the design frequency shown in the pump selector; the OperatingFrequencyDisplay
		/// setter keeps it in step with the ESP.
		/// </summary>
		public ESPCatalogDataSelectorViewModel SelectedCatalogViewModel {get; set;}

		public static ObservableCollection<PowerCorrectionInputMethod> InputMethods { get; set; }

		public ChartAreaDefinition PerformanceCurveViewModel
		{
			get { return this._curveViewModel.PerformanceCurveViewModel; }
		}

		public ChartAreaDefinition VariableSpeedCurveViewModel
		{
			get { return this._curveViewModel.VariableSpeedCurveViewModel; }
		}

		public bool IsPowerCorrectionMethodReadOnly
		{
			// The power correction method is locked for permanent magnet motors.
			get { return this.DataSource.PermanentMagnetMotor ? true : false; }
		}

		public GridItemCollection<PumpCurveData> Curves { get; set; }

		private IEnumerable<int> _stages;
		/// <summary>
		/// Candidate stage counts offered to the user; NumberStages is also re-notified so the
		/// selection is bound again against the new list.
		/// </summary>
		public IEnumerable<int> Stages
		{
			get
			{
				return this._stages;
			}
			set
			{
				this._stages = value;
				this.OnPropertyChanged("Stages");
				this.OnPropertyChanged("NumberStages");
			}
		}

		/// <summary>
		/// Edits the equipment name, refusing a name that another downhole item already uses.
		/// </summary>
		public string ItemName
		{
			get { return this.DataSource.Name; }
			set
			{
				var newName = value;
				if (this.DataSource.DownholeEquipmentNameAlreadyExists(newName))
				{
					// Raising the notification without storing the value makes the binding read
					// the old name back, so the rejected text is replaced in the view.
					this.OnPropertyChanged("ItemName");
					return;
				}

				this.SetChildValue(this.DataSource, "Name", () => this.DataSource.Name = newName);
				this.OnPropertyChanged("ItemName");
			}
		}

		/// <summary>
		/// Read-only view of the speed; it changes when frequency, slippage or the pump speed
		/// factor change and is re-notified by those handlers.
		/// </summary>
		[UnitMeasurement("Motor_Speed")]
		public double OperatingSpeedDisplay
		{
			get { return this.DataSource.OperatingSpeed; }
		}

		[UnitMeasurement("Frequency")]
		public double OperatingFrequencyDisplay
		{
			get
			{
				return this.DataSource.OperatingFrequency;
			}
			set
			{
				// With double.Epsilon as tolerance the test is in effect exact equality, so any
				// different value is stored and the selector's design frequency is kept equal to
				// it.
				if (!DataHelper.AlmostEqual(this.DataSource.OperatingFrequency, value, double.Epsilon))
				{
					this.SetValue("OperatingFrequency", value);

					// update the design frequency of the Selected Cataloged Item
					this.SelectedCatalogViewModel.DesignFrequency = value;

					// updates the operatingSpeed
					this.OnPropertyChanged("OperatingSpeedDisplay");
				}
			}
		}

		// Calculation Options Tab
		public bool PowerCorrection
		{
			get { return this.DataSource.PowerCorrection; }
			set
			{
				// The two mode flags depend on PowerCorrection, so they are re-notified after the
				// value is stored.
				this.SetChildValue(this.DataSource, "PowerCorrection", () => this.DataSource.PowerCorrection = value);
				this.OnPropertyChanged("SpecifyPowerCorrection");
				this.OnPropertyChanged("CalculatePowerCorrection");
			}
		}

		/// <summary>
		/// Maps the stored boolean onto the two-item method list: true gives Calculate and false
		/// gives Specify.
		/// </summary>
		public PowerCorrectionInputMethod PowerCorrectionMethod
		{
			get
			{
				if (this.DataSource.IsPowerCorrectionCalculated)
				{
					return PowerCorrectionInputMethod.Calculate;
				}

				return PowerCorrectionInputMethod.Specify;
			}

			set
			{
				// Stores true only when Calculate is chosen; any other value stores false.
				TransactionHelper.InsideTransaction(this.DataSource, tn => this.DataSource.IsPowerCorrectionCalculated = (PowerCorrectionInputMethod.Calculate == value));
				this.OnPropertyChanged("PowerCorrectionMethod");
				this.OnPropertyChanged("SpecifyPowerCorrection");
				this.OnPropertyChanged("CalculatePowerCorrection");
			}
		}

		/// <summary>
		/// The getter shows the effective slippage factor, while the setter writes the stored
		/// factor.
		/// </summary>
		public double EspSlippageFactor
		{
			get
			{
				return this.DataSource.EffectiveSlippageFactor;
			}

			set
			{
				// Input is ignored unless override is on, which matches IsSlippageFactorReadOnly.
				if (!this.DataSource.OverrideSlippageFactor)
				{
					return;
				}

				TransactionHelper.InsideTransaction(this.DataSource, tn => this.DataSource.SlippageFactor = value);
				this.OnPropertyChanged("EspSlippageFactor");
			}
		}

		public double DefaultSlippageFactor
		{
			get
			{
				// Comes from the model-wide pump speed factor option; PumpSpeedFactor_Changed
				// re-notifies it when that option's value changes.
				return this.DataSource.ParentModel.GetPumpSpeedFactor();
			}
		}

		/// <summary>
		/// Gets a value indicating whether specify power correction is active.
		/// </summary>
		public bool SpecifyPowerCorrection
		{
			get
			{
				// True only when correction is on and Specify is the method; with correction off,
				// both this and CalculatePowerCorrection are false.
				return this.DataSource.PowerCorrection == true && this.DataSource.IsPowerCorrectionCalculated == false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether calculate power correction is active.
		/// </summary>
		public bool CalculatePowerCorrection
		{
			get
			{
				return this.DataSource.PowerCorrection == true && this.DataSource.IsPowerCorrectionCalculated == true;
			}
		}

		/// <summary>
		/// Gets the ESP motor name from catalog
		/// </summary>
		public string MotorName
		{
			get
			{
				// Null when no motor has been picked; the "MotorName" error and IsCableSelectable
				// both treat null as not specified.
				if (this.DataSource.ESPMotorCatalogData != null)
				{
					return this.DataSource.ESPMotorCatalogData.MotorName;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the namplate power value in W from the extension
		/// </summary>
		public double NPPower
		{
			get
			{
				// The nameplate values read NaN rather than zero until a motor is picked from the
				// catalog.
				return this.DataSource.ESPMotorCatalogData != null
					? this.DataSource.ESPMotorCatalogData.NPPower
					: double.NaN;
			}
		}

		/// <summary>
		/// Gets the namplate voltage value in Volts from the extension
		/// </summary>
		public double NPVoltage
		{
			get
			{
				return this.DataSource.ESPMotorCatalogData != null
					? this.DataSource.ESPMotorCatalogData.NPVoltage
					: double.NaN;
			}
		}

		/// <summary>
		/// Gets the namplate amperage value in Amps from the extension
		/// </summary>
		public double NPAmperage
		{
			get
			{
				return this.DataSource.ESPMotorCatalogData != null
					? this.DataSource.ESPMotorCatalogData.NPAmperage
					: double.NaN;
			}
		}

		public bool IsESPMotorSelectable
		{
			get
			{
				// A motor can be picked only after the pump has a manufacturer, which the pump
				// catalog sets.
				return !string.IsNullOrWhiteSpace(this.DataSource.Manufacturer);
			}
		}

		public bool IsCableSelectable
		{
			get
			{
				// A cable needs both a pump manufacturer and a picked motor, because the cable
				// selector is built from the motor data.
				return this.IsESPMotorSelectable && !string.IsNullOrWhiteSpace(this.MotorName);
			}
		}

		public bool CableMaxAmpTooLow
		{
			get
			{
				// A non-null CableName implies the cable data exists. Example: MaxAmps 50 and
				// nameplate 60 A gives true; since any comparison with NaN is false, missing
				// ratings never flag.
				return this.CableName != null && this.DataSource.CableCatalogData.MaxAmps < this.DataSource.ESPMotorCatalogData.NPAmperage;
			}
		}

		/// <summary>
		/// Gets the cable length
		/// </summary>
		public double CableLength
		{
			get
			{
				return this.DataSource.CableLength;
			}
		}

		/// <summary>
		/// Gets the ESP cable name from catalog
		/// </summary>
		public string CableName
		{
			get
			{
				if (this.DataSource.CableCatalogData != null)
				{
					return this.DataSource.CableCatalogData.Name;
				}
				return null;
			}
		}

		public bool IsNumberOfPolesVisible
		{
			get
			{
				// Pole count applies only to permanent magnet motors, which hide the slippage
				// controls in the properties below.
				return this.DataSource.PermanentMagnetMotor;
			}
		}

		public bool IsOverrideSlippageFactorVisible
		{
			get
			{
				return !this.IsNumberOfPolesVisible;
			}
		}

		public bool IsSlippageFactorVisible
		{
			get
			{
				return this.IsOverrideSlippageFactorVisible;
			}
		}

		public bool IsSlippageFactorReadOnly
		{
			get
			{
				// The factor is editable only while override is on; otherwise the effective value
				// is shown read-only.
				return !this.DataSource.OverrideSlippageFactor;
			}
		}

		public bool IsRecombineGasAtWellheadVisible
		{
			get
			{
				// Shown only when there is a gas separator and the well is not an advanced well;
				// both HasGasSeparator and well type changes re-notify it.
				return this.DataSource.HasGasSeparator && !this.IsAdvancedWell;
			}
		}

		public IEnumerable<int> AvailableNumberOfPoles
		{
			get
			{
				// A fresh list on each get: the even pole counts from 2 to 14.
				return new List<int>
				{
					2,
					4,
					6,
					8,
					10,
					12,
					14
				};
			}
		}

		private bool IsAdvancedWell
		{
			get
			{
				// Relies on the constructor's check that the well string, borehole and wellhead
				// exist.
				return this.DataSource.WellString.Borehole.WellHead.WellType == WellType.Advanced;
			}
		}

		/// <summary>
		/// Prepares the chart.
		/// </summary>
		/// <remarks>
		/// Teardown curve view model first then create new one associated to editing ESP catalog instance while transaction instance is not committed.
		/// This method has to be called before any ESP catalog instance property is committed by transaction.
		/// </remarks>
		public void PrepareChart()
		{
			// Null guard kept for calls that arrive before the curve view model exists.
			if (this._curveViewModel == null)
			{
				return;
			}

			// The curve view model redraws first, then the chart properties are re-notified so the
			// view binds to the redrawn charts.
			this._curveViewModel.RefreshChart();
			this.RaiseCurvesChanged();
		}

		/// <summary>
		/// Gets or sets the header of the active tab
		/// </summary>
		public virtual string ActiveTabHeader
		{
			get
			{
				return this._activeTabHeader;
			}

			set
			{
				this._activeTabHeader = value;
				this.OnPropertyChanged("ActiveTabHeader");
			}
		}

		#region IPelritecNavigateFromValidation

		/// <summary>
		/// Called by <see cref="IPelriTecNavigationService"/> to perform navigating from validation issue.
		/// </summary>
		/// <param name="issue">navigation target</param>
		/// <returns>if navigate success <c>true</c> esle <c>false</c></returns>
		public bool NavigateTo(ValidationIssue issue)
		{
			// Deferred to idle priority so the tab switch happens after the current navigation
			// work; true is returned whether or not the property maps to a tab.
			this.BeginInvoke(
				() => SetActiveTabFromProperty(issue.Property),
				System.Windows.Threading.DispatcherPriority.ApplicationIdle);

			return true;
		}

		#endregion

		#region Property Error

		protected override string GetPropertyError(string propertyName)
		{
			// Cases keyed by view property names add view-level checks; when a case finds no
			// error, or the name has no case, the base class result is returned.
			switch (propertyName)
			{
				case "Diameter":
					// If no casing is found at the pump's depth the inner diameter is NaN, the
					// comparison is false, and no diameter error is reported.
					if (this.DataSource.Diameter > this.GetInnerMostCasingIDAtCurrentLocation())
					{
						return CoreStrings.ESPDiameterTooLargeMsg;
					}

					break;
				case "MinFlowRate":
					double minFlowrate = this.DataSource.MinFlowRate;                        // SI unit
					double maxFlowrate = this.DataSource.MaxFlowRate;                        // SI unit
					// Both rates are compared in stored SI units. Example: min 500 and max 300
					// gives the error, while equal rates pass.
					if (minFlowrate > maxFlowrate)
					{
						return CoreStrings.MinFlowrateGreaterThanMaxErrMsg;
					}

					break;
				case "OperatingFrequencyDisplay":
					string message;
					// The display value is checked under the model property name, so the
					// validation service applies the rules of the stored property to what the view
					// shows.
					if (!this.VerifyPropertyUsingValidationService("OperatingFrequency", this.OperatingFrequencyDisplay, out message))
					{
						return message;
					}

					break;
				case "OperatingSpeedDisplay":
					if (!this.VerifyPropertyUsingValidationService("OperatingSpeed", this.OperatingSpeedDisplay, out message))
					{
						return message;
					}

					break;
				case "EspSlippageFactor":
					if (!this.VerifyPropertyUsingValidationService("SlippageFactor", this.EspSlippageFactor, out message))
					{
						return message;
					}

					break;
				case "MotorName":
					// Motor and cable must be chosen from their catalogs; null names report "must
					// be specified".
					if (this.MotorName == null)
					{
						return CoreStrings.MustBeSpecified;
					}

					break;
				case "CableName":
					if (this.CableName == null)
					{
						return CoreStrings.MustBeSpecified;
					}

					break;
			}

			return base.GetPropertyError(propertyName);
		}

		/// <summary>
		/// Only ItemName is renamed, to the model's Name; other names and their owner come from the
		/// base mapping.
		/// </summary>
		protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
		{
			if (this.DataSource == null)
			{
				propertyOwner = null;
				return null;
			}

			propertyOwner = this.DataSource;
			if (!propertyName.Equals("ItemName"))
			{
				return base.GetValidationPropertyNameFromViewModelPropertyName(propertyName, out propertyOwner);
			}

			return "Name";
		}

		/// <summary>
		/// Runs the validation service for one property against a candidate value; on failure the
		/// formatted message is returned through the out parameter, and on success the message
		/// stays empty.
		/// </summary>
		private bool VerifyPropertyUsingValidationService(string propertyName, double value, out string message)
		{
			message = string.Empty;
			var validationIssue = validationService.ValidateProperty(
				this.DataSource,
				propertyName,
				null,
				null,
				true,
				value,
				false);
			if (validationIssue != null)
			{
				// The issue is formatted before its Message is read, so the message is taken only
				// after formatting.
				ValidationIssueMessageHelper.FormatValidationMessage(validationIssue);
				message = validationIssue.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the inner diameter of the casing section found at the pump's top measured depth,
		/// or NaN when none is found there.
		/// </summary>
		private double GetInnerMostCasingIDAtCurrentLocation()
		{
			// A direct cast is used here because the constructor already required a downhole
			// location.
			DownholeLocation equipmentLocation = (DownholeLocation)this.DataSource.Location;
			TubingSection ts = this.DataSource.WellString.GetCasingAtDepth(equipmentLocation.TopMeasuredDepth);
			if (ts != null)
			{
				return ts.InnerDiameter;
			}

			return double.NaN;
		}
		#endregion

		/// <summary>
		/// Updates the curves.
		/// </summary>
		private void UpdateCurves()
		{
			// Called from the constructor only after the curve view model is assigned; the null
			// guard covers calls made before that.
			if (this._curveViewModel == null)
			{
				return;
			}

			this._curveViewModel.UpdateCurves();
			this.RaiseCurvesChanged();
		}

		/// <summary>
		/// Updates the ESP catalog pump.
		/// </summary>
		private void UpdateEspCatalogPump()
		{
			// Cleared first, so a blank field or a failed lookup leaves no stale match behind.
			this._espCatalogPump = null;
			if (this.DataSource == null || string.IsNullOrWhiteSpace(this.DataSource.Manufacturer) || string.IsNullOrWhiteSpace(this.DataSource.Model))
			{
				return;
			}

			// Two steps: find the entry whose manufacturer and name equal the ESP's, then fetch
			// the record again by its PumpID through the other Get overload; null at either step
			// leaves the field null.
			var espPumpMatch = this._catalogDataService.Get<IImplESPPump>(false, true)
				.FirstOrDefault(i => i.ManufacturerName == this.DataSource.Manufacturer && i.Name == this.DataSource.Model);
			if (espPumpMatch != null)
			{
				this._espCatalogPump = this._catalogDataService.Get<IImplESPPump>(i => i.PumpID == espPumpMatch.PumpID, true, true).FirstOrDefault();
			}
		}

		/// <summary>
		/// Updates the stages.
		/// </summary>
		private void UpdateStages()
		{
			// With no manufacturer or model the stage list is left as it was, which is null before
			// the first successful update.
			if (this.DataSource == null || string.IsNullOrWhiteSpace(this.DataSource.Manufacturer) || string.IsNullOrWhiteSpace(this.DataSource.Model))
			{
				return;
			}

			if (this._espCatalogPump != null && this._espCatalogPump.GetStages().Any())
			{
				// Add all available stages as well as a stage value already assigned to equipment
				this.Stages = this._espCatalogPump.GetStages().Where(i => i.Stage.HasValue).Select(i => i.Stage.Value).Union(new[] { this.DataSource.NumberStages }).OrderBy(i => i).ToList();
			}
			else
			{
				// User specified or no catalog reference
				this.Stages = new[] { this.DataSource.NumberStages }.ToList();
			}
		}

		/// <summary>
		/// Create Catalog Data DomainObject where there is no one.
		/// </summary>
		/// <param name="esp">The esp.</param>
		private void CreateSelectedCatalogViewModel(ESP esp)
		{
			// Creates catalog data only when missing, so the selector and curve view models always
			// find an object to read.
			if (esp.CatalogData == null)
			{
				this.CreateCatalogDataDomainObject();
			}

			// The selector's design frequency starts as the stored speed converted to a frequency
			// through the model.
			this.SelectedCatalogViewModel = this.RegisterContent(new ESPCatalogDataSelectorViewModel(new ESPDescription(esp))
			{
				DesignFrequency = this._model.ConvertToFrequency(esp.OperatingSpeed)
			});
		}

		private void CreateCatalogDataDomainObject()
		{
			// The ESP is locked before its reference is changed, and the new object exists only
			// once the transaction commits.
			using (INuTransaction nuTransaction = NuDataManager.NewTransaction())
			{
				nuTransaction.Lock(this.DataSource);
				this.DataSource.CatalogData = ESPCatalogDataAccessor.GetFacadeAccessor(this._domainObjectHost).Create(this.DataSource.ParentModel.DataSource);

				nuTransaction.Commit();
			}
		}

		/// <summary>
		/// Launch the ESP Catalog and transfer the ESP pump parameters from catalog
		/// </summary>
		/// <param name="parameter"> parameter List</param>
		private void LaunchESPCatalog(object parameter)
		{
			// The busy cursor is set before the dialog opens and is reset on both the cancel path
			// and the accept path.
			Utilities.SetCursor(true);
			ESPCatalogDataSelectorViewModel purviewModelIn = new ESPCatalogDataSelectorViewModel(new ESPDescription(this.DataSource));

			// A cancelled dialog changes nothing in the model.
			if (!this._viewService.ShowDialog<ESPCatalogSelectorView>(purviewModelIn, DialogMode.Modal))
			{
				Utilities.SetCursor(false);
				return;
			}

			Utilities.SetCursor(false);
			ESPCatalogPump catalogPump = purviewModelIn.SelectedESPCatalogPump;
			// The ESP and its catalog data are locked together so that all copied fields commit as
			// one change.
			using (INuTransaction tn = NuDataManager.NewTransaction())
			{
				tn.Lock(this.DataSource);
				tn.Lock(this.DataSource.CatalogData);
				this.DataSource.Manufacturer = catalogPump.CatalogPump.ManufacturerName;
				this.DataSource.Model = catalogPump.CatalogPump.Name;
				this.DataSource.Series = catalogPump.CatalogPump.Series;
				// Missing numeric catalog values are stored as NaN rather than zero, so they read
				// as unknown.
				this.DataSource.Diameter = catalogPump.CatalogPump.Diameter.GetValueOrDefault(double.NaN);
				this.DataSource.MaxFlowRate = catalogPump.CatalogPump.MaxFlowrate.GetValueOrDefault(double.NaN);
				this.DataSource.MinFlowRate = catalogPump.CatalogPump.MinFlowrate.GetValueOrDefault(double.NaN);
				this.DataSource.BaseFrequency = catalogPump.CatalogPump.Frequency.GetValueOrDefault(double.NaN);
				// The operating frequency comes from the design frequency chosen in the dialog,
				// not from the catalog base frequency.
				this.DataSource.OperatingFrequency = purviewModelIn.DesignFrequency;
				this.DataSource.CatalogData.BaseStages = catalogPump.CatalogPump.BaseStage.GetValueOrDefault(0);
				var esd = catalogPump.CatalogPump.GetStages().FirstOrDefault();
				// The first stage listed in the catalog is used; if there is none, the base stage
				// is used, and 0 if that is missing too.
				this.DataSource.NumberStages = esd != null
					? esd.Stage.GetValueOrDefault(0)
					: catalogPump.CatalogPump.BaseStage.GetValueOrDefault(0);

				// The curve list is copied before the loop because deleting points while
				// enumerating the live collection would change it during enumeration.
				var curveDatas = this.DataSource.CatalogData.PerformanceCurve.ToList();
				foreach (var curveData in curveDatas)
				{
					tn.Lock(curveData);
					CurveDataAccessor.GetFacadeAccessor(this._domainObjectHost).Delete(curveData);
				}

				// One new curve point is created per catalog point and linked back to this ESP's
				// catalog data; missing values become NaN.
				foreach (var curvePoint in catalogPump.CatalogPump.GetCurvePoints())
				{
					CurveData curvedata1 = CurveDataAccessor.GetFacadeAccessor(this._domainObjectHost).Create(this.DataSource.DataSource);
					tn.Lock(curvedata1);
					curvedata1.ESPCatalogData = this.DataSource.CatalogData;
					curvedata1.Flowrate = curvePoint.Flowrate ?? double.NaN;
					curvedata1.Head = curvePoint.Head ?? double.NaN;
					curvedata1.Power = curvePoint.Power ?? double.NaN;
					curvedata1.Efficiency = curvePoint.Efficiency ?? double.NaN;
				}

				tn.Commit();
			}

			// Run after commit so the lookup and stage list read the committed manufacturer, model
			// and stage count.
			UpdateEspCatalogPump();
			UpdateStages();
			this.OnPropertyChanged("IsESPMotorSelectable");
		}

		/// <summary>
		/// Launch the ESP Motor Catalog
		/// MotorName, NP_Amps, NP_Volts, NP_Efficiency, NP_PowerFactor, NP_Power, Manufacturer
		/// </summary>
		/// <param name="parameter"> parameter List</param>
		private void LaunchESPMotorCatalog(object parameter)
		{
			if (!this.IsESPMotorSelectable)
			{
				return;
			}

			Utilities.SetCursor(true);
			// A temporary pump selector is built only to read the casing inner diameter it
			// computes, which limits the motor choices.
			double esp_CATALOG_CASING_ID = new ESPCatalogDataSelectorViewModel(new ESPDescription(this.DataSource)).CasingID;
			EspMotorSelectorViewModel purviewModelIn = new EspMotorSelectorViewModel(this.DataSource, esp_CATALOG_CASING_ID);

			if (!this._viewService.ShowDialog<EspMotorSelectorView>(purviewModelIn, DialogMode.Modal))
			{
				Utilities.SetCursor(false);
				return;
			}

			Utilities.SetCursor(false);
			var espMotor = purviewModelIn.SelectedESPMotor;
			using (INuTransaction tn = NuDataManager.NewTransaction())
			{
				// Only the motor data object is locked here; its coefficient objects are locked in
				// the loop below before they are updated.
				tn.Lock(this.DataSource.ESPMotorCatalogData);
				this.DataSource.ESPMotorCatalogData.Manufacturer = espMotor.ManufacturerName;
				// The stored motor name joins manufacturer and model with one space, so it is not
				// a single catalog field.
				this.DataSource.ESPMotorCatalogData.MotorName = string.Concat(espMotor.ManufacturerName, " ", espMotor.Model);
				this.DataSource.ESPMotorCatalogData.NPPower = espMotor.NPPower ?? double.NaN;
				this.DataSource.ESPMotorCatalogData.NPVoltage = espMotor.NPVoltage ?? double.NaN;
				this.DataSource.ESPMotorCatalogData.NPAmperage = espMotor.NPAmperage ?? double.NaN;
				this.DataSource.ESPMotorCatalogData.FloorEfficiency = espMotor.Efficiency ?? double.NaN;
				this.DataSource.ESPMotorCatalogData.FloorPowerFactor = espMotor.PowerFactor ?? double.NaN;
				foreach (var esp_MOTOR_COEFFICIENT in this.DataSource.ESPMotorCatalogData.MotorCoefficients)
				{
					tn.Lock(esp_MOTOR_COEFFICIENT);
				}

				if (this.DataSource.ESPMotorCatalogData != null)
				{
					var coefficientsHandler = new CoefficientsHandler(
						this.DataSource.ESPMotorCatalogData,
						espMotor.GetMotorCoefficients());
					// The handler applies the selected motor's coefficients to the stored motor
					// data inside the same transaction.
					coefficientsHandler.UpdateCoefficients();
				}

				//// Save to the database
				tn.Commit();
			}

			// Motor fields are not routed through DataSource_Changed here, so every dependent view
			// property is re-notified after commit.
			this.OnPropertyChanged("MotorName");
			this.OnPropertyChanged("NPPower");
			this.OnPropertyChanged("NPVoltage");
			this.OnPropertyChanged("NPAmperage");
			this.OnPropertyChanged("IsCableSelectable");
			this.OnPropertyChanged("CableMaxAmpTooLow");
		}

		/// <summary>
		/// Launch the ESP Catalog and transfer the Cable parameters from catalog
		/// </summary>
		/// <param name="parameter"> parameter List</param>
		private void LaunchCableCatalog(object parameter)
		{
			if (!this.IsCableSelectable)
			{
				return;
			}

			Utilities.SetCursor(true);
			// The cable selector is given the motor data so it can filter cables for that motor.
			CableSelectorViewModel purviewModelIn = new CableSelectorViewModel(this.DataSource.ESPMotorCatalogData);

			if (!this._viewService.ShowDialog<CableSelectorView>(purviewModelIn, DialogMode.Modal))
			{
				Utilities.SetCursor(false);
				return;
			}

			Utilities.SetCursor(false);
			var cable = purviewModelIn.SelectedCable;
			using (INuTransaction tn = NuDataManager.NewTransaction())
			{
				tn.Lock(this.DataSource.CableCatalogData);
				this.DataSource.CableCatalogData.Name = cable.Name;
				this.DataSource.CableCatalogData.MaxAmps = cable.MaxAmp ?? double.NaN;
				this.DataSource.CableCatalogData.VDrop = cable.VoltageDrop ?? double.NaN;

				// Save to the database
				tn.Commit();
			}

			// Cable name and the amperage warning are re-notified after commit; the warning
			// compares the new cable rating with the motor's nameplate current.
			this.OnPropertyChanged("CableName");
			this.OnPropertyChanged("CableMaxAmpTooLow");
		}

		/// <summary>
		/// Raises changed notifications for curves.
		/// </summary>
		private void RaiseCurvesChanged()
		{
			// Both chart properties read the current curve view model, so re-notifying them also
			// rebinds after it is replaced.
			this.OnPropertyChanged("PerformanceCurveViewModel");
			this.OnPropertyChanged("VariableSpeedCurveViewModel");
		}

		/// <summary>
		/// Listen to all relevant domain object events from model
		/// </summary>
		private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Each changed property is handled on its own; one event may name several properties
			// and trigger several refreshes.
			foreach (string propertyName in e.PropertyNames)
			{
				// A frequency change rebuilds stages and curves first, then also re-notifies both
				// display values in the next check.
				if (propertyName == "OperatingFrequency")
				{
					this.UpdateStages();
					this.UpdateCurves();
				}

				if (propertyName == "OperatingSpeed" || propertyName == "OperatingFrequency")
				{
					this.OnPropertyChanged("OperatingFrequencyDisplay");
					this.OnPropertyChanged("OperatingSpeedDisplay");
				}
				else if (propertyName == "Name")
				{
					this.OnPropertyChanged("ItemName");
				}
				else if (propertyName == "Model")
				{
					// A new model means a different catalog pump, so the lookup must run before
					// stages and curves are rebuilt.
					this.UpdateEspCatalogPump();
					this.UpdateStages();
					this.UpdateCurves();
				}
				else if (propertyName == "NumberStages")
				{
					this.UpdateStages();
					// Stage count changes the pump head, so the stage list is rebuilt and the
					// chart redrawn.
					this.PrepareChart();
				}
				else if (propertyName == "HasGasSeparator")
				{
					this.OnPropertyChanged("IsRecombineGasAtWellheadVisible");
				}
				else if (propertyName == "HeadFactor" || propertyName == "FlowrateFactor" || propertyName == "OperatingFrequency")
				{
					this.PrepareChart();
				}
				else if (propertyName == "CableLengthBelowPump")
				{
					this.OnPropertyChanged("CableLength");
				}
				else if (propertyName == "PermanentMagnetMotor" || propertyName == "OverrideSlippageFactor" || propertyName == "NumberOfPoles" || propertyName == "SlippageFactor")
				{
					// Motor type, pole count and slippage settings all change the visibility
					// flags, the effective slippage and the derived speed, so all are re-notified
					// together.
					this.OnPropertyChanged("IsNumberOfPolesVisible");
					this.OnPropertyChanged("IsOverrideSlippageFactorVisible");
					this.OnPropertyChanged("IsSlippageFactorVisible");
					this.OnPropertyChanged("IsSlippageFactorReadOnly");
					this.OnPropertyChanged("EspSlippageFactor");
					this.OnPropertyChanged("DefaultSlippageFactor");

					this.OnPropertyChanged("OperatingSpeedDisplay");
					this.UpdateStages();
					this.UpdateCurves();
					// Turning override on while no factor is stored seeds the factor with the
					// model default, so the editable field starts from a number instead of NaN.
					if (propertyName == "OverrideSlippageFactor" && this.DataSource.OverrideSlippageFactor && DataHelper.IsNaN(this.DataSource.SlippageFactor))
					{
						TransactionHelper.InsideTransaction(this.DataSource, tn => this.DataSource.SlippageFactor = this.DefaultSlippageFactor);
					}
				}

				// Independent of the chain above: PermanentMagnetMotor also reaches this block,
				// because it locks the power correction method.
				if (propertyName == "PermanentMagnetMotor" || propertyName == "IsPowerCorrectionCalculated")
				{
					this.OnPropertyChanged("PowerCorrectionMethod");
					this.OnPropertyChanged("IsPowerCorrectionMethodReadOnly");
					this.OnPropertyChanged("SpecifyPowerCorrection");
					this.OnPropertyChanged("CalculatePowerCorrection");
				}
			}
		}

		/// <summary>
		/// Inits new added curve data.
		/// </summary>
		/// <param name="item">The item.</param>
		private void InitializeNewCurveData(PumpCurveData item)
		{
			// Any edit to a grid row's curve data refreshes the charts.
			item.PropertyChanged += this.Item_PropertyChanged;
		}

		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.UpdateCurves();
		}

		/// <summary>
		/// Registers the listener for casings change.
		/// </summary>
		private void RegisterListenerForCasings()
		{
			// Casing sections are subscribed only when the borehole has flow paths; strings whose
			// IsValidTubing is false are treated as casing.
			if (this.DataSource != null && this.DataSource.WellString != null && this.DataSource.WellString.Borehole != null && this.DataSource.WellString.Borehole.FlowPaths.Any())
			{
				var csgStrings = this.DataSource.WellString.Borehole.WellStrings.Where(x => !x.IsValidTubing);
				foreach (var csgString in csgStrings)
				{
					foreach (var cstring in csgString.Sections)
					{
						this.RegisterSubscription(new DomainObjectChangedSubscription(cstring, this.SurroundingCasingSection_Changed, false));
					}
				}
			}
		}

		/// <summary>
		/// Updates when surrounding casing changes
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DomainObjectChangeEventArgs"/> instance containing the event data.</param>
		private void SurroundingCasingSection_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Re-notifying "Diameter" makes the view ask again for its error, so the casing size
			// check runs against the changed casing.
			this.OnPropertyChanged("Diameter");
		}

		/// <summary>
		/// Measures the depth_ changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DomainObjectChangeEventArgs"/> instance containing the event data.</param>
		private void MeasureDepth_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			this.OnPropertyChanged("CableLength");
		}

		private void WellType_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Other wellhead changes are ignored; only well type affects what this view shows.
			if (e.PropertyNames.Contains("WellType"))
			{
				this.OnPropertyChanged("IsRecombineGasAtWellheadVisible");
			}
		}

		/// <summary>
		/// Listens to all relevant domain object events from model
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DomainObjectChangeEventArgs"/> instance containing the event data.</param>
		private void PumpSpeedFactor_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Only a change to the option's Value matters; the speed, frequency and slippage
			// displays all depend on it.
			if (e.PropertyNames.Contains("Value"))
			{
				this.OnPropertyChanged("OperatingFrequencyDisplay");
				this.OnPropertyChanged("OperatingSpeedDisplay");
				this.OnPropertyChanged("EspSlippageFactor");
				this.OnPropertyChanged("DefaultSlippageFactor");

				if (this._curveViewModel != null)
				{
					ESPCatalogDataCurveViewModel vm = this._curveViewModel;
					// The old curve view model is unregistered and replaced with a new one built
					// from the ESP, so the charts are rebuilt with the new speed factor.
					this.UnregisterContent(vm);
				}

				this._curveViewModel = this.RegisterContent(new ESPCatalogDataCurveViewModel(new ESPDescription(this.DataSource)));
				this.UpdateCurves();
				this.PrepareChart();
			}
		}

		/// <summary>
		/// Sets the active tab by tab title.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		private void SetActiveTabFromProperty(string propertyName)
		{
			// Properties without a tab mapping are ignored, so navigation still reports success
			// but the active tab stays the same.
			if (!this._propertyToTab.ContainsKey(propertyName))
			{
				return;
			}

			var tabNumber = this._propertyToTab[propertyName];
			if (this._tabsHeaderMap.ContainsKey(tabNumber))
			{
				// Setting the header is deferred again to idle priority, after NavigateTo's own
				// deferral, so the view has finished its current work before the tab switches.
				this.BeginInvoke(
					() => this.ActiveTabHeader = this._tabsHeaderMap[tabNumber],
					System.Windows.Threading.DispatcherPriority.ApplicationIdle);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the navigation target has been disposed. (required by <see cref="T:IPelritecNavigateFromValidation"/>)
		/// </summary>
		bool IPelriTecNavigateFromValidation.IsDisposed
		{
			// Forwards the base view model's disposed state, so the navigation service can skip
			// targets that are already disposed.
			get { return this.IsDisposed; }
		}
	}
}
