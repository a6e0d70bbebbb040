/*
 * Carries the inputs of a gas lift design request as an Avro specific record with 28 fields. These
 * are a nested DIPRequestMessage, an UnloadingFluid record, a set of enum choices (design, valve
 * types, spacing, temperature profiles, correction method), numeric limits and pressure drops, a
 * TransferFactor, and lists of ValveDesc and RedesignItem entries. The parsed schema in _SCHEMA
 * fixes each field's position, and Get and Put translate positions 0 to 27 into the matching
 * properties for Avro's reader and writer. No property checks its value or relates it to another;
 * each setter stores what it is given.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class GasLiftDesignRequestMessage : ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the type is first used, and a parse failure surfaces as a
		/// TypeInitializationException there. Each named type is declared where it first occurs and
		/// referenced by name afterwards. ValveType is declared under unloadingValveType and reused
		/// by operatingValveType and ValveDesc.type. ValveTemperatureProfile is declared under
		/// topValveTemperatureProfile, and ValveDesc under valves before RedesignItem.valve uses
		/// it. Moving a field ahead of the one that declares its type therefore requires moving the
		/// declaration with it.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GasLiftDesignRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""dipRequestMessage"",""type"":{""type"":""record"",""name"":""DIPRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""productionProfileType"",""type"":{""type"":""enum"",""name"":""ProductionProfileType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""ProductionProfile"",""EquilibriumCurve""]}},{""name"":""calculationMode"",""type"":{""type"":""enum"",""name"":""CalculationMode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""CalculateReservoirPressure"",""CalculateLiquidProductionRate"",""CalculateInjectionGasPressure"",""CalculateInjectionGasRate""]}},{""name"":""injectionGas"",""type"":{""type"":""record"",""name"":""InjectionGas"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gasInjectionRate"",""type"":""double""},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""casingHeadPressure"",""type"":""double""},{""name"":""kickoffPressure"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""}]}},{""name"":""reservoirPressure"",""type"":""double""},{""name"":""tubingHeadPressure"",""type"":""double""},{""name"":""liquidFlowrate"",""type"":""double""},{""name"":""maxTVD"",""type"":""double""},{""name"":""minValveInjectionDP"",""type"":""double""},{""name"":""useExistingSpacing"",""type"":""boolean""}]}},{""name"":""unloadingFluid"",""type"":{""type"":""record"",""name"":""UnloadingFluid"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locationType"",""type"":{""type"":""enum"",""name"":""UnloadingFluidLocationType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Surface"",""Calculate"",""Specified""]}},{""name"":""gradient"",""type"":""double""},{""name"":""fluidlevel"",""type"":""double""}]}},{""name"":""designType"",""type"":{""type"":""enum"",""name"":""DesignType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""IPO_Surface_Close"",""IPO_PT_MIN_MAX"",""PPO_Design""]}},{""name"":""unloadingValveType"",""type"":{""type"":""enum"",""name"":""ValveType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""IPO"",""PPO_N"",""PPO_S"",""ORIFICE""]}},{""name"":""operatingValveType"",""type"":""ValveType""},{""name"":""spacingType"",""type"":{""type"":""enum"",""name"":""SpacingType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""New"",""UseExisting""]}},{""name"":""topValveTemperatureProfile"",""type"":{""type"":""enum"",""name"":""ValveTemperatureProfile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Ambient"",""Production"",""Injection"",""Unloading""]}},{""name"":""valveTemperatureProfile"",""type"":""ValveTemperatureProfile""},{""name"":""minUnloadingLiquidFlowrate"",""type"":""double""},{""name"":""unloadingOutletPressure"",""type"":""double""},{""name"":""minimumValveSpacing"",""type"":""double""},{""name"":""minPortSize"",""type"":""double""},{""name"":""valveLocatingDP"",""type"":""double""},{""name"":""wellheadDepth"",""type"":""double""},{""name"":""pressureProfileAtOperatingDepth"",""type"":{""type"":""enum"",""name"":""PressureProfileAtOperatingDepth"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Pi"",""Pp""]}},{""name"":""pressureAtProductionProfile"",""type"":{""type"":""enum"",""name"":""PressureAtProductionProfile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Pvo"",""Pvc""]}},{""name"":""operatingValveDP"",""type"":""double""},{""name"":""surfaceOffsetPercent"",""type"":""double""},{""name"":""handleSurfaceOffsetAsPercent"",""type"":""boolean""},{""name"":""transferFactor"",""type"":{""type"":""record"",""name"":""TransferFactor"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""TransferFactorType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""PercentOfProductionPressure"",""PercentOfPressureDifference""]}},{""name"":""percent"",""type"":""double""}]}},{""name"":""surfaceClosingPressureDrop"",""type"":""double""},{""name"":""minimumSurfaceOpenPressureDrop"",""type"":""double""},{""name"":""useBracketing"",""type"":""boolean""},{""name"":""bracketingSpacing"",""type"":""double""},{""name"":""temperatureCorrectionMethod"",""type"":{""type"":""enum"",""name"":""TemperatureCorrectionMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Winkler_Eads"",""DAK_Sutton""]}},{""name"":""testRackTemperature"",""type"":""double""},{""name"":""valves"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ValveDesc"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""uniqueId"",""type"":""int""},{""name"":""manufacturer"",""type"":""string""},{""name"":""series"",""type"":""string""},{""name"":""type"",""type"":""ValveType""},{""name"":""valveSize"",""type"":""double""},{""name"":""portSize"",""type"":""double""},{""name"":""portArea"",""type"":""double""},{""name"":""bellowArea"",""type"":""double""},{""name"":""dischargeCoefficient"",""type"":""double""},{""name"":""differentialPressureToFullyOpen"",""type"":""double""}]}}},{""name"":""redesignItems"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""RedesignItem"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""depth"",""type"":""double""},{""name"":""valve"",""type"":[""null"",""ValveDesc""]},{""name"":""testRackTemperature"",""type"":""double""}]}}}]}");
		/// <summary>
		/// The nested DIP record holds reservoir and tubing head pressures, a liquid flow rate,
		/// maxTVD, minValveInjectionDP, an InjectionGas record, a production profile type and one
		/// of four calculation modes. It also has its own useExistingSpacing flag, which this class
		/// never compares with spacingType.
		/// </summary>
		private DIPRequestMessage _dipRequestMessage;
		/// <summary>
		/// UnloadingFluid pairs a location type of Surface, Calculate or Specified with a gradient
		/// and a fluid level.
		/// </summary>
		private UnloadingFluid _unloadingFluid;
		/// <summary>
		/// This field and the other enum, double and boolean fields hold zero, false or the enum's
		/// zero value until Put or a setter assigns them. The record and list fields start as null.
		/// </summary>
		private DesignType _designType;
		/// <summary>
		/// The unloading and operating valve types share the four-symbol ValveType enum, and each
		/// ValveDesc in valves also carries its own ValveType.
		/// </summary>
		private ValveType _unloadingValveType;
		private ValveType _operatingValveType;
		/// <summary>
		/// Set independently of the useExistingSpacing flag inside dipRequestMessage.
		/// </summary>
		private SpacingType _spacingType;
		/// <summary>
		/// Two settings of the same ValveTemperatureProfile enum, stored separately and never set
		/// from one another.
		/// </summary>
		private ValveTemperatureProfile _topValveTemperatureProfile;
		private ValveTemperatureProfile _valveTemperatureProfile;
		private System.Double _minUnloadingLiquidFlowrate;
		private System.Double _unloadingOutletPressure;
		private System.Double _minimumValveSpacing;
		private System.Double _minPortSize;
		private System.Double _valveLocatingDP;
		private System.Double _wellheadDepth;
		/// <summary>
		/// This and the next field are each two-symbol enums in the schema, read and written only
		/// through their properties and positions 14 and 15.
		/// </summary>
		private PressureProfileAtOperatingDepth _pressureProfileAtOperatingDepth;
		private PressureAtProductionProfile _pressureAtProductionProfile;
		private System.Double _operatingValveDP;
		/// <summary>
		/// surfaceOffsetPercent and handleSurfaceOffsetAsPercent are stored separately; this class
		/// applies neither one to the other.
		/// </summary>
		private System.Double _surfaceOffsetPercent;
		private System.Boolean _handleSurfaceOffsetAsPercent;
		/// <summary>
		/// TransferFactor pairs a type of PercentOfProductionPressure or
		/// PercentOfPressureDifference with a percent value.
		/// </summary>
		private TransferFactor _transferFactor;
		private System.Double _surfaceClosingPressureDrop;
		private System.Double _minimumSurfaceOpenPressureDrop;
		/// <summary>
		/// useBracketing and bracketingSpacing are stored separately, and bracketingSpacing keeps
		/// its value whatever the flag holds.
		/// </summary>
		private System.Boolean _useBracketing;
		private System.Double _bracketingSpacing;
		private TemperatureCorrectionMethod _temperatureCorrectionMethod;
		/// <summary>
		/// The top-level test rack temperature, separate from the testRackTemperature that each
		/// RedesignItem carries.
		/// </summary>
		private System.Double _testRackTemperature;
		/// <summary>
		/// Each ValveDesc holds an int uniqueId, manufacturer and series strings, a ValveType,
		/// valve and port sizes, port and bellow areas, a discharge coefficient and a differential
		/// pressure to fully open.
		/// </summary>
		private IList<ValveDesc> _valves;
		/// <summary>
		/// Each RedesignItem holds a depth, a valve that the schema's null union allows to be
		/// absent, and its own test rack temperature, so readers of these items must handle a null
		/// valve.
		/// </summary>
		private IList<RedesignItem> _redesignItems;
		public virtual Schema Schema
		{
			get
			{
				return GasLiftDesignRequestMessage._SCHEMA;
			}
		}
		/// <summary>
		/// The setter stores the caller's reference, so later changes to that DIPRequestMessage
		/// object are seen through this record.
		/// </summary>
		public DIPRequestMessage dipRequestMessage
		{
			get
			{
				return this._dipRequestMessage;
			}
			set
			{
				this._dipRequestMessage = value;
			}
		}
		public UnloadingFluid unloadingFluid
		{
			get
			{
				return this._unloadingFluid;
			}
			set
			{
				this._unloadingFluid = value;
			}
		}
		public DesignType designType
		{
			get
			{
				return this._designType;
			}
			set
			{
				this._designType = value;
			}
		}
		public ValveType unloadingValveType
		{
			get
			{
				return this._unloadingValveType;
			}
			set
			{
				this._unloadingValveType = value;
			}
		}
		public ValveType operatingValveType
		{
			get
			{
				return this._operatingValveType;
			}
			set
			{
				this._operatingValveType = value;
			}
		}
		public SpacingType spacingType
		{
			get
			{
				return this._spacingType;
			}
			set
			{
				this._spacingType = value;
			}
		}
		public ValveTemperatureProfile topValveTemperatureProfile
		{
			get
			{
				return this._topValveTemperatureProfile;
			}
			set
			{
				this._topValveTemperatureProfile = value;
			}
		}
		public ValveTemperatureProfile valveTemperatureProfile
		{
			get
			{
				return this._valveTemperatureProfile;
			}
			set
			{
				this._valveTemperatureProfile = value;
			}
		}
		public System.Double minUnloadingLiquidFlowrate
		{
			get
			{
				return this._minUnloadingLiquidFlowrate;
			}
			set
			{
				this._minUnloadingLiquidFlowrate = value;
			}
		}
		public System.Double unloadingOutletPressure
		{
			get
			{
				return this._unloadingOutletPressure;
			}
			set
			{
				this._unloadingOutletPressure = value;
			}
		}
		public System.Double minimumValveSpacing
		{
			get
			{
				return this._minimumValveSpacing;
			}
			set
			{
				this._minimumValveSpacing = value;
			}
		}
		public System.Double minPortSize
		{
			get
			{
				return this._minPortSize;
			}
			set
			{
				this._minPortSize = value;
			}
		}
		public System.Double valveLocatingDP
		{
			get
			{
				return this._valveLocatingDP;
			}
			set
			{
				this._valveLocatingDP = value;
			}
		}
		public System.Double wellheadDepth
		{
			get
			{
				return this._wellheadDepth;
			}
			set
			{
				this._wellheadDepth = value;
			}
		}
		public PressureProfileAtOperatingDepth pressureProfileAtOperatingDepth
		{
			get
			{
				return this._pressureProfileAtOperatingDepth;
			}
			set
			{
				this._pressureProfileAtOperatingDepth = value;
			}
		}
		public PressureAtProductionProfile pressureAtProductionProfile
		{
			get
			{
				return this._pressureAtProductionProfile;
			}
			set
			{
				this._pressureAtProductionProfile = value;
			}
		}
		public System.Double operatingValveDP
		{
			get
			{
				return this._operatingValveDP;
			}
			set
			{
				this._operatingValveDP = value;
			}
		}
		public System.Double surfaceOffsetPercent
		{
			get
			{
				return this._surfaceOffsetPercent;
			}
			set
			{
				this._surfaceOffsetPercent = value;
			}
		}
		public System.Boolean handleSurfaceOffsetAsPercent
		{
			get
			{
				return this._handleSurfaceOffsetAsPercent;
			}
			set
			{
				this._handleSurfaceOffsetAsPercent = value;
			}
		}
		/// <summary>
		/// Stores the caller's TransferFactor reference; the percent inside is not range-checked
		/// here.
		/// </summary>
		public TransferFactor transferFactor
		{
			get
			{
				return this._transferFactor;
			}
			set
			{
				this._transferFactor = value;
			}
		}
		public System.Double surfaceClosingPressureDrop
		{
			get
			{
				return this._surfaceClosingPressureDrop;
			}
			set
			{
				this._surfaceClosingPressureDrop = value;
			}
		}
		public System.Double minimumSurfaceOpenPressureDrop
		{
			get
			{
				return this._minimumSurfaceOpenPressureDrop;
			}
			set
			{
				this._minimumSurfaceOpenPressureDrop = value;
			}
		}
		public System.Boolean useBracketing
		{
			get
			{
				return this._useBracketing;
			}
			set
			{
				this._useBracketing = value;
			}
		}
		public System.Double bracketingSpacing
		{
			get
			{
				return this._bracketingSpacing;
			}
			set
			{
				this._bracketingSpacing = value;
			}
		}
		public TemperatureCorrectionMethod temperatureCorrectionMethod
		{
			get
			{
				return this._temperatureCorrectionMethod;
			}
			set
			{
				this._temperatureCorrectionMethod = value;
			}
		}
		public System.Double testRackTemperature
		{
			get
			{
				return this._testRackTemperature;
			}
			set
			{
				this._testRackTemperature = value;
			}
		}
		/// <summary>
		/// Both list setters keep the caller's list itself rather than a copy, so items added
		/// afterwards appear in this record and in anything serialized from it.
		/// </summary>
		public IList<ValveDesc> valves
		{
			get
			{
				return this._valves;
			}
			set
			{
				this._valves = value;
			}
		}
		public IList<RedesignItem> redesignItems
		{
			get
			{
				return this._redesignItems;
			}
			set
			{
				this._redesignItems = value;
			}
		}
		/// <summary>
		/// Value-type fields come back boxed, so callers receive a copy. The nested records and
		/// lists come back as the references this record holds, so changing them changes the
		/// record. An index outside 0 to 27 throws AvroRuntimeException naming the index.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0:
				return this.dipRequestMessage;
			case 1:
				return this.unloadingFluid;
			case 2:
				return this.designType;
			case 3:
				return this.unloadingValveType;
			case 4:
				return this.operatingValveType;
			case 5:
				return this.spacingType;
			case 6:
				return this.topValveTemperatureProfile;
			case 7:
				return this.valveTemperatureProfile;
			case 8:
				return this.minUnloadingLiquidFlowrate;
			case 9:
				return this.unloadingOutletPressure;
			case 10:
				return this.minimumValveSpacing;
			case 11:
				return this.minPortSize;
			case 12:
				return this.valveLocatingDP;
			case 13:
				return this.wellheadDepth;
			case 14:
				return this.pressureProfileAtOperatingDepth;
			case 15:
				return this.pressureAtProductionProfile;
			case 16:
				return this.operatingValveDP;
			case 17:
				return this.surfaceOffsetPercent;
			case 18:
				return this.handleSurfaceOffsetAsPercent;
			case 19:
				return this.transferFactor;
			case 20:
				return this.surfaceClosingPressureDrop;
			case 21:
				return this.minimumSurfaceOpenPressureDrop;
			case 22:
				return this.useBracketing;
			case 23:
				return this.bracketingSpacing;
			case 24:
				return this.temperatureCorrectionMethod;
			case 25:
				return this.testRackTemperature;
			case 26:
				return this.valves;
			case 27:
				return this.redesignItems;
			default:
				throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Each case casts or unboxes the object to the property's type, and the case numbers must
		/// track the schema's field order. A double field needs an exact Double: Put(8, 5) with a
		/// boxed int throws InvalidCastException, while Put(8, 5.0) stores 5.0.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0:
				// Null passed here, or for the other record and list positions, is stored as-is.
				// Null passed for any enum, double or boolean position throws
				// NullReferenceException on unboxing.
				this.dipRequestMessage = (DIPRequestMessage)fieldValue;
				break;
			case 1:
				this.unloadingFluid = (UnloadingFluid)fieldValue;
				break;
			case 2:
				this.designType = (DesignType)fieldValue;
				break;
			case 3:
				this.unloadingValveType = (ValveType)fieldValue;
				break;
			case 4:
				this.operatingValveType = (ValveType)fieldValue;
				break;
			case 5:
				this.spacingType = (SpacingType)fieldValue;
				break;
			case 6:
				this.topValveTemperatureProfile = (ValveTemperatureProfile)fieldValue;
				break;
			case 7:
				this.valveTemperatureProfile = (ValveTemperatureProfile)fieldValue;
				break;
			case 8:
				this.minUnloadingLiquidFlowrate = (System.Double)fieldValue;
				break;
			case 9:
				this.unloadingOutletPressure = (System.Double)fieldValue;
				break;
			case 10:
				this.minimumValveSpacing = (System.Double)fieldValue;
				break;
			case 11:
				this.minPortSize = (System.Double)fieldValue;
				break;
			case 12:
				this.valveLocatingDP = (System.Double)fieldValue;
				break;
			case 13:
				this.wellheadDepth = (System.Double)fieldValue;
				break;
			case 14:
				this.pressureProfileAtOperatingDepth = (PressureProfileAtOperatingDepth)fieldValue;
				break;
			case 15:
				this.pressureAtProductionProfile = (PressureAtProductionProfile)fieldValue;
				break;
			case 16:
				this.operatingValveDP = (System.Double)fieldValue;
				break;
			case 17:
				this.surfaceOffsetPercent = (System.Double)fieldValue;
				break;
			case 18:
				this.handleSurfaceOffsetAsPercent = (System.Boolean)fieldValue;
				break;
			case 19:
				this.transferFactor = (TransferFactor)fieldValue;
				break;
			case 20:
				this.surfaceClosingPressureDrop = (System.Double)fieldValue;
				break;
			case 21:
				this.minimumSurfaceOpenPressureDrop = (System.Double)fieldValue;
				break;
			case 22:
				this.useBracketing = (System.Boolean)fieldValue;
				break;
			case 23:
				this.bracketingSpacing = (System.Double)fieldValue;
				break;
			case 24:
				this.temperatureCorrectionMethod = (TemperatureCorrectionMethod)fieldValue;
				break;
			case 25:
				this.testRackTemperature = (System.Double)fieldValue;
				break;
			case 26:
				// Casts to IList<ValveDesc>, so the object passed must implement that interface;
				// an IList of another element type throws InvalidCastException.
				this.valves = (IList<ValveDesc>)fieldValue;
				break;
			case 27:
				this.redesignItems = (IList<RedesignItem>)fieldValue;
				break;
			default:
				throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
	}
}
