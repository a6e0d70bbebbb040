namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record Vertex, with the schema its parent messages embed for it.
	/// </summary>
	public class Vertex : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""Vertex"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""x"",""type"":""double""},{""name"":""y"",""type"":""double""}]}");
		private double _x;
		private double _y;
		public virtual Schema Schema
		{
			get
			{
				return Vertex._SCHEMA;
			}
		}
		public double x
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}
		public double y
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.x;
				case 1: return this.y;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.x = (double)fieldValue; break;
				case 1: this.y = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
