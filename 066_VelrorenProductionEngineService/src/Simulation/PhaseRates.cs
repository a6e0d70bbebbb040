namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record PhaseRates, with the schema its parent messages embed for it.
	/// </summary>
	public class PhaseRates : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""PhaseRates"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas"",""type"":""double""},{""name"":""oil"",""type"":""double""},{""name"":""water"",""type"":""double""}]}");
		private double _gas;
		private double _oil;
		private double _water;
		public virtual Schema Schema
		{
			get
			{
				return PhaseRates._SCHEMA;
			}
		}
		public double gas
		{
			get
			{
				return this._gas;
			}
			set
			{
				this._gas = value;
			}
		}
		public double oil
		{
			get
			{
				return this._oil;
			}
			set
			{
				this._oil = value;
			}
		}
		public double water
		{
			get
			{
				return this._water;
			}
			set
			{
				this._water = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.gas;
				case 1: return this.oil;
				case 2: return this.water;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.gas = (double)fieldValue; break;
				case 1: this.oil = (double)fieldValue; break;
				case 2: this.water = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
