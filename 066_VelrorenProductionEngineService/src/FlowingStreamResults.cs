/*
 * Holds one set of flowing-stream result values as an Avro specific record: 76 double values, each
 * kept in a private field and exposed through a public get/set property, described by a record
 * schema parsed once from inline JSON. Avro's specific reader and writer reach the values by
 * position through Get and Put, so the schema's field order, the case numbers in both switches and
 * the properties those cases name must stay aligned. No value is computed or checked here. Values
 * pass in and out unchanged, apart from boxing in Get and unboxing in Put.
 */
namespace Velroren.Production.EngineService
{
	using System;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Implements ISpecificRecord through the Schema, Get and Put members below. No constructor is
	/// declared, so the implicit parameterless one leaves all 76 values at 0.0 until a setter or
	/// Put assigns them, and a reader of a fresh instance cannot tell a stored zero from an unset
	/// value.
	/// </summary>
	public class FlowingStreamResults : ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the type is initialized, so a malformed string here would throw from
		/// the type initializer and make every use of the class fail with
		/// TypeInitializationException. Each of the 76 fields is a plain Avro double with no union
		/// and no default, so null cannot be represented. Schema resolution against data that lacks
		/// one of these fields has no default to fall back on. Field names must match the property
		/// names, and their order fixes the position numbers used by Get and Put.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"FlowingStreamResults\",\"namespace\":\"" +
				"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"mbPressure\",\"type\":\"double\"},{\"name\":\"m" +
				"bTemperature\",\"type\":\"double\"},{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"to" +
				"talLiquidFlowrate\",\"type\":\"double\"},{\"name\":\"totalOilFlowrate\",\"type\":\"double\"},{\"name\"" +
				":\"aqueousLiquidMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolumeFraction\",\"type\":" +
				"\"double\"},{\"name\":\"liquidMassFraction\",\"type\":\"double\"},{\"name\":\"liquidWaterMassF" +
				"raction\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"water" +
				"VolumeFractionInLiquid\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiq" +
				"uid\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"gasMolec" +
				"ularWeight\",\"type\":\"double\"},{\"name\":\"liquidSolutionGas\",\"type\":\"double\"},{\"name\":\"" +
				"oilSolutionGas\",\"type\":\"double\"},{\"name\":\"waterSolutionGas\",\"type\":\"double\"},{\"n" +
				"ame\":\"potentialLiquidSolutionGas\",\"type\":\"double\"},{\"name\":\"poten" +
				"tialOilSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialWaterSolutionGas\",\"typ" +
				"e\":\"double\"},{\"name\":\"bubblePointPressure\",\"type\":\"double\"},{\"name\":\"enthalpy\",\"type\":\"do" +
				"uble\"},{\"name\":\"entropy\",\"type\":\"double\"},{\"name\":\"gasCompressibil" +
				"ity\",\"type\":\"double\"},{\"name\":\"liquidCompressibility\",\"type\":\"double\"},{\"name\":\"oil" +
				"Compressibility\",\"type\":\"double\"},{\"name\":\"waterCompressibility\",\"type\":\"double\"},{\"name" +
				"\":\"liquidGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"waterGasSurfaceTens" +
				"ion\",\"type\":\"double\"},{\"name\":\"oilGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilWat" +
				"erSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilFormationVolumeFactor" +
				"\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":\"liquidDensity" +
				"\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type" +
				"\":\"double\"},{\"name\":\"thermalExpansionCoefficientGasPhase\",\"type\":\"doub" +
				"le\"},{\"name\":\"thermalExpansionCoefficientLiquidPhase\",\"type\":\"double\"},{\"name\":\"noSli" +
				"pMixtureDensity\",\"type\":\"double\"},{\"name\":\"slipMixtureDensity\",\"type\":\"double\"},{\"name" +
				"\":\"gasViscosity\",\"type\":\"double\"},{\"name\":\"liquidViscosity\",\"type\":\"do" +
				"uble\"},{\"name\":\"liquidViscosityFromVolumeRatio\",\"type\":\"double\"},{\"name\":\"oilViscosi" +
				"ty\",\"type\":\"double\"},{\"name\":\"waterViscosity\",\"type\":\"double\"},{\"name\":\"noSlipMixture" +
				"Viscosity\",\"type\":\"double\"},{\"name\":\"liquidInversionWaterCut\",\"type\":\"doubl" +
				"e\"},{\"name\":\"liveOilViscosity\",\"type\":\"double\"},{\"name\":\"deadOilViscosity\",\"type\":\"doub" +
				"le\"},{\"name\":\"gasHeatCapacity\",\"type\":\"double\"},{\"name\":\"oilHeatCapacity\",\"type\":\"doubl" +
				"e\"},{\"name\":\"waterHeatCapacity\",\"type\":\"double\"},{\"name\":\"liquidHeatCapacity\",\"type\":" +
				"\"double\"},{\"name\":\"noSlipMixtureHeatCapacity\",\"type\":\"double\"},{\"name\":\"gasTher" +
				"malConductivity\",\"type\":\"double\"},{\"name\":\"oilThermalConductivity\",\"type\":\"double\"},{\"" +
				"name\":\"waterThermalConductivity\",\"type\":\"double\"},{\"name\":\"liquidThermalCon" +
				"ductivity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureThermalConductivity\",\"type\":\"dou" +
				"ble\"},{\"name\":\"freeGasMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolum" +
				"etricFlowrate\",\"type\":\"double\"},{\"name\":\"oilVolumetricFlowrate\",\"type\":\"double\"},{\"name" +
				"\":\"waterVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"gasVolumetricFlowra" +
				"teAtStockTankPAndT\",\"type\":\"double\"},{\"name\":\"stockTankGasVolumetricFlowrateF" +
				"orSinglePhaseGasEquation\",\"type\":\"double\"},{\"name\":\"totalVolumetricFlowrate\",\"type\":" +
				"\"double\"},{\"name\":\"gasVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"oilCompressibili" +
				"tyAboveBubblePoint\",\"type\":\"double\"},{\"name\":\"erosionalVelocity\",\"type\":\"double\"},{\"name\":" +
				"\"heatCapacityRatio\",\"type\":\"double\"},{\"name\":\"sonicVelocity\",\"type\":\"double\"},{\"name\":" +
				"\"jouleThompsonCoefficient\",\"type\":\"double\"},{\"name\":\"waterFVF\",\"type\":\"double\"},{\"" +
				"name\":\"liquidFVF\",\"type\":\"double\"},{\"name\":\"oilFVF\",\"type\":\"double\"},{\"name" +
				"\":\"gasFVF\",\"type\":\"double\"}]}");
		/// <summary>
		/// Backing storage declared in schema order: the first field here is position 0
		/// (_mbPressure) and the last is position 75 (_gasFVF). The switches in Get and Put go
		/// through the properties rather than these fields, so the declaration order itself carries
		/// no meaning to Avro.
		/// </summary>
		private double _mbPressure;
		private double _mbTemperature;
		private double _totalMassFlowrate;
		private double _totalLiquidFlowrate;
		private double _totalOilFlowrate;
		private double _aqueousLiquidMassFlowrate;
		private double _liquidVolumeFraction;
		private double _liquidMassFraction;
		private double _liquidWaterMassFraction;
		private double _waterCut;
		private double _waterVolumeFractionInLiquid;
		private double _oilVolumeFractionInLiquid;
		private double _gasSpecificGravity;
		private double _gasMolecularWeight;
		private double _liquidSolutionGas;
		private double _oilSolutionGas;
		private double _waterSolutionGas;
		private double _potentialLiquidSolutionGas;
		private double _potentialOilSolutionGas;
		private double _potentialWaterSolutionGas;
		private double _bubblePointPressure;
		private double _enthalpy;
		private double _entropy;
		private double _gasCompressibility;
		private double _liquidCompressibility;
		private double _oilCompressibility;
		private double _waterCompressibility;
		private double _liquidGasSurfaceTension;
		private double _waterGasSurfaceTension;
		private double _oilGasSurfaceTension;
		private double _oilWaterSurfaceTension;
		private double _oilFormationVolumeFactor;
		private double _gasDensity;
		private double _liquidDensity;
		private double _oilDensity;
		private double _waterDensity;
		private double _thermalExpansionCoefficientGasPhase;
		private double _thermalExpansionCoefficientLiquidPhase;
		private double _noSlipMixtureDensity;
		private double _slipMixtureDensity;
		private double _gasViscosity;
		private double _liquidViscosity;
		private double _liquidViscosityFromVolumeRatio;
		private double _oilViscosity;
		private double _waterViscosity;
		private double _noSlipMixtureViscosity;
		private double _liquidInversionWaterCut;
		private double _liveOilViscosity;
		private double _deadOilViscosity;
		private double _gasHeatCapacity;
		private double _oilHeatCapacity;
		private double _waterHeatCapacity;
		private double _liquidHeatCapacity;
		private double _noSlipMixtureHeatCapacity;
		private double _gasThermalConductivity;
		private double _oilThermalConductivity;
		private double _waterThermalConductivity;
		private double _liquidThermalConductivity;
		private double _noSlipMixtureThermalConductivity;
		private double _freeGasMassFlowrate;
		private double _liquidVolumetricFlowrate;
		private double _oilVolumetricFlowrate;
		private double _waterVolumetricFlowrate;
		private double _gasVolumetricFlowrateAtStockTankPAndT;
		private double _stockTankGasVolumetricFlowrateForSinglePhaseGasEquation;
		private double _totalVolumetricFlowrate;
		private double _gasVolumetricFlowrate;
		private double _oilCompressibilityAboveBubblePoint;
		private double _erosionalVelocity;
		private double _heatCapacityRatio;
		private double _sonicVelocity;
		private double _jouleThompsonCoefficient;
		private double _waterFVF;
		private double _liquidFVF;
		private double _oilFVF;
		private double _gasFVF;
		/// <summary>
		/// Reads the static field on every call, so all records of this type report the same Schema
		/// object. Any reassignment of _SCHEMA is seen by all existing instances at once, including
		/// records already being written.
		/// </summary>
		public virtual Schema Schema
		{
			get
			{
				return FlowingStreamResults._SCHEMA;
			}
		}
		/// <summary>
		/// Schema position 0, read by Get case 0 and written by Put case 0. Renaming this property
		/// means changing the schema field name and both switch cases together, or serialized data
		/// will no longer map to it.
		/// </summary>
		public double mbPressure
		{
			get
			{
				return this._mbPressure;
			}
			set
			{
				this._mbPressure = value;
			}
		}
		/// <summary>
		/// Position 1. Like every setter in this class, it stores the value as given with no range
		/// check, so negative, NaN or infinite doubles are kept and later serialized as IEEE 754
		/// values.
		/// </summary>
		public double mbTemperature
		{
			get
			{
				return this._mbTemperature;
			}
			set
			{
				this._mbTemperature = value;
			}
		}
		/// <summary>
		/// Positions 2 to 5 cover this property and the three that follow, in the same order as in
		/// the schema and the switches. Inserting a new property between them means shifting every
		/// later case number and the schema order in step.
		/// </summary>
		public double totalMassFlowrate
		{
			get
			{
				return this._totalMassFlowrate;
			}
			set
			{
				this._totalMassFlowrate = value;
			}
		}
		public double totalLiquidFlowrate
		{
			get
			{
				return this._totalLiquidFlowrate;
			}
			set
			{
				this._totalLiquidFlowrate = value;
			}
		}
		public double totalOilFlowrate
		{
			get
			{
				return this._totalOilFlowrate;
			}
			set
			{
				this._totalOilFlowrate = value;
			}
		}
		public double aqueousLiquidMassFlowrate
		{
			get
			{
				return this._aqueousLiquidMassFlowrate;
			}
			set
			{
				this._aqueousLiquidMassFlowrate = value;
			}
		}
		/// <summary>
		/// Positions 6 to 11 run from here through oilVolumeFractionInLiquid. The setters do not
		/// keep related values consistent, so assigning one of these leaves the others as they
		/// were.
		/// </summary>
		public double liquidVolumeFraction
		{
			get
			{
				return this._liquidVolumeFraction;
			}
			set
			{
				this._liquidVolumeFraction = value;
			}
		}
		public double liquidMassFraction
		{
			get
			{
				return this._liquidMassFraction;
			}
			set
			{
				this._liquidMassFraction = value;
			}
		}
		public double liquidWaterMassFraction
		{
			get
			{
				return this._liquidWaterMassFraction;
			}
			set
			{
				this._liquidWaterMassFraction = value;
			}
		}
		/// <summary>
		/// Position 9. This value and liquidInversionWaterCut at position 46 are separate fields,
		/// and writing one never updates the other.
		/// </summary>
		public double waterCut
		{
			get
			{
				return this._waterCut;
			}
			set
			{
				this._waterCut = value;
			}
		}
		public double waterVolumeFractionInLiquid
		{
			get
			{
				return this._waterVolumeFractionInLiquid;
			}
			set
			{
				this._waterVolumeFractionInLiquid = value;
			}
		}
		public double oilVolumeFractionInLiquid
		{
			get
			{
				return this._oilVolumeFractionInLiquid;
			}
			set
			{
				this._oilVolumeFractionInLiquid = value;
			}
		}
		/// <summary>
		/// Positions 12 and 13; Get(12) returns this property's value boxed as an object holding a
		/// double.
		/// </summary>
		public double gasSpecificGravity
		{
			get
			{
				return this._gasSpecificGravity;
			}
			set
			{
				this._gasSpecificGravity = value;
			}
		}
		public double gasMolecularWeight
		{
			get
			{
				return this._gasMolecularWeight;
			}
			set
			{
				this._gasMolecularWeight = value;
			}
		}
		/// <summary>
		/// Positions 14 to 16 are the three solution-gas values starting here. They are independent
		/// of the three potential solution-gas values at positions 17 to 19, which have their own
		/// fields.
		/// </summary>
		public double liquidSolutionGas
		{
			get
			{
				return this._liquidSolutionGas;
			}
			set
			{
				this._liquidSolutionGas = value;
			}
		}
		public double oilSolutionGas
		{
			get
			{
				return this._oilSolutionGas;
			}
			set
			{
				this._oilSolutionGas = value;
			}
		}
		public double waterSolutionGas
		{
			get
			{
				return this._waterSolutionGas;
			}
			set
			{
				this._waterSolutionGas = value;
			}
		}
		/// <summary>
		/// Position 17; Put(17, value) assigns here only when value is a boxed double.
		/// </summary>
		public double potentialLiquidSolutionGas
		{
			get
			{
				return this._potentialLiquidSolutionGas;
			}
			set
			{
				this._potentialLiquidSolutionGas = value;
			}
		}
		public double potentialOilSolutionGas
		{
			get
			{
				return this._potentialOilSolutionGas;
			}
			set
			{
				this._potentialOilSolutionGas = value;
			}
		}
		public double potentialWaterSolutionGas
		{
			get
			{
				return this._potentialWaterSolutionGas;
			}
			set
			{
				this._potentialWaterSolutionGas = value;
			}
		}
		/// <summary>
		/// Position 20; Get(20) returns this value because it is the 21st field listed in _SCHEMA.
		/// </summary>
		public double bubblePointPressure
		{
			get
			{
				return this._bubblePointPressure;
			}
			set
			{
				this._bubblePointPressure = value;
			}
		}
		/// <summary>
		/// Positions 21 and 22 hold this property and entropy, stored as given with no relation
		/// enforced between them.
		/// </summary>
		public double enthalpy
		{
			get
			{
				return this._enthalpy;
			}
			set
			{
				this._enthalpy = value;
			}
		}
		public double entropy
		{
			get
			{
				return this._entropy;
			}
			set
			{
				this._entropy = value;
			}
		}
		/// <summary>
		/// Positions 23 to 26 are the four compressibility values starting here.
		/// oilCompressibilityAboveBubblePoint at position 67 is a separate field that none of these
		/// setters touch.
		/// </summary>
		public double gasCompressibility
		{
			get
			{
				return this._gasCompressibility;
			}
			set
			{
				this._gasCompressibility = value;
			}
		}
		public double liquidCompressibility
		{
			get
			{
				return this._liquidCompressibility;
			}
			set
			{
				this._liquidCompressibility = value;
			}
		}
		public double oilCompressibility
		{
			get
			{
				return this._oilCompressibility;
			}
			set
			{
				this._oilCompressibility = value;
			}
		}
		public double waterCompressibility
		{
			get
			{
				return this._waterCompressibility;
			}
			set
			{
				this._waterCompressibility = value;
			}
		}
		/// <summary>
		/// Positions 27 to 30 are the four surface-tension values from here through
		/// oilWaterSurfaceTension, in the same order in the schema and both switches.
		/// </summary>
		public double liquidGasSurfaceTension
		{
			get
			{
				return this._liquidGasSurfaceTension;
			}
			set
			{
				this._liquidGasSurfaceTension = value;
			}
		}
		public double waterGasSurfaceTension
		{
			get
			{
				return this._waterGasSurfaceTension;
			}
			set
			{
				this._waterGasSurfaceTension = value;
			}
		}
		public double oilGasSurfaceTension
		{
			get
			{
				return this._oilGasSurfaceTension;
			}
			set
			{
				this._oilGasSurfaceTension = value;
			}
		}
		public double oilWaterSurfaceTension
		{
			get
			{
				return this._oilWaterSurfaceTension;
			}
			set
			{
				this._oilWaterSurfaceTension = value;
			}
		}
		/// <summary>
		/// Position 31. This field is distinct from oilFVF at position 74: the two are stored and
		/// serialized separately, so setting one leaves the other unchanged.
		/// </summary>
		public double oilFormationVolumeFactor
		{
			get
			{
				return this._oilFormationVolumeFactor;
			}
			set
			{
				this._oilFormationVolumeFactor = value;
			}
		}
		/// <summary>
		/// Positions 32 to 35 are the four density values starting here, followed by the two
		/// thermal expansion coefficients at 36 and 37.
		/// </summary>
		public double gasDensity
		{
			get
			{
				return this._gasDensity;
			}
			set
			{
				this._gasDensity = value;
			}
		}
		public double liquidDensity
		{
			get
			{
				return this._liquidDensity;
			}
			set
			{
				this._liquidDensity = value;
			}
		}
		public double oilDensity
		{
			get
			{
				return this._oilDensity;
			}
			set
			{
				this._oilDensity = value;
			}
		}
		public double waterDensity
		{
			get
			{
				return this._waterDensity;
			}
			set
			{
				this._waterDensity = value;
			}
		}
		public double thermalExpansionCoefficientGasPhase
		{
			get
			{
				return this._thermalExpansionCoefficientGasPhase;
			}
			set
			{
				this._thermalExpansionCoefficientGasPhase = value;
			}
		}
		public double thermalExpansionCoefficientLiquidPhase
		{
			get
			{
				return this._thermalExpansionCoefficientLiquidPhase;
			}
			set
			{
				this._thermalExpansionCoefficientLiquidPhase = value;
			}
		}
		/// <summary>
		/// Positions 38 and 39. The no-slip and slip mixture densities are separate fields, and
		/// neither is derived from the phase densities above.
		/// </summary>
		public double noSlipMixtureDensity
		{
			get
			{
				return this._noSlipMixtureDensity;
			}
			set
			{
				this._noSlipMixtureDensity = value;
			}
		}
		public double slipMixtureDensity
		{
			get
			{
				return this._slipMixtureDensity;
			}
			set
			{
				this._slipMixtureDensity = value;
			}
		}
		/// <summary>
		/// Positions 40 to 45 run from here through noSlipMixtureViscosity. liquidViscosity at 41
		/// and liquidViscosityFromVolumeRatio at 42 are independent values, each set on its own.
		/// </summary>
		public double gasViscosity
		{
			get
			{
				return this._gasViscosity;
			}
			set
			{
				this._gasViscosity = value;
			}
		}
		public double liquidViscosity
		{
			get
			{
				return this._liquidViscosity;
			}
			set
			{
				this._liquidViscosity = value;
			}
		}
		public double liquidViscosityFromVolumeRatio
		{
			get
			{
				return this._liquidViscosityFromVolumeRatio;
			}
			set
			{
				this._liquidViscosityFromVolumeRatio = value;
			}
		}
		public double oilViscosity
		{
			get
			{
				return this._oilViscosity;
			}
			set
			{
				this._oilViscosity = value;
			}
		}
		public double waterViscosity
		{
			get
			{
				return this._waterViscosity;
			}
			set
			{
				this._waterViscosity = value;
			}
		}
		public double noSlipMixtureViscosity
		{
			get
			{
				return this._noSlipMixtureViscosity;
			}
			set
			{
				this._noSlipMixtureViscosity = value;
			}
		}
		/// <summary>
		/// Position 46, followed by liveOilViscosity at 47 and deadOilViscosity at 48. These two
		/// are stored apart from oilViscosity at 43, so the class does not choose between them.
		/// </summary>
		public double liquidInversionWaterCut
		{
			get
			{
				return this._liquidInversionWaterCut;
			}
			set
			{
				this._liquidInversionWaterCut = value;
			}
		}
		public double liveOilViscosity
		{
			get
			{
				return this._liveOilViscosity;
			}
			set
			{
				this._liveOilViscosity = value;
			}
		}
		public double deadOilViscosity
		{
			get
			{
				return this._deadOilViscosity;
			}
			set
			{
				this._deadOilViscosity = value;
			}
		}
		/// <summary>
		/// Positions 49 to 53 are the five heat-capacity values from here through
		/// noSlipMixtureHeatCapacity. heatCapacityRatio at 69 is stored separately and is not
		/// computed from them.
		/// </summary>
		public double gasHeatCapacity
		{
			get
			{
				return this._gasHeatCapacity;
			}
			set
			{
				this._gasHeatCapacity = value;
			}
		}
		public double oilHeatCapacity
		{
			get
			{
				return this._oilHeatCapacity;
			}
			set
			{
				this._oilHeatCapacity = value;
			}
		}
		public double waterHeatCapacity
		{
			get
			{
				return this._waterHeatCapacity;
			}
			set
			{
				this._waterHeatCapacity = value;
			}
		}
		public double liquidHeatCapacity
		{
			get
			{
				return this._liquidHeatCapacity;
			}
			set
			{
				this._liquidHeatCapacity = value;
			}
		}
		public double noSlipMixtureHeatCapacity
		{
			get
			{
				return this._noSlipMixtureHeatCapacity;
			}
			set
			{
				this._noSlipMixtureHeatCapacity = value;
			}
		}
		/// <summary>
		/// Positions 54 to 58 are the five thermal-conductivity values from here through
		/// noSlipMixtureThermalConductivity, in schema order.
		/// </summary>
		public double gasThermalConductivity
		{
			get
			{
				return this._gasThermalConductivity;
			}
			set
			{
				this._gasThermalConductivity = value;
			}
		}
		public double oilThermalConductivity
		{
			get
			{
				return this._oilThermalConductivity;
			}
			set
			{
				this._oilThermalConductivity = value;
			}
		}
		public double waterThermalConductivity
		{
			get
			{
				return this._waterThermalConductivity;
			}
			set
			{
				this._waterThermalConductivity = value;
			}
		}
		public double liquidThermalConductivity
		{
			get
			{
				return this._liquidThermalConductivity;
			}
			set
			{
				this._liquidThermalConductivity = value;
			}
		}
		public double noSlipMixtureThermalConductivity
		{
			get
			{
				return this._noSlipMixtureThermalConductivity;
			}
			set
			{
				this._noSlipMixtureThermalConductivity = value;
			}
		}
		/// <summary>
		/// Position 59 begins the flowrate block, which runs through gasVolumetricFlowrate at 66.
		/// totalVolumetricFlowrate at 65 is stored as given, not summed from the phase rates.
		/// </summary>
		public double freeGasMassFlowrate
		{
			get
			{
				return this._freeGasMassFlowrate;
			}
			set
			{
				this._freeGasMassFlowrate = value;
			}
		}
		public double liquidVolumetricFlowrate
		{
			get
			{
				return this._liquidVolumetricFlowrate;
			}
			set
			{
				this._liquidVolumetricFlowrate = value;
			}
		}
		public double oilVolumetricFlowrate
		{
			get
			{
				return this._oilVolumetricFlowrate;
			}
			set
			{
				this._oilVolumetricFlowrate = value;
			}
		}
		public double waterVolumetricFlowrate
		{
			get
			{
				return this._waterVolumetricFlowrate;
			}
			set
			{
				this._waterVolumetricFlowrate = value;
			}
		}
		/// <summary>
		/// Positions 63 and 64 hold two separate stock-tank gas rates, and neither setter writes
		/// the other.
		/// </summary>
		public double gasVolumetricFlowrateAtStockTankPAndT
		{
			get
			{
				return this._gasVolumetricFlowrateAtStockTankPAndT;
			}
			set
			{
				this._gasVolumetricFlowrateAtStockTankPAndT = value;
			}
		}
		public double stockTankGasVolumetricFlowrateForSinglePhaseGasEquation
		{
			get
			{
				return this._stockTankGasVolumetricFlowrateForSinglePhaseGasEquation;
			}
			set
			{
				this._stockTankGasVolumetricFlowrateForSinglePhaseGasEquation = value;
			}
		}
		/// <summary>
		/// Positions 65 and 66; Put(66, 12.0) sets gasVolumetricFlowrate, and Put(66, 12) fails
		/// because the boxed value is an int.
		/// </summary>
		public double totalVolumetricFlowrate
		{
			get
			{
				return this._totalVolumetricFlowrate;
			}
			set
			{
				this._totalVolumetricFlowrate = value;
			}
		}
		public double gasVolumetricFlowrate
		{
			get
			{
				return this._gasVolumetricFlowrate;
			}
			set
			{
				this._gasVolumetricFlowrate = value;
			}
		}
		/// <summary>
		/// Positions 67 to 71 run from here through jouleThompsonCoefficient. Each is an
		/// independent double with no cross-field check.
		/// </summary>
		public double oilCompressibilityAboveBubblePoint
		{
			get
			{
				return this._oilCompressibilityAboveBubblePoint;
			}
			set
			{
				this._oilCompressibilityAboveBubblePoint = value;
			}
		}
		public double erosionalVelocity
		{
			get
			{
				return this._erosionalVelocity;
			}
			set
			{
				this._erosionalVelocity = value;
			}
		}
		public double heatCapacityRatio
		{
			get
			{
				return this._heatCapacityRatio;
			}
			set
			{
				this._heatCapacityRatio = value;
			}
		}
		public double sonicVelocity
		{
			get
			{
				return this._sonicVelocity;
			}
			set
			{
				this._sonicVelocity = value;
			}
		}
		public double jouleThompsonCoefficient
		{
			get
			{
				return this._jouleThompsonCoefficient;
			}
			set
			{
				this._jouleThompsonCoefficient = value;
			}
		}
		/// <summary>
		/// Positions 72 to 75 are the last four fields, in the order water, liquid, oil, gas,
		/// matching the schema's closing entries.
		/// </summary>
		public double waterFVF
		{
			get
			{
				return this._waterFVF;
			}
			set
			{
				this._waterFVF = value;
			}
		}
		public double liquidFVF
		{
			get
			{
				return this._liquidFVF;
			}
			set
			{
				this._liquidFVF = value;
			}
		}
		public double oilFVF
		{
			get
			{
				return this._oilFVF;
			}
			set
			{
				this._oilFVF = value;
			}
		}
		/// <summary>
		/// Position 75 is the highest index that Get and Put accept. Adding a field after it means
		/// appending to the schema, then adding case 76 to both switches and a matching property.
		/// </summary>
		public double gasFVF
		{
			get
			{
				return this._gasFVF;
			}
			set
			{
				this._gasFVF = value;
			}
		}
		/// <summary>
		/// Returns the value at a schema position, boxed as an object holding a double, so each
		/// call allocates. Positions 0 to 75 follow the field order in _SCHEMA. For example, Get(0)
		/// returns mbPressure and Get(75) returns gasFVF.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			// Dispatches on position alone. Nothing looks up field names at run time, so a case
			// number that drifts from the schema order hands Avro the wrong value with no error.
			switch (fieldPos)
			{
			case 0: return this.mbPressure;
			case 1: return this.mbTemperature;
			case 2: return this.totalMassFlowrate;
			case 3: return this.totalLiquidFlowrate;
			case 4: return this.totalOilFlowrate;
			case 5: return this.aqueousLiquidMassFlowrate;
			case 6: return this.liquidVolumeFraction;
			case 7: return this.liquidMassFraction;
			case 8: return this.liquidWaterMassFraction;
			case 9: return this.waterCut;
			case 10: return this.waterVolumeFractionInLiquid;
			case 11: return this.oilVolumeFractionInLiquid;
			case 12: return this.gasSpecificGravity;
			case 13: return this.gasMolecularWeight;
			case 14: return this.liquidSolutionGas;
			case 15: return this.oilSolutionGas;
			case 16: return this.waterSolutionGas;
			case 17: return this.potentialLiquidSolutionGas;
			case 18: return this.potentialOilSolutionGas;
			case 19: return this.potentialWaterSolutionGas;
			case 20: return this.bubblePointPressure;
			case 21: return this.enthalpy;
			case 22: return this.entropy;
			case 23: return this.gasCompressibility;
			case 24: return this.liquidCompressibility;
			case 25: return this.oilCompressibility;
			case 26: return this.waterCompressibility;
			case 27: return this.liquidGasSurfaceTension;
			case 28: return this.waterGasSurfaceTension;
			case 29: return this.oilGasSurfaceTension;
			case 30: return this.oilWaterSurfaceTension;
			case 31: return this.oilFormationVolumeFactor;
			case 32: return this.gasDensity;
			case 33: return this.liquidDensity;
			case 34: return this.oilDensity;
			case 35: return this.waterDensity;
			case 36: return this.thermalExpansionCoefficientGasPhase;
			case 37: return this.thermalExpansionCoefficientLiquidPhase;
			case 38: return this.noSlipMixtureDensity;
			case 39: return this.slipMixtureDensity;
			case 40: return this.gasViscosity;
			case 41: return this.liquidViscosity;
			case 42: return this.liquidViscosityFromVolumeRatio;
			case 43: return this.oilViscosity;
			case 44: return this.waterViscosity;
			case 45: return this.noSlipMixtureViscosity;
			case 46: return this.liquidInversionWaterCut;
			case 47: return this.liveOilViscosity;
			case 48: return this.deadOilViscosity;
			case 49: return this.gasHeatCapacity;
			case 50: return this.oilHeatCapacity;
			case 51: return this.waterHeatCapacity;
			case 52: return this.liquidHeatCapacity;
			case 53: return this.noSlipMixtureHeatCapacity;
			case 54: return this.gasThermalConductivity;
			case 55: return this.oilThermalConductivity;
			case 56: return this.waterThermalConductivity;
			case 57: return this.liquidThermalConductivity;
			case 58: return this.noSlipMixtureThermalConductivity;
			case 59: return this.freeGasMassFlowrate;
			case 60: return this.liquidVolumetricFlowrate;
			case 61: return this.oilVolumetricFlowrate;
			case 62: return this.waterVolumetricFlowrate;
			case 63: return this.gasVolumetricFlowrateAtStockTankPAndT;
			case 64: return this.stockTankGasVolumetricFlowrateForSinglePhaseGasEquation;
			case 65: return this.totalVolumetricFlowrate;
			case 66: return this.gasVolumetricFlowrate;
			case 67: return this.oilCompressibilityAboveBubblePoint;
			case 68: return this.erosionalVelocity;
			case 69: return this.heatCapacityRatio;
			case 70: return this.sonicVelocity;
			case 71: return this.jouleThompsonCoefficient;
			case 72: return this.waterFVF;
			case 73: return this.liquidFVF;
			case 74: return this.oilFVF;
			case 75: return this.gasFVF;
			// Reached for any index below 0 or above 75. For example, Get(76) throws with the
			// message "Bad index 76 in Get()", and Get(-1) throws in the same way.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Stores a value at a schema position through the matching property setter. Each case
		/// unboxes with a cast to System.Double, which succeeds only for a boxed double. A null
		/// fieldValue throws NullReferenceException, and a boxed float, int or long throws
		/// InvalidCastException even when the number would fit. For example, Put(0, 1.5) sets
		/// mbPressure to 1.5, while Put(0, 1.5f) throws.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// The unboxing runs before the assignment, so a failed cast leaves the property at its
			// previous value.
			case 0: this.mbPressure = (System.Double)fieldValue; break;
			case 1: this.mbTemperature = (System.Double)fieldValue; break;
			case 2: this.totalMassFlowrate = (System.Double)fieldValue; break;
			case 3: this.totalLiquidFlowrate = (System.Double)fieldValue; break;
			case 4: this.totalOilFlowrate = (System.Double)fieldValue; break;
			case 5: this.aqueousLiquidMassFlowrate = (System.Double)fieldValue; break;
			case 6: this.liquidVolumeFraction = (System.Double)fieldValue; break;
			case 7: this.liquidMassFraction = (System.Double)fieldValue; break;
			case 8: this.liquidWaterMassFraction = (System.Double)fieldValue; break;
			case 9: this.waterCut = (System.Double)fieldValue; break;
			case 10: this.waterVolumeFractionInLiquid = (System.Double)fieldValue; break;
			case 11: this.oilVolumeFractionInLiquid = (System.Double)fieldValue; break;
			case 12: this.gasSpecificGravity = (System.Double)fieldValue; break;
			case 13: this.gasMolecularWeight = (System.Double)fieldValue; break;
			case 14: this.liquidSolutionGas = (System.Double)fieldValue; break;
			case 15: this.oilSolutionGas = (System.Double)fieldValue; break;
			case 16: this.waterSolutionGas = (System.Double)fieldValue; break;
			case 17: this.potentialLiquidSolutionGas = (System.Double)fieldValue; break;
			case 18: this.potentialOilSolutionGas = (System.Double)fieldValue; break;
			case 19: this.potentialWaterSolutionGas = (System.Double)fieldValue; break;
			case 20: this.bubblePointPressure = (System.Double)fieldValue; break;
			case 21: this.enthalpy = (System.Double)fieldValue; break;
			case 22: this.entropy = (System.Double)fieldValue; break;
			case 23: this.gasCompressibility = (System.Double)fieldValue; break;
			case 24: this.liquidCompressibility = (System.Double)fieldValue; break;
			case 25: this.oilCompressibility = (System.Double)fieldValue; break;
			case 26: this.waterCompressibility = (System.Double)fieldValue; break;
			case 27: this.liquidGasSurfaceTension = (System.Double)fieldValue; break;
			case 28: this.waterGasSurfaceTension = (System.Double)fieldValue; break;
			case 29: this.oilGasSurfaceTension = (System.Double)fieldValue; break;
			case 30: this.oilWaterSurfaceTension = (System.Double)fieldValue; break;
			case 31: this.oilFormationVolumeFactor = (System.Double)fieldValue; break;
			case 32: this.gasDensity = (System.Double)fieldValue; break;
			case 33: this.liquidDensity = (System.Double)fieldValue; break;
			case 34: this.oilDensity = (System.Double)fieldValue; break;
			case 35: this.waterDensity = (System.Double)fieldValue; break;
			case 36: this.thermalExpansionCoefficientGasPhase = (System.Double)fieldValue; break;
			case 37: this.thermalExpansionCoefficientLiquidPhase = (System.Double)fieldValue; break;
			case 38: this.noSlipMixtureDensity = (System.Double)fieldValue; break;
			case 39: this.slipMixtureDensity = (System.Double)fieldValue; break;
			case 40: this.gasViscosity = (System.Double)fieldValue; break;
			case 41: this.liquidViscosity = (System.Double)fieldValue; break;
			case 42: this.liquidViscosityFromVolumeRatio = (System.Double)fieldValue; break;
			case 43: this.oilViscosity = (System.Double)fieldValue; break;
			case 44: this.waterViscosity = (System.Double)fieldValue; break;
			case 45: this.noSlipMixtureViscosity = (System.Double)fieldValue; break;
			case 46: this.liquidInversionWaterCut = (System.Double)fieldValue; break;
			case 47: this.liveOilViscosity = (System.Double)fieldValue; break;
			case 48: this.deadOilViscosity = (System.Double)fieldValue; break;
			case 49: this.gasHeatCapacity = (System.Double)fieldValue; break;
			case 50: this.oilHeatCapacity = (System.Double)fieldValue; break;
			case 51: this.waterHeatCapacity = (System.Double)fieldValue; break;
			case 52: this.liquidHeatCapacity = (System.Double)fieldValue; break;
			case 53: this.noSlipMixtureHeatCapacity = (System.Double)fieldValue; break;
			case 54: this.gasThermalConductivity = (System.Double)fieldValue; break;
			case 55: this.oilThermalConductivity = (System.Double)fieldValue; break;
			case 56: this.waterThermalConductivity = (System.Double)fieldValue; break;
			case 57: this.liquidThermalConductivity = (System.Double)fieldValue; break;
			case 58: this.noSlipMixtureThermalConductivity = (System.Double)fieldValue; break;
			case 59: this.freeGasMassFlowrate = (System.Double)fieldValue; break;
			case 60: this.liquidVolumetricFlowrate = (System.Double)fieldValue; break;
			case 61: this.oilVolumetricFlowrate = (System.Double)fieldValue; break;
			case 62: this.waterVolumetricFlowrate = (System.Double)fieldValue; break;
			case 63: this.gasVolumetricFlowrateAtStockTankPAndT = (System.Double)fieldValue; break;
			case 64: this.stockTankGasVolumetricFlowrateForSinglePhaseGasEquation = (System.Double)fieldValue; break;
			case 65: this.totalVolumetricFlowrate = (System.Double)fieldValue; break;
			case 66: this.gasVolumetricFlowrate = (System.Double)fieldValue; break;
			case 67: this.oilCompressibilityAboveBubblePoint = (System.Double)fieldValue; break;
			case 68: this.erosionalVelocity = (System.Double)fieldValue; break;
			case 69: this.heatCapacityRatio = (System.Double)fieldValue; break;
			case 70: this.sonicVelocity = (System.Double)fieldValue; break;
			case 71: this.jouleThompsonCoefficient = (System.Double)fieldValue; break;
			case 72: this.waterFVF = (System.Double)fieldValue; break;
			case 73: this.liquidFVF = (System.Double)fieldValue; break;
			case 74: this.oilFVF = (System.Double)fieldValue; break;
			case 75: this.gasFVF = (System.Double)fieldValue; break;
			// An index outside 0 to 75 throws without changing any property. The message names
			// Put(), which tells it apart from the matching failure in Get.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
