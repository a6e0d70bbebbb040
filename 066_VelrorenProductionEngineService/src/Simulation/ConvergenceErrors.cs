/*
 * Reports three maximum error values as an Avro record: pressure, flow rate and limit. Avro's
 * specific reader and writer reach them only through Get and Put, using positions 0 to 2 in the
 * order the schema lists them.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService.Simulation
{
	public class ConvergenceErrors : ISpecificRecord
	{
		/// <summary>
		/// Each field defaults to 0.0 in the schema, so data written without one of these fields
		/// still reads, with that error set to zero.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""ConvergenceErrors"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""max_pressure_error"",""default"":0.0,""type"":""double""},{""name"":""max_flowrate_error"",""default"":0.0,""type"":""double""},{""name"":""max_limit_error"",""default"":0.0,""type"":""double""}]}");
		private double _max_pressure_error;
		private double _max_flowrate_error;
		private double _max_limit_error;
		public virtual Schema Schema
		{
			get
			{
				return ConvergenceErrors._SCHEMA;
			}
		}
		public double max_pressure_error
		{
			get
			{
				return this._max_pressure_error;
			}
			set
			{
				this._max_pressure_error = value;
			}
		}
		public double max_flowrate_error
		{
			get
			{
				return this._max_flowrate_error;
			}
			set
			{
				this._max_flowrate_error = value;
			}
		}
		public double max_limit_error
		{
			get
			{
				return this._max_limit_error;
			}
			set
			{
				this._max_limit_error = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.max_pressure_error;
			case 1: return this.max_flowrate_error;
			case 2: return this.max_limit_error;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Positions outside 0 to 2 throw AvroRuntimeException with the index in the message. A
		/// value that is not a boxed double fails earlier, at the unboxing cast.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.max_pressure_error = (System.Double)fieldValue; break;
			case 1: this.max_flowrate_error = (System.Double)fieldValue; break;
			case 2: this.max_limit_error = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
