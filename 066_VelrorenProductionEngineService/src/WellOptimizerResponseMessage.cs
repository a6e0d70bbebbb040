namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record of a well optimizer's answer, and of each progress message it sends on the way.
	/// Exists nowhere; written in the plainest form from its callers (064, 076's optimizer results)
	/// over the records of this part that no other message embeds. The optimal controls are an
	/// array, as the callers read them.
	/// </summary>
	public class WellOptimizerResponseMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""WellOptimizerResponseMessage"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""status"",""type"":{""type"":""enum"",""name"":""WellOptimizerStatus"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""Fail"",""Success"",""Info""]}},{""name"":""messages"",""type"":{""type"":""record"",""name"":""Messages"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""items"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""MessageItem"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""source"",""type"":{""type"":""enum"",""name"":""MessageSource"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""UnknownService"",""WellCurveService"",""NetworkService"",""ModelQueryService"",""OptimizerService"",""NodalAnalysisService"",""PostProcessService"",""FieldPlannerService""]}},{""name"":""source_context"",""type"":""int""},{""name"":""severity"",""type"":{""type"":""enum"",""name"":""MessageType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""ES_INFO"",""ES_WARNING"",""ES_ERROR"",""ES_FATAL"",""ES_DIAGNOSTIC""]}},{""name"":""message"",""type"":""string""}]}}}]}},{""name"":""control_variable_optimal"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ControlVariable"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""uid"",""type"":""int""},{""name"":""control_type"",""type"":{""type"":""enum"",""name"":""ControlType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""Control"",""Status""]}},{""name"":""value"",""type"":""double""}]}}},{""name"":""objective_function_optimal_value"",""type"":""double""},{""name"":""allocation_results"",""type"":{""type"":""record"",""name"":""AllocationResults"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""total_gas_lift"",""type"":""double""},{""name"":""total_power"",""type"":""double""}]}},{""name"":""consumption_results"",""type"":{""type"":""record"",""name"":""ConsumptionResults"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""total_gas_lift"",""type"":""double""},{""name"":""total_power"",""type"":""double""}]}},{""name"":""initial_results"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""SimulationResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""directory"",""type"":{""type"":""record"",""name"":""Directory"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}}},{""name"":""equipment_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""category"",""type"":""string""}]}}}]}},{""name"":""fluid_components"",""type"":{""type"":""array"",""items"":""string""}},{""name"":""fluids"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""FluidResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""properties"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}}]}}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Result""}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Result""}}]}}}]}}},{""name"":""branch_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""BranchResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Result""}}]}}}]}]},{""name"":""optimized_results"",""type"":""Velroren.Production.EngineService.Simulation.SimulationResults""},{""name"":""operating_curves"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""TransformedCurveResult"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""well_uid"",""type"":""int""},{""name"":""pressure"",""type"":""double""},{""name"":""x_var"",""type"":{""type"":""enum"",""name"":""ControlVariableType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""ChokeBeanSize"",""GasLiftRate"",""ESPSpeed"",""PCPSpeed"",""FCVPosition"",""NoControl""]}},{""name"":""y1_var"",""type"":{""type"":""enum"",""name"":""CurveVariableType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""NoCurveVar"",""LiquidRateCurveVar"",""OilRateCurveVar"",""ProducedGasRateCurveVar"",""PowerCurveVar""]}},{""name"":""y2_var"",""type"":""CurveVariableType""},{""name"":""points"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""TransformedCurvePoint"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""x_value"",""type"":""double""},{""name"":""y1_value"",""type"":""double""},{""name"":""y2_value"",""type"":""double""}]}}}]}}},{""name"":""used_well_curve_data"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""UsedWellCurveData"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""well_uid"",""type"":""int""},{""name"":""well_curve_url"",""type"":""string""},{""name"":""well_curve_file_name"",""type"":""string""},{""name"":""stabilized_curve_url"",""type"":""string""},{""name"":""stabilized_curve_file_name"",""type"":""string""},{""name"":""transformed_curve_url"",""type"":""string""},{""name"":""transformed_curve_file_name"",""type"":""string""},{""name"":""updated"",""type"":""boolean""}]}}}]}");
		private WellOptimizerStatus _status;
		private Messages _messages;
		private ControlVariable[] _control_variable_optimal;
		private double _objective_function_optimal_value;
		private AllocationResults _allocation_results;
		private ConsumptionResults _consumption_results;
		private Simulation.SimulationResults _initial_results;
		private Simulation.SimulationResults _optimized_results;
		private IList<TransformedCurveResult> _operating_curves;
		private IList<UsedWellCurveData> _used_well_curve_data;
		public virtual Schema Schema
		{
			get
			{
				return WellOptimizerResponseMessage._SCHEMA;
			}
		}
		public WellOptimizerStatus status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		public Messages messages
		{
			get
			{
				return this._messages;
			}
			set
			{
				this._messages = value;
			}
		}
		public ControlVariable[] control_variable_optimal
		{
			get
			{
				return this._control_variable_optimal;
			}
			set
			{
				this._control_variable_optimal = value;
			}
		}
		public double objective_function_optimal_value
		{
			get
			{
				return this._objective_function_optimal_value;
			}
			set
			{
				this._objective_function_optimal_value = value;
			}
		}
		public AllocationResults allocation_results
		{
			get
			{
				return this._allocation_results;
			}
			set
			{
				this._allocation_results = value;
			}
		}
		public ConsumptionResults consumption_results
		{
			get
			{
				return this._consumption_results;
			}
			set
			{
				this._consumption_results = value;
			}
		}
		public Simulation.SimulationResults initial_results
		{
			get
			{
				return this._initial_results;
			}
			set
			{
				this._initial_results = value;
			}
		}
		public Simulation.SimulationResults optimized_results
		{
			get
			{
				return this._optimized_results;
			}
			set
			{
				this._optimized_results = value;
			}
		}
		public IList<TransformedCurveResult> operating_curves
		{
			get
			{
				return this._operating_curves;
			}
			set
			{
				this._operating_curves = value;
			}
		}
		public IList<UsedWellCurveData> used_well_curve_data
		{
			get
			{
				return this._used_well_curve_data;
			}
			set
			{
				this._used_well_curve_data = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.status;
				case 1: return this.messages;
				case 2: return this.control_variable_optimal;
				case 3: return this.objective_function_optimal_value;
				case 4: return this.allocation_results;
				case 5: return this.consumption_results;
				case 6: return this.initial_results;
				case 7: return this.optimized_results;
				case 8: return this.operating_curves;
				case 9: return this.used_well_curve_data;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.status = (WellOptimizerStatus)fieldValue; break;
				case 1: this.messages = (Messages)fieldValue; break;
				case 2: this.control_variable_optimal = ((IList<ControlVariable>)fieldValue).ToArray(); break;
				case 3: this.objective_function_optimal_value = (double)fieldValue; break;
				case 4: this.allocation_results = (AllocationResults)fieldValue; break;
				case 5: this.consumption_results = (ConsumptionResults)fieldValue; break;
				case 6: this.initial_results = (Simulation.SimulationResults)fieldValue; break;
				case 7: this.optimized_results = (Simulation.SimulationResults)fieldValue; break;
				case 8: this.operating_curves = (IList<TransformedCurveResult>)fieldValue; break;
				case 9: this.used_well_curve_data = (IList<UsedWellCurveData>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
