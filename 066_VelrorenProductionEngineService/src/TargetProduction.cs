/*
 * Carries a target phase and a target rate as one Avro record; Get and Put map positions 0 and 1
 * to those fields in the order the schema lists them.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class TargetProduction : ISpecificRecord
	{
		private TargetPhase _target_phase;
		private double _target_rate;
		public virtual Schema Schema
		{
			get
			{
				return TargetProduction._SCHEMA;
			}
		}
		public TargetPhase target_phase
		{
			get
			{
				return this._target_phase;
			}
			set
			{
				this._target_phase = value;
			}
		}
		public double target_rate
		{
			get
			{
				return this._target_rate;
			}
			set
			{
				this._target_rate = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.target_phase;
			case 1: return this.target_rate;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.target_phase = (TargetPhase)fieldValue; break;
			// The (Double) cast unboxes, so the boxed value must be exactly a double; a boxed
			// float or int throws InvalidCastException instead of being converted.
			case 1: this.target_rate = (Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		/// <summary>
		/// The schema gives TargetPhase the symbols TargetOil, TargetLiquid, TargetProducedGas and
		/// TargetNone.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"TargetProduction\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"target_phase\",\"type\":{\"type\":\"enum\",\"name\":\"TargetPhase\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"TargetOil\",\"TargetLiquid\",\"TargetProducedGas\",\"TargetNone\"]}},{\"name\":\"target_rate\",\"type\":\"double\"}]}");
	}
}
