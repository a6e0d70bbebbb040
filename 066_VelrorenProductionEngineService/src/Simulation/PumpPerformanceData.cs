namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record PumpPerformanceData, with the schema its parent messages embed for it.
	/// </summary>
	public class PumpPerformanceData : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""PumpPerformanceData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""operating_condition"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""pump_performance_curves"",""type"":{""type"":""record"",""name"":""DataSet"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""label"",""type"":""string""},{""name"":""data_tables"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""DataTable"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""parameter_values"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}},{""name"":""data_columns"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}}]}");
		private IList<Result> _operating_condition;
		private DataSet _pump_performance_curves;
		public virtual Schema Schema
		{
			get
			{
				return PumpPerformanceData._SCHEMA;
			}
		}
		public IList<Result> operating_condition
		{
			get
			{
				return this._operating_condition;
			}
			set
			{
				this._operating_condition = value;
			}
		}
		public DataSet pump_performance_curves
		{
			get
			{
				return this._pump_performance_curves;
			}
			set
			{
				this._pump_performance_curves = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.operating_condition;
				case 1: return this.pump_performance_curves;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.operating_condition = (IList<Result>)fieldValue; break;
				case 1: this.pump_performance_curves = (DataSet)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
