namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record VariableType, with the schema its parent messages embed for it.
	/// </summary>
	public class VariableType : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}");
		private int _id;
		private string _name;
		private string _measurement;
		private string _unit;
		private ValueType _value_type;
		public virtual Schema Schema
		{
			get
			{
				return VariableType._SCHEMA;
			}
		}
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		public string measurement
		{
			get
			{
				return this._measurement;
			}
			set
			{
				this._measurement = value;
			}
		}
		public string unit
		{
			get
			{
				return this._unit;
			}
			set
			{
				this._unit = value;
			}
		}
		public ValueType value_type
		{
			get
			{
				return this._value_type;
			}
			set
			{
				this._value_type = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.id;
				case 1: return this.name;
				case 2: return this.measurement;
				case 3: return this.unit;
				case 4: return this.value_type;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.id = (int)fieldValue; break;
				case 1: this.name = (string)fieldValue; break;
				case 2: this.measurement = (string)fieldValue; break;
				case 3: this.unit = (string)fieldValue; break;
				case 4: this.value_type = (ValueType)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
