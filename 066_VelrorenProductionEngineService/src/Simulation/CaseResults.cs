namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record CaseResults, with the schema its parent messages embed for it.
	/// </summary>
	public class CaseResults : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""CaseResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_name"",""type"":""string""},{""name"":""results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}},{""name"":""pump_performance"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PumpPerformanceData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""operating_condition"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""pump_performance_curves"",""type"":{""type"":""record"",""name"":""DataSet"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""label"",""type"":""string""},{""name"":""data_tables"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""DataTable"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""parameter_values"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""data_columns"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}]}}}]}");
		private string _case_name;
		private IList<Result> _results;
		private IList<EquipmentResults> _equipment_results;
		private IList<PumpPerformanceData> _pump_performance;
		public virtual Schema Schema
		{
			get
			{
				return CaseResults._SCHEMA;
			}
		}
		public string case_name
		{
			get
			{
				return this._case_name;
			}
			set
			{
				this._case_name = value;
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
				case 0: return this.case_name;
				case 1: return this.results;
				case 2: return this.equipment_results;
				case 3: return this.pump_performance;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.case_name = (string)fieldValue; break;
				case 1: this.results = (IList<Result>)fieldValue; break;
				case 2: this.equipment_results = (IList<EquipmentResults>)fieldValue; break;
				case 3: this.pump_performance = (IList<PumpPerformanceData>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
