namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record DataTable, with the schema its parent messages embed for it.
	/// </summary>
	public class DataTable : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""DataTable"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""parameter_values"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""data_columns"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}");
		private IList<Result> _parameter_values;
		private IList<Result> _data_columns;
		public virtual Schema Schema
		{
			get
			{
				return DataTable._SCHEMA;
			}
		}
		public IList<Result> parameter_values
		{
			get
			{
				return this._parameter_values;
			}
			set
			{
				this._parameter_values = value;
			}
		}
		public IList<Result> data_columns
		{
			get
			{
				return this._data_columns;
			}
			set
			{
				this._data_columns = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.parameter_values;
				case 1: return this.data_columns;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.parameter_values = (IList<Result>)fieldValue; break;
				case 1: this.data_columns = (IList<Result>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
