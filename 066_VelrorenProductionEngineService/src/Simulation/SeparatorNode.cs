namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record SeparatorNode, with the schema its parent messages embed for it.
	/// </summary>
	public class SeparatorNode : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""SeparatorNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""efficiency"",""type"":""double""},{""name"":""separator_type"",""type"":{""type"":""enum"",""name"":""SeparatorType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""RemoveGas"",""RemoveLiquid"",""RemoveWater""]}}]}");
		private double _efficiency;
		private SeparatorType _separator_type;
		public virtual Schema Schema
		{
			get
			{
				return SeparatorNode._SCHEMA;
			}
		}
		public double efficiency
		{
			get
			{
				return this._efficiency;
			}
			set
			{
				this._efficiency = value;
			}
		}
		public SeparatorType separator_type
		{
			get
			{
				return this._separator_type;
			}
			set
			{
				this._separator_type = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.efficiency;
				case 1: return this.separator_type;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.efficiency = (double)fieldValue; break;
				case 1: this.separator_type = (SeparatorType)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
