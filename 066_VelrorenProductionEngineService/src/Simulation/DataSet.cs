namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record DataSet, with the schema its parent messages embed for it.
	/// </summary>
	public class DataSet : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""DataSet"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""label"",""type"":""string""},{""name"":""data_tables"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""DataTable"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""parameter_values"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}},{""name"":""data_columns"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.Result""}}]}}}]}");
		private string _label;
		private IList<DataTable> _data_tables;
		public virtual Schema Schema
		{
			get
			{
				return DataSet._SCHEMA;
			}
		}
		public string label
		{
			get
			{
				return this._label;
			}
			set
			{
				this._label = value;
			}
		}
		public IList<DataTable> data_tables
		{
			get
			{
				return this._data_tables;
			}
			set
			{
				this._data_tables = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.label;
				case 1: return this.data_tables;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.label = (string)fieldValue; break;
				case 1: this.data_tables = (IList<DataTable>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
