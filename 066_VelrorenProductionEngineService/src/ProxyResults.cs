/*
 * Holds six double results as one Avro record: oil, liquid and water rates, produced and total gas
 * rates, and power. The Avro serializer fills or reads the record through Put and Get by field
 * position.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class ProxyResults : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// All six fields are required doubles with no defaults. Their order here sets the
		/// positions 0 to 5 used by Get and Put.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"ProxyResults\",\"namespace\":\"Velroren.Production.EngineSer" +
				"vice\",\"fields\":[{\"name\":\"oil_rate\",\"type\":\"double\"},{\"name\":\"liquid_rate\",\"typ" +
				"e\":\"double\"},{\"name\":\"water_rate\",\"type\":\"double\"},{\"name\":\"produced_gas_rate\",\"ty" +
				"pe\":\"double\"},{\"name\":\"total_gas_rate\",\"type\":\"double\"},{\"name\":\"power\",\"type\":\"" +
				"double\"}]}");
		/// <summary>
		/// Every rate field and the power field start at 0.0 until set.
		/// </summary>
		private double _oil_rate;
		private double _liquid_rate;
		private double _water_rate;
		private double _produced_gas_rate;
		/// <summary>
		/// Stored as given. Nothing relates it to produced_gas_rate or computes it from the other
		/// fields.
		/// </summary>
		private double _total_gas_rate;
		private double _power;
		public virtual Schema Schema
		{
			get
			{
				return ProxyResults._SCHEMA;
			}
		}
		public double oil_rate
		{
			get
			{
				return this._oil_rate;
			}
			set
			{
				this._oil_rate = value;
			}
		}
		public double liquid_rate
		{
			get
			{
				return this._liquid_rate;
			}
			set
			{
				this._liquid_rate = value;
			}
		}
		public double water_rate
		{
			get
			{
				return this._water_rate;
			}
			set
			{
				this._water_rate = value;
			}
		}
		public double produced_gas_rate
		{
			get
			{
				return this._produced_gas_rate;
			}
			set
			{
				this._produced_gas_rate = value;
			}
		}
		public double total_gas_rate
		{
			get
			{
				return this._total_gas_rate;
			}
			set
			{
				this._total_gas_rate = value;
			}
		}
		public double power
		{
			get
			{
				return this._power;
			}
			set
			{
				this._power = value;
			}
		}
		/// <summary>
		/// For example, Get(3) returns produced_gas_rate and Get(5) returns power, each boxed as a
		/// double. Get(6) throws AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.oil_rate;
				case 1: return this.liquid_rate;
				case 2: return this.water_rate;
				case 3: return this.produced_gas_rate;
				case 4: return this.total_gas_rate;
				case 5: return this.power;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each value must be a boxed double. A boxed float or int, or null, throws before the
		/// field changes, so a failed Put leaves the record as it was.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.oil_rate = (System.Double)fieldValue; break;
				case 1: this.liquid_rate = (System.Double)fieldValue; break;
				case 2: this.water_rate = (System.Double)fieldValue; break;
				case 3: this.produced_gas_rate = (System.Double)fieldValue; break;
				case 4: this.total_gas_rate = (System.Double)fieldValue; break;
				case 5: this.power = (System.Double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
