namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record TransferFactor, with the schema its parent messages embed for it.
	/// </summary>
	public class TransferFactor : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""TransferFactor"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""TransferFactorType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""PercentOfProductionPressure"",""PercentOfPressureDifference""]}},{""name"":""percent"",""type"":""double""}]}");
		private TransferFactorType _type;
		private double _percent;
		public virtual Schema Schema
		{
			get
			{
				return TransferFactor._SCHEMA;
			}
		}
		public TransferFactorType type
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
		public double percent
		{
			get
			{
				return this._percent;
			}
			set
			{
				this._percent = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.type;
				case 1: return this.percent;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.type = (TransferFactorType)fieldValue; break;
				case 1: this.percent = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
