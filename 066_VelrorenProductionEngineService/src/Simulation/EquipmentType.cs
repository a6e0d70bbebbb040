namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record EquipmentType, with the schema its parent messages embed for it.
	/// </summary>
	public class EquipmentType : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""EquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""category"",""type"":""string""}]}");
		private int _id;
		private string _name;
		private string _category;
		public virtual Schema Schema
		{
			get
			{
				return EquipmentType._SCHEMA;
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
		public string category
		{
			get
			{
				return this._category;
			}
			set
			{
				this._category = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.id;
				case 1: return this.name;
				case 2: return this.category;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.id = (int)fieldValue; break;
				case 1: this.name = (string)fieldValue; break;
				case 2: this.category = (string)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
