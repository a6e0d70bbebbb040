/*
 * Carries CO2 and H2S mole fractions as an Avro record, and Get and Put map positions 0 and 1 onto
 * the two doubles in schema order.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService.Simulation
{
	public class Contaminants : ISpecificRecord
	{
		/// <summary>
		/// Both fields declare a default of 0.0, which Avro fills in when it reads data written
		/// with a schema that lacks the field. An instance made with new also starts at 0.0,
		/// because double fields default to zero.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""Contaminants"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""co2_mole_fraction"",""default"":0.0,""type"":""double""},{""name"":""h2s_mole_fraction"",""default"":0.0,""type"":""double""}]}");
		private double _co2_mole_fraction;
		private double _h2s_mole_fraction;
		public virtual Schema Schema
		{
			get
			{
				return Contaminants._SCHEMA;
			}
		}
		public double co2_mole_fraction
		{
			get
			{
				return this._co2_mole_fraction;
			}
			set
			{
				this._co2_mole_fraction = value;
			}
		}
		public double h2s_mole_fraction
		{
			get
			{
				return this._h2s_mole_fraction;
			}
			set
			{
				this._h2s_mole_fraction = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.co2_mole_fraction;
			case 1: return this.h2s_mole_fraction;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Unboxing to double throws InvalidCastException for a boxed int or float, and
		/// NullReferenceException for null.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.co2_mole_fraction = (System.Double)fieldValue; break;
			case 1: this.h2s_mole_fraction = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
