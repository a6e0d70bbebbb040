namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record SinkNode, with the schema its parent messages embed for it.
	/// </summary>
	public class SinkNode : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""SinkNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""connected_branch_id"",""type"":""int""},{""name"":""pressure"",""type"":""double""}]}");
		private int _connected_branch_id;
		private double _pressure;
		public virtual Schema Schema
		{
			get
			{
				return SinkNode._SCHEMA;
			}
		}
		public int connected_branch_id
		{
			get
			{
				return this._connected_branch_id;
			}
			set
			{
				this._connected_branch_id = value;
			}
		}
		public double pressure
		{
			get
			{
				return this._pressure;
			}
			set
			{
				this._pressure = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.connected_branch_id;
				case 1: return this.pressure;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.connected_branch_id = (int)fieldValue; break;
				case 1: this.pressure = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
