/*
 * Groups two boolean flags and three double values into one Avro record. It can be read and
 * written through the properties, or through the positional Get and Put that the Avro specific
 * serializer calls together with the parsed schema.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class Options : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// No field here declares a default, so Avro data read with this schema must contain all
		/// five fields.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"Options\",\"namespace\":\"Velroren.Production.EngineService\",\"fi" +
				"elds\":[{\"name\":\"ignore_global_constraints\",\"type\":\"boolean\"},{\"name\":\"ignore_loc" +
				"al_constraints\",\"type\":\"boolean\"},{\"name\":\"power_scale\",\"type\":\"double\"},{\"name\"" +
				":\"rate_scale\",\"type\":\"double\"},{\"name\":\"stable_flow_margin\",\"type\":\"double\"}]}");
		private bool _ignore_global_constraints;
		private bool _ignore_local_constraints;
		private double _power_scale;
		private double _rate_scale;
		private double _stable_flow_margin;
		public virtual Schema Schema
		{
			get
			{
				return Options._SCHEMA;
			}
		}
		public bool ignore_global_constraints
		{
			get
			{
				return this._ignore_global_constraints;
			}
			set
			{
				this._ignore_global_constraints = value;
			}
		}
		public bool ignore_local_constraints
		{
			get
			{
				return this._ignore_local_constraints;
			}
			set
			{
				this._ignore_local_constraints = value;
			}
		}
		public double power_scale
		{
			get
			{
				return this._power_scale;
			}
			set
			{
				this._power_scale = value;
			}
		}
		public double rate_scale
		{
			get
			{
				return this._rate_scale;
			}
			set
			{
				this._rate_scale = value;
			}
		}
		public double stable_flow_margin
		{
			get
			{
				return this._stable_flow_margin;
			}
			set
			{
				this._stable_flow_margin = value;
			}
		}
		/// <summary>
		/// Cases 0 and 1 are the two booleans and cases 2 to 4 are the doubles, matching schema
		/// order. An index below 0 or above 4 throws.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.ignore_global_constraints;
				case 1: return this.ignore_local_constraints;
				case 2: return this.power_scale;
				case 3: return this.rate_scale;
				case 4: return this.stable_flow_margin;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Casts require the exact boxed type, so passing an int 1 for power_scale at position 2
		/// fails with InvalidCastException. Nothing checks the doubles for range or sign.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.ignore_global_constraints = (System.Boolean)fieldValue; break;
				case 1: this.ignore_local_constraints = (System.Boolean)fieldValue; break;
				case 2: this.power_scale = (System.Double)fieldValue; break;
				case 3: this.rate_scale = (System.Double)fieldValue; break;
				case 4: this.stable_flow_margin = (System.Double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
