namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record CaseGroupResults, with the schema its parent messages embed for it.
	/// </summary>
	public class CaseGroupResults : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""CaseGroupResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_group_name"",""type"":""string""},{""name"":""line_type"",""type"":{""type"":""enum"",""name"":""CaseGroupLineType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""DiscretePoints"",""Continuous"",""Dashed""]}},{""name"":""case_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""CaseResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_name"",""type"":""string""},{""name"":""results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""equipment_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""equipment_id"",""type"":""int""},{""name"":""equipment_name"",""type"":""string""},{""name"":""equipment_type_id"",""type"":""int""},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""point_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}},{""name"":""pump_performance"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PumpPerformanceData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""operating_condition"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""pump_performance_curves"",""type"":{""type"":""record"",""name"":""DataSet"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""label"",""type"":""string""},{""name"":""data_tables"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""DataTable"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""parameter_values"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""data_columns"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}]}}}]}}}]}");
		private string _case_group_name;
		private CaseGroupLineType _line_type;
		private IList<CaseResults> _case_results;
		public virtual Schema Schema
		{
			get
			{
				return CaseGroupResults._SCHEMA;
			}
		}
		public string case_group_name
		{
			get
			{
				return this._case_group_name;
			}
			set
			{
				this._case_group_name = value;
			}
		}
		public CaseGroupLineType line_type
		{
			get
			{
				return this._line_type;
			}
			set
			{
				this._line_type = value;
			}
		}
		public IList<CaseResults> case_results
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
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.case_group_name;
				case 1: return this.line_type;
				case 2: return this.case_results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.case_group_name = (string)fieldValue; break;
				case 1: this.line_type = (CaseGroupLineType)fieldValue; break;
				case 2: this.case_results = (IList<CaseResults>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
