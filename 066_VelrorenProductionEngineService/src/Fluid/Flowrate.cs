namespace Velroren.Production.EngineService.Fluid
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record Flowrate, with the schema its parent messages embed for it.
	/// </summary>
	public class Flowrate : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""Flowrate"",""namespace"":""Velroren.Production.EngineService.Fluid"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""FlowrateType"",""namespace"":""Velroren.Production.EngineService.Fluid"",""symbols"":[""Liquid"",""Gas"",""Mass""]}},{""name"":""flowrate"",""type"":""double""}]}");
		private FlowrateType _type;
		private double _flowrate;
		public virtual Schema Schema
		{
			get
			{
				return Flowrate._SCHEMA;
			}
		}
		public FlowrateType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		public double flowrate
		{
			get
			{
				return this._flowrate;
			}
			set
			{
				this._flowrate = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.type;
				case 1: return this.flowrate;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.type = (FlowrateType)fieldValue; break;
				case 1: this.flowrate = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
