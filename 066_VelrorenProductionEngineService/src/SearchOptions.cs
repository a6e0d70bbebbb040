/*
 * Stores seven double settings as an Avro record with defaults declared in its schema: two
 * minimums, a search tolerance and four marginal gradients. Values move between this object and
 * Avro data through Get and Put by field position, 0 to 6 in schema order. Other code reaches them
 * through the plain properties.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class SearchOptions : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// Every field has a schema default: 1.0, 1.0 and 0.01, then four of 0.0. Avro uses these
		/// only to fill fields missing from data whose writer schema lacks them, never to
		/// initialize a new object.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"SearchOptions\",\"namespace\":\"Velroren.Production.EngineSe" +
				"rvice\",\"fields\":[{\"name\":\"gaslift_min\",\"default\":1.0,\"type\":\"double\"},{\"name\":\"powe" +
				"r_min\",\"default\":1.0,\"type\":\"double\"},{\"name\":\"search_tolerance\",\"default\":0.01,\"type" +
				"\":\"double\"},{\"name\":\"marginal_gradient_liquid_vs_gas_lift\",\"default\":0.0,\"type\":\"double" +
				"\"},{\"name\":\"marginal_gradient_gas_vs_gas_lift\",\"default\":0.0,\"type\":\"double\"},{\"name\"" +
				":\"marginal_gradient_liquid_vs_power\",\"default\":0.0,\"type\":\"double\"},{\"name\":\"marginal" +
				"_gradient_gas_vs_power\",\"default\":0.0,\"type\":\"double\"}]}");
		/// <summary>
		/// Starts at 0.0 on construction, not the schema default of 1.0. The same holds for
		/// power_min.
		/// </summary>
		private double _gaslift_min;
		private double _power_min;
		/// <summary>
		/// Also 0.0 on a new object rather than 0.01, so a caller relying on the default must set
		/// it.
		/// </summary>
		private double _search_tolerance;
		private double _marginal_gradient_liquid_vs_gas_lift;
		private double _marginal_gradient_gas_vs_gas_lift;
		private double _marginal_gradient_liquid_vs_power;
		private double _marginal_gradient_gas_vs_power;
		public virtual Schema Schema
		{
			get
			{
				return SearchOptions._SCHEMA;
			}
		}
		public double gaslift_min
		{
			get
			{
				return this._gaslift_min;
			}
			set
			{
				this._gaslift_min = value;
			}
		}
		public double power_min
		{
			get
			{
				return this._power_min;
			}
			set
			{
				this._power_min = value;
			}
		}
		public double search_tolerance
		{
			get
			{
				return this._search_tolerance;
			}
			set
			{
				this._search_tolerance = value;
			}
		}
		public double marginal_gradient_liquid_vs_gas_lift
		{
			get
			{
				return this._marginal_gradient_liquid_vs_gas_lift;
			}
			set
			{
				this._marginal_gradient_liquid_vs_gas_lift = value;
			}
		}
		public double marginal_gradient_gas_vs_gas_lift
		{
			get
			{
				return this._marginal_gradient_gas_vs_gas_lift;
			}
			set
			{
				this._marginal_gradient_gas_vs_gas_lift = value;
			}
		}
		public double marginal_gradient_liquid_vs_power
		{
			get
			{
				return this._marginal_gradient_liquid_vs_power;
			}
			set
			{
				this._marginal_gradient_liquid_vs_power = value;
			}
		}
		public double marginal_gradient_gas_vs_power
		{
			get
			{
				return this._marginal_gradient_gas_vs_power;
			}
			set
			{
				this._marginal_gradient_gas_vs_power = value;
			}
		}
		/// <summary>
		/// Positions 3 to 6 are the four gradient fields in schema order: liquid vs gas lift, gas
		/// vs gas lift, liquid vs power, then gas vs power.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.gaslift_min;
				case 1: return this.power_min;
				case 2: return this.search_tolerance;
				case 3: return this.marginal_gradient_liquid_vs_gas_lift;
				case 4: return this.marginal_gradient_gas_vs_gas_lift;
				case 5: return this.marginal_gradient_liquid_vs_power;
				case 6: return this.marginal_gradient_gas_vs_power;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Casts to System.Double, so the boxed value must be exactly a double. The four gradients
		/// default to 0.0 both here and in the schema, so they alone need no explicit set to match
		/// it.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.gaslift_min = (System.Double)fieldValue; break;
				case 1: this.power_min = (System.Double)fieldValue; break;
				case 2: this.search_tolerance = (System.Double)fieldValue; break;
				case 3: this.marginal_gradient_liquid_vs_gas_lift = (System.Double)fieldValue; break;
				case 4: this.marginal_gradient_gas_vs_gas_lift = (System.Double)fieldValue; break;
				case 5: this.marginal_gradient_liquid_vs_power = (System.Double)fieldValue; break;
				case 6: this.marginal_gradient_gas_vs_power = (System.Double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
