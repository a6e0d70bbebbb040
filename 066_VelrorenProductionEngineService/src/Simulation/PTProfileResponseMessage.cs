namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record PTProfileResponseMessage, with the schema its parent messages embed for it.
	/// </summary>
	public class PTProfileResponseMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""PTProfileResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""directory"",""type"":{""type"":""record"",""name"":""Directory"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}}},{""name"":""equipment_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""category"",""type"":""string""}]}}}]}},{""name"":""value"",""type"":""double""},{""name"":""results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}},{""name"":""case_results"",""type"":{""type"":""record"",""name"":""SingleBranchCaseResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""directory"",""type"":""Velroren.Production.EngineService.Simulation.Directory""},{""name"":""case_group_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""CaseGroupResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_group_name"",""type"":""string""},{""name"":""line_type"",""type"":{""type"":""enum"",""name"":""CaseGroupLineType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""DiscretePoints"",""Continuous"",""Dashed""]}},{""name"":""case_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""CaseResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_name"",""type"":""string""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.EquipmentResults""}},{""name"":""pump_performance"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PumpPerformanceData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""operating_condition"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""pump_performance_curves"",""type"":{""type"":""record"",""name"":""DataSet"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""label"",""type"":""string""},{""name"":""data_tables"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""DataTable"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""parameter_values"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""data_columns"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}]}}}]}}}]}}}]}},{""name"":""stream_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""StreamResultsAtEquipmentResponse"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""StreamResultType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""Inlet"",""Outlet"",""All""]}},{""name"":""equipment_label"",""type"":""string""},{""name"":""streams"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""FluidStream"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""rate"",""type"":{""type"":""record"",""name"":""Flowrate"",""namespace"":""Velroren.Production.EngineService.Fluid"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""FlowrateType"",""namespace"":""Velroren.Production.EngineService.Fluid"",""symbols"":[""Liquid"",""Gas"",""Mass""]}},{""name"":""flowrate"",""type"":""double""}]}},{""name"":""pressure"",""type"":""double""},{""name"":""temperature"",""type"":""double""},{""name"":""enthalpy"",""type"":""double""},{""name"":""flowing"",""type"":{""type"":""record"",""name"":""FlowingStreamResults"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""mbPressure"",""type"":""double""},{""name"":""mbTemperature"",""type"":""double""},{""name"":""totalMassFlowrate"",""type"":""double""},{""name"":""totalLiquidFlowrate"",""type"":""double""},{""name"":""totalOilFlowrate"",""type"":""double""},{""name"":""aqueousLiquidMassFlowrate"",""type"":""double""},{""name"":""liquidVolumeFraction"",""type"":""double""},{""name"":""liquidMassFraction"",""type"":""double""},{""name"":""liquidWaterMassFraction"",""type"":""double""},{""name"":""waterCut"",""type"":""double""},{""name"":""waterVolumeFractionInLiquid"",""type"":""double""},{""name"":""oilVolumeFractionInLiquid"",""type"":""double""},{""name"":""gasSpecificGravity"",""type"":""double""},{""name"":""gasMolecularWeight"",""type"":""double""},{""name"":""liquidSolutionGas"",""type"":""double""},{""name"":""oilSolutionGas"",""type"":""double""},{""name"":""waterSolutionGas"",""type"":""double""},{""name"":""potentialLiquidSolutionGas"",""type"":""double""},{""name"":""potentialOilSolutionGas"",""type"":""double""},{""name"":""potentialWaterSolutionGas"",""type"":""double""},{""name"":""bubblePointPressure"",""type"":""double""},{""name"":""enthalpy"",""type"":""double""},{""name"":""entropy"",""type"":""double""},{""name"":""gasCompressibility"",""type"":""double""},{""name"":""liquidCompressibility"",""type"":""double""},{""name"":""oilCompressibility"",""type"":""double""},{""name"":""waterCompressibility"",""type"":""double""},{""name"":""liquidGasSurfaceTension"",""type"":""double""},{""name"":""waterGasSurfaceTension"",""type"":""double""},{""name"":""oilGasSurfaceTension"",""type"":""double""},{""name"":""oilWaterSurfaceTension"",""type"":""double""},{""name"":""oilFormationVolumeFactor"",""type"":""double""},{""name"":""gasDensity"",""type"":""double""},{""name"":""liquidDensity"",""type"":""double""},{""name"":""oilDensity"",""type"":""double""},{""name"":""waterDensity"",""type"":""double""},{""name"":""thermalExpansionCoefficientGasPhase"",""type"":""double""},{""name"":""thermalExpansionCoefficientLiquidPhase"",""type"":""double""},{""name"":""noSlipMixtureDensity"",""type"":""double""},{""name"":""slipMixtureDensity"",""type"":""double""},{""name"":""gasViscosity"",""type"":""double""},{""name"":""liquidViscosity"",""type"":""double""},{""name"":""liquidViscosityFromVolumeRatio"",""type"":""double""},{""name"":""oilViscosity"",""type"":""double""},{""name"":""waterViscosity"",""type"":""double""},{""name"":""noSlipMixtureViscosity"",""type"":""double""},{""name"":""liquidInversionWaterCut"",""type"":""double""},{""name"":""liveOilViscosity"",""type"":""double""},{""name"":""deadOilViscosity"",""type"":""double""},{""name"":""gasHeatCapacity"",""type"":""double""},{""name"":""oilHeatCapacity"",""type"":""double""},{""name"":""waterHeatCapacity"",""type"":""double""},{""name"":""liquidHeatCapacity"",""type"":""double""},{""name"":""noSlipMixtureHeatCapacity"",""type"":""double""},{""name"":""gasThermalConductivity"",""type"":""double""},{""name"":""oilThermalConductivity"",""type"":""double""},{""name"":""waterThermalConductivity"",""type"":""double""},{""name"":""liquidThermalConductivity"",""type"":""double""},{""name"":""noSlipMixtureThermalConductivity"",""type"":""double""},{""name"":""freeGasMassFlowrate"",""type"":""double""},{""name"":""liquidVolumetricFlowrate"",""type"":""double""},{""name"":""oilVolumetricFlowrate"",""type"":""double""},{""name"":""waterVolumetricFlowrate"",""type"":""double""},{""name"":""gasVolumetricFlowrateAtStockTankPAndT"",""type"":""double""},{""name"":""stockTankGasVolumetricFlowrateForSinglePhaseGasEquation"",""type"":""double""},{""name"":""totalVolumetricFlowrate"",""type"":""double""},{""name"":""gasVolumetricFlowrate"",""type"":""double""},{""name"":""oilCompressibilityAboveBubblePoint"",""type"":""double""},{""name"":""erosionalVelocity"",""type"":""double""},{""name"":""heatCapacityRatio"",""type"":""double""},{""name"":""sonicVelocity"",""type"":""double""},{""name"":""jouleThompsonCoefficient"",""type"":""double""},{""name"":""waterFVF"",""type"":""double""},{""name"":""liquidFVF"",""type"":""double""},{""name"":""oilFVF"",""type"":""double""},{""name"":""gasFVF"",""type"":""double""}]}},{""name"":""stock_tank"",""type"":{""type"":""record"",""name"":""StockTankStreamResults"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""totalMassFlowrate"",""type"":""double""},{""name"":""gasMassFlowrate"",""type"":""double""},{""name"":""oilMassFlowrate"",""type"":""double""},{""name"":""waterMassFlowrate"",""type"":""double""},{""name"":""stmwt"",""type"":""double""},{""name"":""stgmwt"",""type"":""double""},{""name"":""liquidFlowrate"",""type"":""double""},{""name"":""oilFlowrate"",""type"":""double""},{""name"":""gasFlowrate"",""type"":""double""},{""name"":""waterFlowrate"",""type"":""double""},{""name"":""gasLiquidRatio"",""type"":""double""},{""name"":""gasOilRatio"",""type"":""double""},{""name"":""liquidGasRatio"",""type"":""double""},{""name"":""oilGasRatio"",""type"":""double""},{""name"":""waterGasRatio"",""type"":""double""},{""name"":""gasWaterRatio"",""type"":""double""},{""name"":""waterCut"",""type"":""double""},{""name"":""waterVolumeFractionInLiquidPhase"",""type"":""double""},{""name"":""oilVolumeFractionInLiquidPhase"",""type"":""double""},{""name"":""molarVolume"",""type"":""double""},{""name"":""gasDensity"",""type"":""double""},{""name"":""gasSpecificGravity"",""type"":""double""},{""name"":""liquidDensity"",""type"":""double""},{""name"":""oilDensity"",""type"":""double""},{""name"":""waterDensity"",""type"":""double""},{""name"":""liquidSpecificGravity"",""type"":""double""},{""name"":""oilSpecificGravity"",""type"":""double""},{""name"":""waterSpecificGravity"",""type"":""double""},{""name"":""liquidFraction"",""type"":""double""},{""name"":""density"",""type"":""double""},{""name"":""pressureExtrapolationDistance"",""type"":""double""},{""name"":""temperaturExtrapolationDistance"",""type"":""double""},{""name"":""gasMassFraction"",""type"":""double""},{""name"":""waterInLiquidMassFraction"",""type"":""double""},{""name"":""waterInFluidMassFraction"",""type"":""double""},{""name"":""oilInLiquidMassFraction"",""type"":""double""},{""name"":""oilInFluidMassFraction"",""type"":""double""}]}}]}}}]}}},{""name"":""pump_performance"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.PumpPerformanceData""}}]}");
		private Directory _directory;
		private double _value;
		private IList<Result> _results;
		private IList<EquipmentResults> _equipment_results;
		private SingleBranchCaseResults _case_results;
		private IList<global::Velroren.Production.EngineService.StreamResultsAtEquipmentResponse> _stream_results;
		private IList<PumpPerformanceData> _pump_performance;
		public virtual Schema Schema
		{
			get
			{
				return PTProfileResponseMessage._SCHEMA;
			}
		}
		public Directory directory
		{
			get
			{
				return this._directory;
			}
			set
			{
				this._directory = value;
			}
		}
		public double value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		public IList<Result> results
		{
			get
			{
				return this._results;
			}
			set
			{
				this._results = value;
			}
		}
		public IList<EquipmentResults> equipment_results
		{
			get
			{
				return this._equipment_results;
			}
			set
			{
				this._equipment_results = value;
			}
		}
		public SingleBranchCaseResults case_results
		{
			get
			{
				return this._case_results;
			}
			set
			{
				this._case_results = value;
			}
		}
		public IList<global::Velroren.Production.EngineService.StreamResultsAtEquipmentResponse> stream_results
		{
			get
			{
				return this._stream_results;
			}
			set
			{
				this._stream_results = value;
			}
		}
		public IList<PumpPerformanceData> pump_performance
		{
			get
			{
				return this._pump_performance;
			}
			set
			{
				this._pump_performance = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.directory;
				case 1: return this.value;
				case 2: return this.results;
				case 3: return this.equipment_results;
				case 4: return this.case_results;
				case 5: return this.stream_results;
				case 6: return this.pump_performance;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.directory = (Directory)fieldValue; break;
				case 1: this.value = (double)fieldValue; break;
				case 2: this.results = (IList<Result>)fieldValue; break;
				case 3: this.equipment_results = (IList<EquipmentResults>)fieldValue; break;
				case 4: this.case_results = (SingleBranchCaseResults)fieldValue; break;
				case 5: this.stream_results = (IList<global::Velroren.Production.EngineService.StreamResultsAtEquipmentResponse>)fieldValue; break;
				case 6: this.pump_performance = (IList<PumpPerformanceData>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
