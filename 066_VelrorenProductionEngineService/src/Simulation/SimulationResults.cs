namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record SimulationResults, with the schema its parent messages embed for it.
	/// </summary>
	public class SimulationResults : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""SimulationResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""directory"",""type"":{""type"":""record"",""name"":""Directory"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}}},{""name"":""equipment_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""category"",""type"":""string""}]}}}]}},{""name"":""fluid_components"",""type"":{""type"":""array"",""items"":""string""}},{""name"":""fluids"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""FluidResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""properties"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}}]}}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}},{""name"":""branch_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""BranchResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}");
		private Directory _directory;
		private IList<string> _fluid_components;
		private IList<FluidResult> _fluids;
		private IList<EquipmentResults> _equipment_results;
		private IList<BranchResults> _branch_results;
		public virtual Schema Schema
		{
			get
			{
				return SimulationResults._SCHEMA;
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
		public IList<string> fluid_components
		{
			get
			{
				return this._fluid_components;
			}
			set
			{
				this._fluid_components = value;
			}
		}
		public IList<FluidResult> fluids
		{
			get
			{
				return this._fluids;
			}
			set
			{
				this._fluids = value;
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
		public IList<BranchResults> branch_results
		{
			get
			{
				return this._branch_results;
			}
			set
			{
				this._branch_results = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.directory;
				case 1: return this.fluid_components;
				case 2: return this.fluids;
				case 3: return this.equipment_results;
				case 4: return this.branch_results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.directory = (Directory)fieldValue; break;
				case 1: this.fluid_components = (IList<string>)fieldValue; break;
				case 2: this.fluids = (IList<FluidResult>)fieldValue; break;
				case 3: this.equipment_results = (IList<EquipmentResults>)fieldValue; break;
				case 4: this.branch_results = (IList<BranchResults>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
