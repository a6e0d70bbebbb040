namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record NetworkSimulationResponseMessage, with the schema its parent messages embed for it.
	/// </summary>
	public class NetworkSimulationResponseMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""NetworkSimulationResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""rcode"",""type"":""int""},{""name"":""rms_errors"",""type"":{""type"":""record"",""name"":""ConvergenceErrors"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""max_pressure_error"",""default"":0.0,""type"":""double""},{""name"":""max_flowrate_error"",""default"":0.0,""type"":""double""},{""name"":""max_limit_error"",""default"":0.0,""type"":""double""}]}},{""name"":""iteration"",""type"":{""type"":""record"",""name"":""Iteration"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""tolerance"",""default"":0.0,""type"":""double""},{""name"":""limit"",""default"":0,""type"":""int""},{""name"":""count"",""default"":0,""type"":""int""}]}},{""name"":""results"",""type"":{""type"":""record"",""name"":""SimulationResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""directory"",""type"":{""type"":""record"",""name"":""Directory"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}}},{""name"":""equipment_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""category"",""type"":""string""}]}}}]}},{""name"":""fluid_components"",""type"":{""type"":""array"",""items"":""string""}},{""name"":""fluids"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""FluidResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""properties"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}}]}}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}},{""name"":""branch_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""BranchResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}},{""name"":""restart_solution"",""type"":""string""}]}");
		private int _rcode;
		private ConvergenceErrors _rms_errors;
		private Iteration _iteration;
		private SimulationResults _results;
		private string _restart_solution;
		public virtual Schema Schema
		{
			get
			{
				return NetworkSimulationResponseMessage._SCHEMA;
			}
		}
		public int rcode
		{
			get
			{
				return this._rcode;
			}
			set
			{
				this._rcode = value;
			}
		}
		public ConvergenceErrors rms_errors
		{
			get
			{
				return this._rms_errors;
			}
			set
			{
				this._rms_errors = value;
			}
		}
		public Iteration iteration
		{
			get
			{
				return this._iteration;
			}
			set
			{
				this._iteration = value;
			}
		}
		public SimulationResults results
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
		public string restart_solution
		{
			get
			{
				return this._restart_solution;
			}
			set
			{
				this._restart_solution = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.rcode;
				case 1: return this.rms_errors;
				case 2: return this.iteration;
				case 3: return this.results;
				case 4: return this.restart_solution;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.rcode = (int)fieldValue; break;
				case 1: this.rms_errors = (ConvergenceErrors)fieldValue; break;
				case 2: this.iteration = (Iteration)fieldValue; break;
				case 3: this.results = (SimulationResults)fieldValue; break;
				case 4: this.restart_solution = (string)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
