/*
 * Wraps a black-oil fluid record so that every property read or write goes through an
 * implementation object, and each setter first calls WriteAccess. Initialize fills in defaults and
 * creates the calibration, thermal and emulsion child objects only for a fresh, non-cloned object;
 * it can also subscribe to their change events. The API and DeadOilDensity setters keep the two
 * values consistent through SyncAPIAndDeadOilDensity, and UseDeadOilDensity decides which one is
 * the source. CalculateMassFractions works out gas and liquid mass fractions from one gas-ratio
 * setting and one water-ratio setting, and the two HasActive methods apply thresholds to its
 * result. String-keyed getter and setter tables expose the same properties for generic access.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using Velroren.Production.Engineering.Model.Infrastructure;

	[Serializable] 
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[System.ComponentModel.Description("")]
	public partial class BlackOilFluid : Fluid, IFluidRatios, IFluidViscosityProperties, IBlackOilFluid
	{
		/// <summary>
		/// Holds viscosity data for this facade; OnUncache sets it back to null.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<ViscosityPoint> m_ViscosityData;

		#region Constructor section

		/// <summary>
		/// Calls the base Initialize first, so the base state exists before defaults are written.
		/// The block of defaults then runs only when isCreate is true and isClone is false, so a
		/// clone keeps the values it already holds.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);

			if (isCreate && !isClone)
			{
				// set business default values
				Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost fac = Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost>();
				// null watercut
				//
				WaterCut = 0;
				// This must be false before API is assigned on the next line. The API setter then
				// runs SyncAPIAndDeadOilDensity(false), which matches UseDeadOilDensity == false,
				// and so DeadOilDensity is also derived from API 30.
				UseDeadOilDensity = false;
				// Through the setter chain this also writes DeadOilDensity. For API 30 the
				// specific gravity is 141.5 / 161.5 ≈ 0.8762, which is then scaled in
				// CalculateDeadOilDensityFromAPI.
				API = 30;
				GasSpecificGravity = .64;
				WaterSpecificGravity = 1.02;
				// Default BS&W cut-off value is 0.6
				UserWatercutCutOff = 0.6;
				// GOR is the default gas ratio. UseWaterRatio is not assigned here, so it keeps
				// whatever value the implementation starts with.
				UseGasRatio = GasOilRatioType.GOR;
				// Creates a new calibration object through the host service fetched above, using
				// this object's DataSource. The next line sets a property on that new child, so
				// the child must be created first.
				CalibrationData = SinglePointCalibrationAccessor.GetFacadeAccessor(fac).Create(DataSource);
				CalibrationData.SolutionGas = SolutionGasCorrelation.Lasater;
				CO2Fraction = 0;
				COFraction = 0;
				H2Fraction = 0;
				H2SFraction = 0;
				N2Fraction = 0;
				// Creates the thermal child the same way as the calibration child. The assignments
				// that follow fill its heat-capacity, conductivity and latent-heat defaults.
				ThermalData = BlackOilThermalDataAccessor.GetFacadeAccessor(fac).Create(DataSource);
				ThermalData.WaterHeatCapacity = 4186.8;
				ThermalData.WaterConductivity = 0.6055;
				ThermalData.OilHeatCapacity = 1884.06;
				ThermalData.OilConductivity = 0.1384;
				ThermalData.GasHeatCapacity = 2302.74;
				ThermalData.GasConductivity = 0.0346;
				ThermalData.LatentHeatOfVaporization = 325638.99;
				// These lines set the default viscosity correlations and their parameters; the
				// values match the DefaultValue attributes on the matching properties below.
				LiveOilViscosityCorr = LiveOilViscosityCorrelation.ChewandConnaly;
				DeadOilViscosityCorr = DeadOilViscosityCorrelation.BeggsAndRobinson;
				DeadOilTemperature1 = 366.4833333333;
				DeadOilTemperature2 = 288.70556;
				UndersaturatedOilViscosityCorr = UndersaturatedOilViscosityCorrelation.VasquezAndBeggs;
				UndersaturatedOilViscosityParA = .0239;
				UndersaturatedOilViscosityParB = .01638;
				VandUserk1 = 2.5;
				VandUserk2 = 0.609;
				Richardsonkoiw = 3.8;
				Richardsonkwio = 6.6;
				LiquidViscosityCalc = EmulsionViscosityMethod.ContinuousPhase;
				// Creates the emulsion collection last. After this, all three child objects that
				// the subscription block may use exist for a newly created fluid.
				EmulsionData = EmulsionCollectionAccessor.GetFacadeAccessor(fac).Create(DataSource);
			}
			// This runs on every Initialize, including clones and loads, not only on create, so
			// the three child getters must return objects at this point. Handlers attach only to
			// the objects present now; a child assigned later through a setter is not subscribed
			// here.
			if (Model.PwiAsNeededFeature)
			{
				// Each of the three handlers only calls AnnounceChangesToModel, so an edit inside
				// a child is reported as a change of this fluid.
				CalibrationData.Changed += BlackOilFluid_CalibrationData_Changed;
				ThermalData.Changed += BlackOilFluid_ThermalData_Changed;
				EmulsionData.Changed += BlackOilFluid_EmulsionData_Changed;
			}
		}

		#endregion

		#region Properties section

		/// <summary>
		/// Runs after the new API is stored and passes false to mark API as the side that was
		/// edited.
		/// </summary>
		private void OnAPIChanged(object oldValue)
		{
			SyncAPIAndDeadOilDensity(false);
		}

		/// <summary>
		/// Hands this fluid to the static Fluid.LiquidViscosityCalcChanged after the new method is
		/// stored.
		/// </summary>
		private void OnLiquidViscosityCalcChanged(object oldValue)
		{
			Fluid.LiquidViscosityCalcChanged(this);
		}

		/// <summary>
		/// Runs after the new DeadOilDensity is stored and passes true to mark density as the side
		/// that was edited.
		/// </summary>
		private void OnDeadOilDensityChanged(object oldValue)
		{
			SyncAPIAndDeadOilDensity(true);
		}

		/// <summary>
		/// Updates the dependent value only when the edited side is the active source chosen by
		/// UseDeadOilDensity. The write to the other side calls its own setter, which calls back
		/// here with the opposite flag; that call fails the check, so the chain stops after one
		/// step. Example: with UseDeadOilDensity true, setting API calls Sync(false), which does
		/// nothing, and DeadOilDensity is left as it was.
		/// </summary>
		public void SyncAPIAndDeadOilDensity(bool isDeadOilDensityUpdated)
		{
			// If the edited side is not the active source, neither value is recalculated, and the
			// two can drift apart until the active side is written again.
			if (isDeadOilDensityUpdated == Implementation.UseDeadOilDensity)
			{
				if (isDeadOilDensityUpdated)
				{
					// Density is the source here, so API is recomputed from the stored density.
					API = CalculateAPIFromDeadOilDensity();
				}
				else
				{
					// API is the source here, so density is recomputed from the stored API.
					DeadOilDensity = CalculateDeadOilDensityFromAPI();
				}
			}
		}

		/// <summary>
		/// Converts API to specific gravity with 141.5 / (131.5 + API), then multiplies by
		/// DataHelper.WaterDensityConstant and by 16.0184634. For API 30 the specific gravity is
		/// about 0.8762. The divisor becomes zero at API = −131.5, and this setter path does not
		/// apply the Validator range itself.
		/// </summary>
		public double CalculateDeadOilDensityFromAPI()
		{
			return 141.5 / (131.5 + API) * DataHelper.WaterDensityConstant * 16.0184634;
		}

		/// <summary>
		/// Exact algebraic inverse of CalculateDeadOilDensityFromAPI. The density is divided by the
		/// same two factors to get specific gravity, and 141.5 / sg − 131.5 gives API, so a round
		/// trip returns the input up to floating-point rounding. A density of 0 yields positive
		/// infinity.
		/// </summary>
		public double CalculateAPIFromDeadOilDensity()
		{
			return 141.5 / (DeadOilDensity / DataHelper.WaterDensityConstant / 16.0184634) - 131.5;
		}

		/// <summary>
		/// Recomputes the dependent side from the active side and compares it with the stored value
		/// through DataHelper.AlmostEqual. When UseDeadOilDensity is true, API is the value
		/// checked; otherwise DeadOilDensity is.
		/// </summary>
		public bool APIAndDeadOilDensityAreInSync()
		{
			return this.Implementation.UseDeadOilDensity ?
				DataHelper.AlmostEqual(this.API, this.CalculateAPIFromDeadOilDensity()) :
				DataHelper.AlmostEqual(this.DeadOilDensity, this.CalculateDeadOilDensityFromAPI());
		}

		/// <summary>
		/// Returns an empty string instead of null when Name is null.
		/// </summary>
		public string MultiPointContextName { get { return Name ?? ""; } }

		#endregion

		#region Overrides

		public override FluidMode FluidModelType
		{
			// Always reports black oil. IsValidationContextItem compares Model.FluidType against
			// this same value.
			get
			{
				return FluidMode.fluidBlackOil;
			}
		}

		/// <summary>
		/// Always allows override for this fluid type.
		/// </summary>
		public override bool AllowOverride()
		{
			return true;
		}

		#endregion

		#region BlackOilFluid business methods

		/// <summary>
		/// True only when the mass fractions could be computed and the liquid share is above 2%.
		/// For example, lmf of exactly 0.02 gives false, and a failed calculation also gives false.
		/// </summary>
		public bool HasActiveLiquidPhase(BlackOilFluid overrideProperties)
		{
			double gmf, lmf;
			if (CalculateMassFractions(overrideProperties, out gmf, out lmf))
			{
				return lmf > 0.02;
			}

			return false;
		}

		/// <summary>
		/// True only when the mass fractions could be computed and the gas share is above 0.5%, so
		/// a gmf of 0.005 counts as no gas.
		/// </summary>
		public bool HasActiveGasPhase(BlackOilFluid overrideProperties)
		{
			double gmf, lmf;
			if (CalculateMassFractions(overrideProperties, out gmf, out lmf))
			{
				return gmf > 0.005;
			}

			return false;
		}

		/// <summary>
		/// Calculates the mass fractions of the total flow when the liquid and gas ratios are present.
		/// </summary>
		/// <param name="overrideProperties">The override properties.</param>
		/// <param name="gmf">The gas mass fraction.</param>
		/// <param name="lmf">The liquid mass fraction.</param>
		/// <returns>True if the phases were calculated, false if not.</returns>
		public bool CalculateMassFractions(BlackOilFluid overrideProperties, out double gmf, out double lmf)
		{
			// All rates start as NaN. Later branches use Double.IsNaN to tell which of the oil
			// rate and the liquid rate the gas-ratio case supplied. The out values stay NaN on
			// every early return false.
			double gasFlowRate = double.NaN;
			double oilFlowRate = double.NaN;
			double waterFlowRate = double.NaN;
			double liquidFlowRate = double.NaN;
			gmf = double.NaN;
			lmf = double.NaN;

			BlackOilFluid baseProperties = this;

			// Falls back to this object unless an override object exists and reports HasOverride.
			// Note the split: gravities and oil density are always read from baseProperties, while
			// the gas and water ratios and their selectors are read from properties.
			BlackOilFluid properties = (overrideProperties != null && overrideProperties.HasOverride) ? overrideProperties : baseProperties;

			if (baseProperties != null && properties != null)
			{
				// Gas specific gravity is required
				if (!DataHelper.HasValue(baseProperties.GasSpecificGravity)) return false;
				double gassg = baseProperties.GasSpecificGravity;

				// Water specific gravity is require
				if (!DataHelper.HasValue(baseProperties.WaterSpecificGravity)) return false;
				double watersg = baseProperties.WaterSpecificGravity;

				// The density of oil is required
				double api;
				if (baseProperties.UseDeadOilDensity)
				{
					if (!DataHelper.HasValue(baseProperties.DeadOilDensity)) return false;
					// Derives API from density with 141500 / DeadOilDensity − 131.5. For the
					// default density 876.17, this gives 141500 / 876.17 ≈ 161.498, minus 131.5 ≈
					// 30.0.
					api = 141500 / baseProperties.DeadOilDensity - 131.5;
				}
				else
				{
					if (!DataHelper.HasValue(baseProperties.API)) return false;
					api = baseProperties.API;
				}
				// Turns API into oil specific gravity; API 30 gives ≈ 0.8762.
				double oilsg = 141.5 / (131.5 + api);

				// Mass densities are specific gravity times 999.87227 for the liquids and times
				// 1.225 for gas. With the defaults this gives oil ≈ 876.05, water (sg 1.02) ≈
				// 1019.87 and gas (sg 0.64) = 0.784.
				double oilDensityInSiUnits = oilsg * 999.87227;
				double waterDensityInSiUnits = watersg * 999.87227;
				double gasDensityInSiUnits = gassg * 1.225;

				// Get the gas flow rate from the override or base properties
				GasOilRatioType gasType = properties.UseGasRatio;
				// Each case sets one rate to 1 and takes the other from the chosen ratio. There is
				// no default case, so an unlisted enum value leaves all rates NaN, and the method
				// then returns whatever HasValue reports for NaN fractions.
				switch (gasType)
				{
					// Gas rate equals GOR per unit of oil. A GOR of exactly 0 returns at once as
					// all liquid and skips the water ratio completely.
					case GasOilRatioType.GOR:
						if (!DataHelper.HasValue(properties.GOR)) return false;
						gasFlowRate = properties.GOR;
						oilFlowRate = 1; // default to 1 bbl/d
						if (gasFlowRate==0)
						{ // gas-free
							gmf=0;
							lmf=1;
							return true;
						}
						break;
					// Oil rate equals OGR per unit of gas. There is no zero shortcut here: an OGR
					// of 0 gives an oil rate of 0, and the water ratio is still applied.
					case GasOilRatioType.OGR:
						if (!DataHelper.HasValue(properties.OGR)) return false;
						oilFlowRate = properties.OGR;
						gasFlowRate = 1; // default to 1 MMscf/d
						break;
					// Only the liquid rate is known here. The oil rate stays NaN and is derived
					// later from the water ratio.
					case GasOilRatioType.GLR:
						if (!DataHelper.HasValue(properties.GLR)) return false;
						gasFlowRate = properties.GLR;
						liquidFlowRate = 1; // default to 1 bbl/d
						if (gasFlowRate==0)
						{ // gas-free
							gmf=0;
							lmf=1;
							return true;
						}
						break;
					// A liquid rate of 0 returns as all gas before any water ratio is read, even
					// if water is configured.
					case GasOilRatioType.LGR:
						if (!DataHelper.HasValue(properties.LGR)) return false;
						double lgr = properties.LGR;
						gasFlowRate = 1; // default to 1 MMscf/d
						liquidFlowRate = lgr;
						if (liquidFlowRate==0)
						{ // gas-only
							lmf=0;
							gmf=1;
							return true;
						}
						break;
				}
				
				// Get the water flow rate from the override or base properties
				GasWaterRatioType waterType = properties.UseWaterRatio;
				// Only this switch adds water. Its cases also fill in the oil rate when the gas
				// case gave just a liquid rate (GLR or LGR).
				switch (waterType)
				{
					case GasWaterRatioType.GWR:
						if (!DataHelper.HasValue(properties.GWR)) return false;
						double gwr = properties.GWR;
						// A GWR of 0 returns as gas-free with lmf 1, whatever gas rate the first
						// switch produced.
						if (gwr == 0)
						{
							gmf = 0;
							lmf = 1;
							return true;
						}
						else
						{
							// Water = gas / GWR, and for liquid-based cases oil = liquid − water.
							// Example with GLR 500 and GWR 1000: water = 0.5, and oil = 1 − 0.5 =
							// 0.5. If the water rate exceeds the liquid rate, oil comes out
							// negative.
							waterFlowRate = gasFlowRate / gwr;
							// if we don't have an oil flow rate, but do have liquid flow rate, derive (e.g GLR)
							if (Double.IsNaN(oilFlowRate) && !Double.IsNaN(liquidFlowRate)) oilFlowRate = liquidFlowRate - waterFlowRate;
						}
						break;
					case GasWaterRatioType.WGR:
						if (!DataHelper.HasValue(properties.WGR)) return false;
						double wgr = properties.WGR;
						// Water = gas × WGR. Example with LGR 0.002 and WGR 0.001 on a gas rate of
						// 1: water = 0.001, and oil = 0.002 − 0.001 = 0.001.
						waterFlowRate = gasFlowRate * wgr;
						// if we don't have an oil flow rate, but do have liquid flow rate, drrive (e.g GLR)
						if (Double.IsNaN(oilFlowRate) && !Double.IsNaN(liquidFlowRate)) oilFlowRate = liquidFlowRate - waterFlowRate;
						break;
					case GasWaterRatioType.WaterCut:
						if (!DataHelper.HasValue(properties.WaterCut)) return false;
						double waterCut = properties.WaterCut;
						// When no liquid rate exists (GOR or OGR), the oil rate is known, and
						// water is sized so that water / (oil + water) equals the cut. Example:
						// oil 1 with a cut of 0.25 gives water 1 × 0.25 / 0.75 ≈ 0.333.
						if (Double.IsNaN(liquidFlowRate)) {
							// A cut of exactly 1 would divide by zero below, so it returns as all
							// liquid before the division, even when gas is present.
							if (waterCut==1)
							{ // water-only
								gmf=0;
								lmf=1;
								return true;
							}
							waterFlowRate = oilFlowRate * waterCut / (1-waterCut);
						}
						else if (Double.IsNaN(oilFlowRate) && !Double.IsNaN(liquidFlowRate))
						{
							// For every unit of liquid produced, the fraction of liquid that is water is equivalent to waterCut.
							waterFlowRate = liquidFlowRate * waterCut;
							// The liquid rate is split between water and oil by the cut. For
							// example, a liquid rate of 1 with a cut of 0.3 gives water 0.3 and
							// oil 0.7.
							oilFlowRate = liquidFlowRate * (1 - waterCut);
						}
						break;
				}

				// Each volume rate is multiplied by its density, with no further unit conversion
				// between the gas and liquid rates. Example with GOR 500 and water cut 0: gas 500
				// × 0.784 = 392, oil 1 × 876.05, water 0.
				double massFlowRate = gasFlowRate * gasDensityInSiUnits;
				double oilMassFlowRate = oilFlowRate * oilDensityInSiUnits;
				double waterMassFlowRate = waterFlowRate * waterDensityInSiUnits;

				// Gas share of the total mass, and the liquid share is the remainder. Continuing
				// the example: 392 / 1268.05 ≈ 0.309 for gas and ≈ 0.691 for liquid. Any NaN rate
				// makes both fractions NaN.
				gmf = massFlowRate / (massFlowRate + oilMassFlowRate + waterMassFlowRate);
				lmf = 1 - gmf;
			}

			// Success depends only on DataHelper.HasValue accepting both fractions.
			return DataHelper.HasValue(gmf) && DataHelper.HasValue(lmf);
		}

		#endregion

		#region Validation methods
		public override bool IsValidationContextItem()
		{
			// Only a non-template fluid inside a model whose fluid type is black oil takes part in
			// validation; a null Model gives false.
			return !(IsBuiltinTemplate || IsTemplate) && Model != null && Model.FluidType == FluidMode.fluidBlackOil;
		}

		internal override string GetValidationPath()
		{
			// The validation path is built by the black-oil group scope provider from this
			// instance.
			return Velroren.Production.Engineering.Model.StandardDomain.Validators.BlackOilFluidGroupValidationScopeProvider.CreatePath(this);
		}

		#endregion

		/// <summary>
		/// Passes a null facade accessor to the base, unlike the two-argument overload below.
		/// </summary>
		internal BlackOilFluid(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{
		}

		internal BlackOilFluid(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class BlackOilFluidCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
		{
			private string m_Name;

			public string name
			{
				get
				{
					return m_Name;
				}

				set
				{
					m_Name = value;
				}
			}
		}

		#region System-defined code

		private Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilFluid Implementation
		{
			// Casts the base implementation through object to the black-oil implementation
			// interface. If the stored object has another type, the cast throws
			// InvalidCastException, and every property accessor fails with it.
			get
			{
				return (Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilFluid)(object)base.Implementation;
			}
		}

		#region Class and Type Information

		/// <summary/>
		public static new System.Type InterfaceType
		{
			// Hides the base InterfaceType and reports the black-oil implementation interface for
			// this facade type.
			get
			{
				return typeof(Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilFluid);
			}
		}

		#endregion


		#region Attribute Accessors

		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("API_Oil_Gravity")]
		[System.ComponentModel.Description("API Gravity")]
		[Validator(Required = true, GreaterThan = 0, LessThanOrEqualTo = 200)]
		[Sensitivity("api", "prop")]
		[SensitivityResourceKey("SV_API_Gravity")]
		[System.ComponentModel.DefaultValue(30)]
		public double API
		{
			get
			{
				return Implementation.API;
			}
			// The new value is stored before OnAPIChanged runs, so the sync reads the new API.
			// WriteAccess runs before anything is written.
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				object oldValue = Implementation.API;
				Implementation.API = value;
				OnAPIChanged(oldValue);
			}
		}


		[System.ComponentModel.Description("")]
		public Velroren.Production.Engineering.Model.StandardDomain.BlackOilCalibration CalibrationData
		{
			get
			{
				// Child objects are stored as implementation objects; the getter wraps the stored
				// one as a facade through the host admin.
				return base.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.BlackOilCalibration>(Implementation.CalibrationData);
			}
			set
			{
				// The setter converts the facade back with ToImpl and casts it through object to
				// the implementation interface. The object assigned here does not get the Changed
				// subscription that Initialize adds.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.CalibrationData = (Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilCalibration)(object)base.FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[System.ComponentModel.Description("CO2 Fraction")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[System.ComponentModel.DefaultValue(0)]
		public double CO2Fraction
		{
			get
			{
				return Implementation.CO2Fraction;
			}
			set
			{
				// Plain pass-through setter; nothing recalculates when the fraction changes.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.CO2Fraction = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[System.ComponentModel.Description("CO Fraction")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[System.ComponentModel.DefaultValue(0)]
		public double COFraction
		{
			get
			{
				return Implementation.COFraction;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.COFraction = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Density")]
		[System.ComponentModel.Description("Dead oil density")]
		[Validator(GreaterThan = 0, LessThanOrEqualTo = 10000)]
		[System.ComponentModel.DefaultValue(876.17)]
		public double DeadOilDensity
		{
			get
			{
				return Implementation.DeadOilDensity;
			}
			// Storing the density triggers SyncAPIAndDeadOilDensity(true), which rewrites API only
			// when UseDeadOilDensity is true.
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				object oldValue = Implementation.DeadOilDensity;
				Implementation.DeadOilDensity = value;
				OnDeadOilDensityChanged(oldValue);
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Temperature")]
		[System.ComponentModel.Description("Dead Oil Temperature 1")]
		[Validator(GreaterThan = 0)]
		[System.ComponentModel.DefaultValue(366.48333333333)]
		public double DeadOilTemperature1
		{
			get
			{
				return Implementation.DeadOilTemperature1;
			}
			set
			{
				// A plain stored value with no dependent recalculation.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.DeadOilTemperature1 = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Temperature")]
		[System.ComponentModel.Description("Dead Oil Temperature 2")]
		[Validator(GreaterThan = 0)]
		[System.ComponentModel.DefaultValue(288.70556)]
		public double DeadOilTemperature2
		{
			get
			{
				return Implementation.DeadOilTemperature2;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.DeadOilTemperature2 = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Viscosity")]
		[System.ComponentModel.Description("Dead Oil Viscosity 1")]
		[Validator(GreaterThan = 0)]
		public double DeadOilViscosity1
		{
			get
			{
				// Unlike the temperatures, this has no DefaultValue attribute and is not set in
				// Initialize, so it keeps whatever value the implementation starts with.
				return Implementation.DeadOilViscosity1;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.DeadOilViscosity1 = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Viscosity")]
		[System.ComponentModel.Description("Dead Oil Viscosity 2")]
		[Validator(GreaterThan = 0)]
		public double DeadOilViscosity2
		{
			get
			{
				return Implementation.DeadOilViscosity2;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.DeadOilViscosity2 = value;
			}
		}


		[System.ComponentModel.Description("Dead oil viscosity correlation")]
		public Velroren.Production.Engineering.Model.StandardDomain.DeadOilViscosityCorrelation DeadOilViscosityCorr
		{
			get
			{
				return Implementation.DeadOilViscosityCorr;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.DeadOilViscosityCorr = value;
			}
		}


		[System.ComponentModel.Description("")]
		public Velroren.Production.Engineering.Model.StandardDomain.EmulsionCollection EmulsionData
		{
			get
			{
				// Wraps the stored emulsion implementation as a facade on each read.
				return base.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.EmulsionCollection>(Implementation.EmulsionData);
			}
			set
			{
				// The replacement collection is stored as its implementation; the Changed
				// subscription from Initialize stays on the earlier object.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.EmulsionData = (Velroren.Production.Engineering.Model.StandardDomain.IImplEmulsionCollection)(object)base.FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Gravity")]
		[System.ComponentModel.Description("Gas Specific Gravity")]
		[Validator(Required = true, GreaterThan = 0, LessThanOrEqualTo = 2)]
		[Sensitivity("gassg", "prop")]
		[SensitivityResourceKey("SV_Gas_Specific_Gravity")]
		[System.ComponentModel.DefaultValue(0.64)]
		public double GasSpecificGravity
		{
			get
			{
				return Implementation.GasSpecificGravity;
			}
			set
			{
				// CalculateMassFractions reads this value from the base fluid only, never from an
				// override fluid.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.GasSpecificGravity = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[System.ComponentModel.Description("Gas-Liquid Ratio (GLR)")]
		[Validator(GreaterThanOrEqualTo = 0)]
		[Sensitivity("glr", "REPLACE")]
		[SensitivityResourceKey("SV_Gas-Liquid_Ratio_GLR")]
		public double GLR
		{
			get
			{
				return Implementation.GLR;
			}
			set
			{
				// CalculateMassFractions reads this value only when UseGasRatio selects GLR, and
				// takes it from the override fluid when one is active.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.GLR = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[System.ComponentModel.Description("Gas-Oil Ratio (GOR)")]
		[Validator(GreaterThanOrEqualTo = 0)]
		[Sensitivity("gor", "REPLACE")]
		[SensitivityResourceKey("SV_Gas-Oil_Ratio_GOR")]
		public double GOR
		{
			get
			{
				return Implementation.GOR;
			}
			set
			{
				// Read only when UseGasRatio selects GOR; exactly 0 makes CalculateMassFractions
				// report a gas-free stream.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.GOR = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[System.ComponentModel.Description("Gas Water Ratio (GWR)")]
		[Validator(GreaterThanOrEqualTo = 0)]
		[Sensitivity("gwr", "REPLACE")]
		[SensitivityResourceKey("SV_Gas_Water_Ratio_GWR")]
		public double GWR
		{
			get
			{
				return Implementation.GWR;
			}
			set
			{
				// Read only when UseWaterRatio selects GWR; CalculateMassFractions divides the gas
				// rate by it, after its zero check.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.GWR = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[System.ComponentModel.Description("H2 Fraction")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[System.ComponentModel.DefaultValue(0)]
		public double H2Fraction
		{
			get
			{
				return Implementation.H2Fraction;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.H2Fraction = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[System.ComponentModel.Description("H2S Fraction")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[System.ComponentModel.DefaultValue(0)]
		public double H2SFraction
		{
			get
			{
				return Implementation.H2SFraction;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.H2SFraction = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[System.ComponentModel.Description("Liquid-Gas Ratio (LGR)")]
		[Validator(GreaterThanOrEqualTo = 0)]
		[Sensitivity("lgr", "REPLACE")]
		[SensitivityResourceKey("SV_Liquid-Gas_Ratio_LGR")]
		public double LGR
		{
			get
			{
				return Implementation.LGR;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Read only when UseGasRatio selects LGR; exactly 0 makes CalculateMassFractions
				// report gas only.
				Implementation.LGR = value;
			}
		}


		[System.ComponentModel.Description("Liquid Viscosity Calculation")]
		public Velroren.Production.Engineering.Model.StandardDomain.EmulsionViscosityMethod LiquidViscosityCalc
		{
			get
			{
				return Implementation.LiquidViscosityCalc;
			}
			set
			{
				// Unlike most setters, this one notifies Fluid.LiquidViscosityCalcChanged after
				// the value is stored.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				object oldValue = Implementation.LiquidViscosityCalc;
				Implementation.LiquidViscosityCalc = value;
				OnLiquidViscosityCalcChanged(oldValue);
			}
		}


		[System.ComponentModel.Description("Live Oil Viscosity Correlation")]
		public Velroren.Production.Engineering.Model.StandardDomain.LiveOilViscosityCorrelation LiveOilViscosityCorr
		{
			get
			{
				return Implementation.LiveOilViscosityCorr;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.LiveOilViscosityCorr = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[System.ComponentModel.Description("N2 Fraction")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[System.ComponentModel.DefaultValue(0)]
		public double N2Fraction
		{
			get
			{
				return Implementation.N2Fraction;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.N2Fraction = value;
			}
		}


		public virtual Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid NullObject
		{
			get
			{
				// Asks the host admin to map a null implementation to a facade of this type.
				return base.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid>(null);
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[System.ComponentModel.Description("Oil-Gas Ratio (OGR)")]
		[Validator(GreaterThanOrEqualTo = 0)]
		[Sensitivity("ogr", "REPLACE")]
		[SensitivityResourceKey("SV_Oil-Gas_Ratio_OGR")]
		public double OGR
		{
			get
			{
				return Implementation.OGR;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Read only when UseGasRatio selects OGR, as the oil rate per unit of gas.
				Implementation.OGR = value;
			}
		}


		[System.ComponentModel.Description("Richardson k (oil in water)")]
		[System.ComponentModel.DefaultValue(3.8)]
		public double Richardsonkoiw
		{
			get
			{
				return Implementation.Richardsonkoiw;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.Richardsonkoiw = value;
			}
		}


		[System.ComponentModel.Description("Richardson k (water in oil)")]
		[System.ComponentModel.DefaultValue(6.6)]
		public double Richardsonkwio
		{
			get
			{
				return Implementation.Richardsonkwio;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.Richardsonkwio = value;
			}
		}


		[System.ComponentModel.Description("")]
		public Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData ThermalData
		{
			get
			{
				return base.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData>(Implementation.ThermalData);
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.ThermalData = (Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilThermalData)(object)base.FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}


		[System.ComponentModel.Description("Undersaturated Oil Viscosity Correlation")]
		public Velroren.Production.Engineering.Model.StandardDomain.UndersaturatedOilViscosityCorrelation UndersaturatedOilViscosityCorr
		{
			get
			{
				return Implementation.UndersaturatedOilViscosityCorr;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.UndersaturatedOilViscosityCorr = value;
			}
		}


		[System.ComponentModel.Description("Undersaturated Oil Viscosity Par A")]
		[Validator(GreaterThan = 0)]
		[System.ComponentModel.DefaultValue(0.0239)]
		public double UndersaturatedOilViscosityParA
		{
			get
			{
				return Implementation.UndersaturatedOilViscosityParA;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.UndersaturatedOilViscosityParA = value;
			}
		}


		[System.ComponentModel.Description("Undersaturated Oil Viscosity Par B")]
		[Validator(GreaterThan = 0)]
		[System.ComponentModel.DefaultValue(0.01638)]
		public double UndersaturatedOilViscosityParB
		{
			get
			{
				return Implementation.UndersaturatedOilViscosityParB;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.UndersaturatedOilViscosityParB = value;
			}
		}


		[System.ComponentModel.Description("Use Brauner Ullman Equation")]
		public bool UseBraunerUllmanEquation
		{
			get
			{
				return Implementation.UseBraunerUllmanEquation;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.UseBraunerUllmanEquation = value;
			}
		}


		[System.ComponentModel.Description("Use API or use Dead oil density, default is using API, so this flag is false by default")]
		public bool UseDeadOilDensity
		{
			get
			{
				return Implementation.UseDeadOilDensity;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Changing this flag does not call SyncAPIAndDeadOilDensity, so API and
				// DeadOilDensity keep their current values. APIAndDeadOilDensityAreInSync can then
				// report whether they still match.
				Implementation.UseDeadOilDensity = value;
			}
		}


		[System.ComponentModel.Description("")]
		public Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType UseGasRatio
		{
			get
			{
				return Implementation.UseGasRatio;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Chooses which of GOR, OGR, GLR and LGR the mass-fraction calculation reads.
				Implementation.UseGasRatio = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut")]
		[System.ComponentModel.Description("User Water Cut CutOff")]
		[Validator(Required = true, GreaterThanOrEqualTo = .1, LessThanOrEqualTo = .9)]
		[System.ComponentModel.DefaultValue(0.6)]
		public double UserWatercutCutOff
		{
			get
			{
				return Implementation.UserWatercutCutOff;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// The Validator range is 0.1 to 0.9, and Initialize sets 0.6.
				Implementation.UserWatercutCutOff = value;
			}
		}


		[System.ComponentModel.Description("")]
		public Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType UseWaterRatio
		{
			get
			{
				return Implementation.UseWaterRatio;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Chooses which of GWR, WGR and WaterCut the mass-fraction calculation reads.
				Implementation.UseWaterRatio = value;
			}
		}


		[System.ComponentModel.Description("Vand User k1")]
		[System.ComponentModel.DefaultValue(2.5)]
		public double VandUserk1
		{
			get
			{
				return Implementation.VandUserk1;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.VandUserk1 = value;
			}
		}


		[System.ComponentModel.Description("Vand User k2")]
		[System.ComponentModel.DefaultValue(0.609)]
		public double VandUserk2
		{
			get
			{
				return Implementation.VandUserk2;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				Implementation.VandUserk2 = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut")]
		[System.ComponentModel.Description("Water Cut")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[Sensitivity("wcut", "REPLACE")]
		[SensitivityResourceKey("SV_Water_Cut")]
		[System.ComponentModel.DefaultValue(0)]
		public double WaterCut
		{
			get
			{
				return Implementation.WaterCut;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// With WaterCut selected, exactly 1 makes CalculateMassFractions report all
				// liquid.
				Implementation.WaterCut = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Gravity")]
		[System.ComponentModel.Description("Water Specific Gravity")]
		[Validator(Required = true, GreaterThanOrEqualTo = 0.99, LessThanOrEqualTo = 1.5)]
		[Sensitivity("watersg", "prop")]
		[SensitivityResourceKey("SV_Water_Specific_Gravity")]
		[System.ComponentModel.DefaultValue(1.02)]
		public double WaterSpecificGravity
		{
			get
			{
				return Implementation.WaterSpecificGravity;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Read from the base fluid only, and scaled by 999.87227 in the mass-fraction
				// calculation.
				Implementation.WaterSpecificGravity = value;
			}
		}


		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[System.ComponentModel.Description("Water-Gas Ratio (WGR)")]
		[Validator(GreaterThanOrEqualTo = 0)]
		[Sensitivity("wgr", "REPLACE")]
		[SensitivityResourceKey("SV_Water-Gas_Ratio_WGR")]
		public double WGR
		{
			get
			{
				return Implementation.WGR;
			}
			set
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				// Read only when UseWaterRatio selects WGR; water = gas rate × WGR.
				Implementation.WGR = value;
			}
		}

		#endregion
		#region Operators
		public static bool operator !=(BlackOilFluid blackOilFluid1, BlackOilFluid blackOilFluid2)
		{
			// Defined as the negation of ==, so the two operators always agree.
			return !(blackOilFluid1 == blackOilFluid2);
		}

		public static bool operator ==(BlackOilFluid blackOilFluid1, BlackOilFluid blackOilFluid2)
		{
			// Equality is delegated to the shared generic helper for this type.
			return OperatorEqualEqualHelper<Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid>(blackOilFluid1, blackOilFluid2);
		}
		#endregion
		#region Reflection
		protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, Getter> dict)
		{
			// Entries are added with Add, which throws if the key is already present. The keys are
			// registered before base.GetAttributeValue runs at the end.
			dict.Add("#API_Gravity", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).API; });

			dict.Add("#CO2_Fraction", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).CO2Fraction; });

			dict.Add("#CO_Fraction", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).COFraction; });

			dict.Add("#Gas_Specific_Gravity", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GasSpecificGravity; });

			dict.Add("#Gas_Liquid_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GLR; });

			dict.Add("#Gas_Oil_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GOR; });

			dict.Add("#Use_Gas_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseGasRatio; });

			dict.Add("#Use_Water_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseWaterRatio; });

			dict.Add("#Gas_Water_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GWR; });

			dict.Add("#H2_Fraction", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).H2Fraction; });

			dict.Add("#H2S_Fraction", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).H2SFraction; });

			dict.Add("#N2_Fraction", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).N2Fraction; });

			dict.Add("#Water_Cut", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).WaterCut; });

			dict.Add("#Water_Specific_Gravity", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).WaterSpecificGravity; });

			dict.Add("#Dead_Oil_Density", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilDensity; });

			dict.Add("#Use_Dead_Oil_Density", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseDeadOilDensity; });

			dict.Add("#Dead_Oil_Viscosity_Corr", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilViscosityCorr; });

			dict.Add("#Dead_Oil_Temperature1", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilTemperature1; });

			dict.Add("#Dead_Oil_Temperature2", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilTemperature2; });

			dict.Add("#Dead_Oil_Viscosity1", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilViscosity1; });

			dict.Add("#Dead_Oil_Viscosity2", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilViscosity2; });

			dict.Add("#Live_Oil_Viscosity_Corr", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).LiveOilViscosityCorr; });

			dict.Add("#Liquid_Viscosity_Calc", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).LiquidViscosityCalc; });

			dict.Add("#Use_Brauner_Ullman_Equation", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseBraunerUllmanEquation; });

			dict.Add("#User_Water_Cut_Cut_Off", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UserWatercutCutOff; });

			dict.Add("#Undersaturated_Oil_Viscosity_Par_A", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UndersaturatedOilViscosityParA; });

			dict.Add("#Undersaturated_Oil_Viscosity_Par_B", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UndersaturatedOilViscosityParB; });

			dict.Add("#Undersaturated_Oil_Viscosity_Corr", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UndersaturatedOilViscosityCorr; });

			// The key names stand as written here and read VandUserk1 and VandUserk2.
			dict.Add("#TextUserk1", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).VandUserk1; });

			dict.Add("#TextUserk2", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).VandUserk2; });

			dict.Add("#Richardson_k_oil_in_water", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).Richardsonkoiw; });

			dict.Add("#Richardson_k_water_in_oil", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).Richardsonkwio; });

			dict.Add("#Oil_Gas_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).OGR; });

			dict.Add("#Liquid_Gas_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).LGR; });

			dict.Add("#Water_Gas_Ratio", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).WGR; });

			dict.Add("#CalibrationData", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).CalibrationData; });

			dict.Add("#ThermalData", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).ThermalData; });

			dict.Add("#EmulsionData", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).EmulsionData; });

			// This getter entry has no matching entry in SetAttributeValue.
			dict.Add("#ViscosityData", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).ViscosityData; });

			// Only #DurableId is checked first, so it is added only when no entry for it exists
			// yet.
			if (!dict.ContainsKey("#DurableId"))
				dict.Add("#DurableId", (me) => { return (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DurableId; });

			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			// Base uncaching runs first, then the viscosity field is cleared.
			base.OnUncache();

			m_ViscosityData = null;
		}

		protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, Setter> dict)
		{
			// Setters are written through the indexer, so an existing key is overwritten rather
			// than rejected. Each lambda unboxes value to the exact type, for example (double), so
			// a boxed int throws InvalidCastException. Values are stored through the public
			// setters, so the API and DeadOilDensity entries still trigger the sync.
			dict["#API_Gravity"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).API = (double)value; };

			dict["#CO2_Fraction"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).CO2Fraction = (double)value; };

			dict["#CO_Fraction"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).COFraction = (double)value; };

			dict["#Gas_Specific_Gravity"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GasSpecificGravity = (double)value; };

			dict["#Gas_Liquid_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GLR = (double)value; };

			dict["#Gas_Oil_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GOR = (double)value; };

			dict["#Use_Gas_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseGasRatio = (Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType)value; };

			dict["#Use_Water_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseWaterRatio = (Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType)value; };

			dict["#Gas_Water_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).GWR = (double)value; };

			dict["#H2_Fraction"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).H2Fraction = (double)value; };

			dict["#H2S_Fraction"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).H2SFraction = (double)value; };

			dict["#N2_Fraction"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).N2Fraction = (double)value; };

			dict["#Water_Cut"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).WaterCut = (double)value; };

			dict["#Water_Specific_Gravity"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).WaterSpecificGravity = (double)value; };

			dict["#Dead_Oil_Density"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilDensity = (double)value; };

			dict["#Use_Dead_Oil_Density"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseDeadOilDensity = (bool)value; };

			dict["#Dead_Oil_Viscosity_Corr"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilViscosityCorr = (Velroren.Production.Engineering.Model.StandardDomain.DeadOilViscosityCorrelation)value; };

			dict["#Dead_Oil_Temperature1"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilTemperature1 = (double)value; };

			dict["#Dead_Oil_Temperature2"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilTemperature2 = (double)value; };

			dict["#Dead_Oil_Viscosity1"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilViscosity1 = (double)value; };

			dict["#Dead_Oil_Viscosity2"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).DeadOilViscosity2 = (double)value; };

			dict["#Live_Oil_Viscosity_Corr"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).LiveOilViscosityCorr = (Velroren.Production.Engineering.Model.StandardDomain.LiveOilViscosityCorrelation)value; };

			dict["#Liquid_Viscosity_Calc"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).LiquidViscosityCalc = (Velroren.Production.Engineering.Model.StandardDomain.EmulsionViscosityMethod)value; };

			dict["#Use_Brauner_Ullman_Equation"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UseBraunerUllmanEquation = (bool)value; };

			dict["#User_Water_Cut_Cut_Off"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UserWatercutCutOff = (double)value; };

			dict["#Undersaturated_Oil_Viscosity_Par_A"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UndersaturatedOilViscosityParA = (double)value; };

			dict["#Undersaturated_Oil_Viscosity_Par_B"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UndersaturatedOilViscosityParB = (double)value; };

			dict["#Undersaturated_Oil_Viscosity_Corr"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).UndersaturatedOilViscosityCorr = (Velroren.Production.Engineering.Model.StandardDomain.UndersaturatedOilViscosityCorrelation)value; };

			dict["#TextUserk1"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).VandUserk1 = (double)value; };

			dict["#TextUserk2"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).VandUserk2 = (double)value; };

			dict["#Richardson_k_oil_in_water"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).Richardsonkoiw = (double)value; };

			dict["#Richardson_k_water_in_oil"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).Richardsonkwio = (double)value; };

			dict["#Oil_Gas_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).OGR = (double)value; };

			dict["#Liquid_Gas_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).LGR = (double)value; };

			dict["#Water_Gas_Ratio"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).WGR = (double)value; };

			dict["#CalibrationData"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).CalibrationData = (Velroren.Production.Engineering.Model.StandardDomain.BlackOilCalibration)value; };

			dict["#ThermalData"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).ThermalData = (Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData)value; };

			dict["#EmulsionData"] = (me, value) => { (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid).EmulsionData = (Velroren.Production.Engineering.Model.StandardDomain.EmulsionCollection)value; };

			// The base setters are registered after this class's entries, so any key they share
			// replaces the entry set above.
			base.SetAttributeValue(dict);
		}
		#endregion


		public override bool Equals(object o)
		{
			// A non-null argument of another type returns false. A null argument falls through to
			// the == helper.
			var other = o as Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid;
			if (o != null && (object)other == null)
				return false;
			return this == other;
		}

		public override int GetHashCode()
		{
			// The hash depends only on DurableId.
			return this.DurableId.GetHashCode();
		}

		private void BlackOilFluid_CalibrationData_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
		{
			// Forwards the calibration change to the model.
			AnnounceChangesToModel();
		}

		private void BlackOilFluid_ThermalData_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
		{
			// Forwards the thermal change to the model.
			AnnounceChangesToModel();
		}

		private void BlackOilFluid_EmulsionData_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
		{
			// Forwards the emulsion change to the model.
			AnnounceChangesToModel();
		}

		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.IImplViscosityPoint> BlackOilFluid_ViscosityData()
		{
			// Returns the implementation's collection of viscosity points directly, typed by
			// implementation interface rather than by facade.
			return Implementation.ViscosityData;
		}
		#endregion
	}
}
