namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record Result, with the schema its parent messages embed for it.
	/// </summary>
	public class Result : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}");
		private int _variable_type_id;
		private object _value;
		public virtual Schema Schema
		{
			get
			{
				return Result._SCHEMA;
			}
		}
		public int variable_type_id
		{
			get
			{
				return this._variable_type_id;
			}
			set
			{
				this._variable_type_id = value;
			}
		}
		public object value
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
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.variable_type_id;
				case 1: return this.value;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.variable_type_id = (int)fieldValue; break;
				case 1: this.value = fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
