namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record that wraps one calculation request, named by type, with the engine options; it
	/// holds the request fields that the client services fill.
	/// </summary>
	public class SimulationRequestMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""SimulationRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""SimulationType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""PTProfile"",""GasLift"",""DIP"",""GasLiftResponse"",""NetworkSimulation"",""ModelQuery"",""WellCurves"",""NodalAnalysis"",""GasLiftDiagnostics"",""SingleBranchModelQuery"",""NetworkPostProcess"",""SingleBranchPostProcess""]}},{""name"":""options"",""type"":{""type"":""array"",""items"":""string""}},{""name"":""pt_profile_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""PTProfileRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""inlet_pressure"",""type"":""double""},{""name"":""outlet_pressure"",""type"":""double""},{""name"":""flowrate"",""type"":{""type"":""record"",""name"":""Flowrate"",""namespace"":""Velroren.Production.EngineService.Fluid"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""FlowrateType"",""namespace"":""Velroren.Production.EngineService.Fluid"",""symbols"":[""Liquid"",""Gas"",""Mass""]}},{""name"":""flowrate"",""type"":""double""}]}},{""name"":""sensitivity"",""type"":""boolean""},{""name"":""result_equipment_ids"",""type"":[""null"",{""type"":""array"",""items"":""int""}]},{""name"":""stream_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""StreamResultsAtEquipmentRequest"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""StreamResultType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""Inlet"",""Outlet"",""All""]}},{""name"":""equipment_label"",""type"":""string""}]}}}]}]},{""name"":""gas_lift_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""GasLiftDesignRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""dipRequestMessage"",""type"":{""type"":""record"",""name"":""DIPRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""productionProfileType"",""type"":{""type"":""enum"",""name"":""ProductionProfileType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""ProductionProfile"",""EquilibriumCurve""]}},{""name"":""calculationMode"",""type"":{""type"":""enum"",""name"":""CalculationMode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""CalculateReservoirPressure"",""CalculateLiquidProductionRate"",""CalculateInjectionGasPressure"",""CalculateInjectionGasRate""]}},{""name"":""injectionGas"",""type"":{""type"":""record"",""name"":""InjectionGas"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gasInjectionRate"",""type"":""double""},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""casingHeadPressure"",""type"":""double""},{""name"":""kickoffPressure"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""}]}},{""name"":""reservoirPressure"",""type"":""double""},{""name"":""tubingHeadPressure"",""type"":""double""},{""name"":""liquidFlowrate"",""type"":""double""},{""name"":""maxTVD"",""type"":""double""},{""name"":""minValveInjectionDP"",""type"":""double""},{""name"":""useExistingSpacing"",""type"":""boolean""}]}},{""name"":""unloadingFluid"",""type"":{""type"":""record"",""name"":""UnloadingFluid"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locationType"",""type"":{""type"":""enum"",""name"":""UnloadingFluidLocationType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Surface"",""Calculate"",""Specified""]}},{""name"":""gradient"",""type"":""double""},{""name"":""fluidlevel"",""type"":""double""}]}},{""name"":""designType"",""type"":{""type"":""enum"",""name"":""DesignType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""IPO_Surface_Close"",""IPO_PT_MIN_MAX"",""PPO_Design""]}},{""name"":""unloadingValveType"",""type"":{""type"":""enum"",""name"":""ValveType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""IPO"",""PPO_N"",""PPO_S"",""ORIFICE""]}},{""name"":""operatingValveType"",""type"":""ValveType""},{""name"":""spacingType"",""type"":{""type"":""enum"",""name"":""SpacingType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""New"",""UseExisting""]}},{""name"":""topValveTemperatureProfile"",""type"":{""type"":""enum"",""name"":""ValveTemperatureProfile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Ambient"",""Production"",""Injection"",""Unloading""]}},{""name"":""valveTemperatureProfile"",""type"":""ValveTemperatureProfile""},{""name"":""minUnloadingLiquidFlowrate"",""type"":""double""},{""name"":""unloadingOutletPressure"",""type"":""double""},{""name"":""minimumValveSpacing"",""type"":""double""},{""name"":""minPortSize"",""type"":""double""},{""name"":""valveLocatingDP"",""type"":""double""},{""name"":""wellheadDepth"",""type"":""double""},{""name"":""pressureProfileAtOperatingDepth"",""type"":{""type"":""enum"",""name"":""PressureProfileAtOperatingDepth"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Pi"",""Pp""]}},{""name"":""pressureAtProductionProfile"",""type"":{""type"":""enum"",""name"":""PressureAtProductionProfile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Pvo"",""Pvc""]}},{""name"":""operatingValveDP"",""type"":""double""},{""name"":""surfaceOffsetPercent"",""type"":""double""},{""name"":""handleSurfaceOffsetAsPercent"",""type"":""boolean""},{""name"":""transferFactor"",""type"":{""type"":""record"",""name"":""TransferFactor"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""TransferFactorType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""PercentOfProductionPressure"",""PercentOfPressureDifference""]}},{""name"":""percent"",""type"":""double""}]}},{""name"":""surfaceClosingPressureDrop"",""type"":""double""},{""name"":""minimumSurfaceOpenPressureDrop"",""type"":""double""},{""name"":""useBracketing"",""type"":""boolean""},{""name"":""bracketingSpacing"",""type"":""double""},{""name"":""temperatureCorrectionMethod"",""type"":{""type"":""enum"",""name"":""TemperatureCorrectionMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Winkler_Eads"",""DAK_Sutton""]}},{""name"":""testRackTemperature"",""type"":""double""},{""name"":""valves"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ValveDesc"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""uniqueId"",""type"":""int""},{""name"":""manufacturer"",""type"":""string""},{""name"":""series"",""type"":""string""},{""name"":""type"",""type"":""ValveType""},{""name"":""valveSize"",""type"":""double""},{""name"":""portSize"",""type"":""double""},{""name"":""portArea"",""type"":""double""},{""name"":""bellowArea"",""type"":""double""},{""name"":""dischargeCoefficient"",""type"":""double""},{""name"":""differentialPressureToFullyOpen"",""type"":""double""}]}}},{""name"":""redesignItems"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""RedesignItem"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""depth"",""type"":""double""},{""name"":""valve"",""type"":[""null"",""ValveDesc""]},{""name"":""testRackTemperature"",""type"":""double""}]}}}]}]},{""name"":""dip_request_message"",""default"":null,""type"":[""null"",""DIPRequestMessage""]},{""name"":""glr_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""GLRRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""mode"",""type"":{""type"":""enum"",""name"":""GLResponseMode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""CHPvsQinj"",""DPvsQinj""]}},{""name"":""value"",""type"":""double""},{""name"":""alpha"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""beta"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""},{""name"":""reservoirPressure"",""type"":""double""},{""name"":""tubingHeadPressure"",""type"":""double""},{""name"":""maxTVD"",""type"":""double""},{""name"":""useExistingSpacing"",""type"":""boolean""}]}]},{""name"":""network_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""NetworkSimulationRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[]}]},{""name"":""nodal_analysis_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""NodalAnalysisRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[]}]},{""name"":""gl_diagnostics_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""GasLiftDiagnosticsRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""diagnosticsType"",""type"":{""type"":""enum"",""name"":""DiagnosticsType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""FixedInjectionPressure"",""FixedInjectionRate"",""FixedInjectionPressureAndRate""]}},{""name"":""throttlingType"",""type"":{""type"":""enum"",""name"":""ThrottlingType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Auto"",""On"",""Of""]}},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasPressureAtSurface"",""type"":""double""},{""name"":""targetInjectionRate"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""},{""name"":""tubingHeadPressure"",""type"":""double""}]}]},{""name"":""well_curves_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""WellCurvesRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""well_curves_file_name"",""type"":{""type"":""array"",""items"":""string""}}]}]},{""name"":""post_process_request_message"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""PostProcessRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[]}]},{""name"":""model_changes"",""default"":null,""type"":[""null"",{""type"":""array"",""items"":{""type"":""record"",""name"":""SingleBranchModelChange"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[]}}]}]}");
		private SimulationType _type;
		private IList<string> _options;
		private PTProfileRequestMessage _pt_profile_request_message;
		private GasLiftDesignRequestMessage _gas_lift_request_message;
		private DIPRequestMessage _dip_request_message;
		private GLRRequestMessage _glr_request_message;
		private NetworkSimulationRequestMessage _network_request_message;
		private NodalAnalysisRequestMessage _nodal_analysis_request_message;
		private GasLiftDiagnosticsRequestMessage _gl_diagnostics_request_message;
		private WellCurvesRequestMessage _well_curves_request_message;
		private PostProcessRequestMessage _post_process_request_message;
		private IList<SingleBranchModelChange> _model_changes;
		public virtual Schema Schema
		{
			get
			{
				return SimulationRequestMessage._SCHEMA;
			}
		}
		public SimulationType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		public IList<string> options
		{
			get
			{
				return this._options;
			}
			set
			{
				this._options = value;
			}
		}
		public PTProfileRequestMessage pt_profile_request_message
		{
			get
			{
				return this._pt_profile_request_message;
			}
			set
			{
				this._pt_profile_request_message = value;
			}
		}
		public GasLiftDesignRequestMessage gas_lift_request_message
		{
			get
			{
				return this._gas_lift_request_message;
			}
			set
			{
				this._gas_lift_request_message = value;
			}
		}
		public DIPRequestMessage dip_request_message
		{
			get
			{
				return this._dip_request_message;
			}
			set
			{
				this._dip_request_message = value;
			}
		}
		public GLRRequestMessage glr_request_message
		{
			get
			{
				return this._glr_request_message;
			}
			set
			{
				this._glr_request_message = value;
			}
		}
		public NetworkSimulationRequestMessage network_request_message
		{
			get
			{
				return this._network_request_message;
			}
			set
			{
				this._network_request_message = value;
			}
		}
		public NodalAnalysisRequestMessage nodal_analysis_request_message
		{
			get
			{
				return this._nodal_analysis_request_message;
			}
			set
			{
				this._nodal_analysis_request_message = value;
			}
		}
		public GasLiftDiagnosticsRequestMessage gl_diagnostics_request_message
		{
			get
			{
				return this._gl_diagnostics_request_message;
			}
			set
			{
				this._gl_diagnostics_request_message = value;
			}
		}
		public WellCurvesRequestMessage well_curves_request_message
		{
			get
			{
				return this._well_curves_request_message;
			}
			set
			{
				this._well_curves_request_message = value;
			}
		}
		public PostProcessRequestMessage post_process_request_message
		{
			get
			{
				return this._post_process_request_message;
			}
			set
			{
				this._post_process_request_message = value;
			}
		}
		public IList<SingleBranchModelChange> model_changes
		{
			get
			{
				return this._model_changes;
			}
			set
			{
				this._model_changes = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.type;
				case 1: return this.options;
				case 2: return this.pt_profile_request_message;
				case 3: return this.gas_lift_request_message;
				case 4: return this.dip_request_message;
				case 5: return this.glr_request_message;
				case 6: return this.network_request_message;
				case 7: return this.nodal_analysis_request_message;
				case 8: return this.gl_diagnostics_request_message;
				case 9: return this.well_curves_request_message;
				case 10: return this.post_process_request_message;
				case 11: return this.model_changes;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.type = (SimulationType)fieldValue; break;
				case 1: this.options = (IList<string>)fieldValue; break;
				case 2: this.pt_profile_request_message = (PTProfileRequestMessage)fieldValue; break;
				case 3: this.gas_lift_request_message = (GasLiftDesignRequestMessage)fieldValue; break;
				case 4: this.dip_request_message = (DIPRequestMessage)fieldValue; break;
				case 5: this.glr_request_message = (GLRRequestMessage)fieldValue; break;
				case 6: this.network_request_message = (NetworkSimulationRequestMessage)fieldValue; break;
				case 7: this.nodal_analysis_request_message = (NodalAnalysisRequestMessage)fieldValue; break;
				case 8: this.gl_diagnostics_request_message = (GasLiftDiagnosticsRequestMessage)fieldValue; break;
				case 9: this.well_curves_request_message = (WellCurvesRequestMessage)fieldValue; break;
				case 10: this.post_process_request_message = (PostProcessRequestMessage)fieldValue; break;
				case 11: this.model_changes = (IList<SingleBranchModelChange>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
