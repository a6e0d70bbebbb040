namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record InitialPressureGuess, with the schema its parent messages embed for it.
	/// </summary>
	public class InitialPressureGuess : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""InitialPressureGuess"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""InitialPressureGuessType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""NetworkSolveSpecified"",""GlobalValue""]}},{""name"":""value"",""type"":""double""}]}");
		private InitialPressureGuessType _type;
		private double _value;
		public virtual Schema Schema
		{
			get
			{
				return InitialPressureGuess._SCHEMA;
			}
		}
		public InitialPressureGuessType type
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
		public double value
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
				case 0: return this.type;
				case 1: return this.value;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.type = (InitialPressureGuessType)fieldValue; break;
				case 1: this.value = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
