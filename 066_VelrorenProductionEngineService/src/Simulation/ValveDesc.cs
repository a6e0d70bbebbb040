/*
 * Describes one valve model as an Avro specific record: an int id, manufacturer and series
 * strings, a ValveType, and six doubles for sizes, areas, discharge coefficient and the
 * differential pressure to fully open. Avro's specific reader and writer go through Get and Put
 * with positions 0 to 9, which follow the field order in _SCHEMA. Until they are set, the numeric
 * fields default to 0 and type defaults to IPO.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class ValveDesc : ISpecificRecord
	{
		/// <summary>
		/// The schema defines the ValveType enum inline with symbols IPO, PPO_N, PPO_S and ORIFICE,
		/// the same order as the C# ValveType members. A change to either list must be made in
		/// both.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"ValveDesc\",\"namespace\":\"Velroren.Production.EngineService.Sim" +
				"ulation\",\"fields\":[{\"name\":\"uniqueId\",\"type\":\"int\"},{\"name\":\"manufacturer\",\"type\":\"string\"},{\"name\":\"series\"," +
				"\"type\":\"string\"},{\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"ValveType\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"IPO\",\"PPO_N\",\"PPO_S\",\"O" +
				"RIFICE\"]}},{\"name\":\"valveSize\",\"type\":\"double\"},{\"name\":\"portSize\",\"type\":\"double\"},{\"name\":\"portArea\",\"type\":\"double" +
				"\"},{\"name\":\"bellowArea\",\"type\":\"double\"},{\"name\":\"dischargeCoefficient\",\"type\":\"double\"},{\"name\":\"differentialPressureToFullyOpen" +
				"\",\"type\":\"double\"}]}");
		/// <summary>
		/// The string fields start as null. The schema has no null branch for them, so they need
		/// values before the record is written.
		/// </summary>
		private int _uniqueId;
		private string _manufacturer;
		private string _series;
		private ValveType _type;
		private double _valveSize;
		private double _portSize;
		private double _portArea;
		private double _bellowArea;
		private double _dischargeCoefficient;
		private double _differentialPressureToFullyOpen;
		public virtual Schema Schema
		{
			get
			{
				return ValveDesc._SCHEMA;
			}
		}
		public int uniqueId
		{
			get
			{
				return this._uniqueId;
			}
			set
			{
				this._uniqueId = value;
			}
		}
		public string manufacturer
		{
			get
			{
				return this._manufacturer;
			}
			set
			{
				this._manufacturer = value;
			}
		}
		public string series
		{
			get
			{
				return this._series;
			}
			set
			{
				this._series = value;
			}
		}
		public ValveType type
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
		public double valveSize
		{
			get
			{
				return this._valveSize;
			}
			set
			{
				this._valveSize = value;
			}
		}
		public double portSize
		{
			get
			{
				return this._portSize;
			}
			set
			{
				this._portSize = value;
			}
		}
		public double portArea
		{
			get
			{
				return this._portArea;
			}
			set
			{
				this._portArea = value;
			}
		}
		public double bellowArea
		{
			get
			{
				return this._bellowArea;
			}
			set
			{
				this._bellowArea = value;
			}
		}
		public double dischargeCoefficient
		{
			get
			{
				return this._dischargeCoefficient;
			}
			set
			{
				this._dischargeCoefficient = value;
			}
		}
		public double differentialPressureToFullyOpen
		{
			get
			{
				return this._differentialPressureToFullyOpen;
			}
			set
			{
				this._differentialPressureToFullyOpen = value;
			}
		}
		/// <summary>
		/// Returns value-type fields boxed; for example, fieldPos 4 yields valveSize as a boxed
		/// double. Positions outside 0 to 9 throw AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.uniqueId;
			case 1: return this.manufacturer;
			case 2: return this.series;
			case 3: return this.type;
			case 4: return this.valveSize;
			case 5: return this.portSize;
			case 6: return this.portArea;
			case 7: return this.bellowArea;
			case 8: return this.dischargeCoefficient;
			case 9: return this.differentialPressureToFullyOpen;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// The value-type cases unbox, which needs the exact boxed type. A boxed float or long
		/// given for a double field throws InvalidCastException, and null throws
		/// NullReferenceException. Case 3 also accepts a boxed int, because unboxing to an enum
		/// allows its underlying type.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.uniqueId = (System.Int32)fieldValue; break;
			case 1: this.manufacturer = (System.String)fieldValue; break;
			case 2: this.series = (System.String)fieldValue; break;
			case 3: this.type = (ValveType)fieldValue; break;
			case 4: this.valveSize = (System.Double)fieldValue; break;
			case 5: this.portSize = (System.Double)fieldValue; break;
			case 6: this.portArea = (System.Double)fieldValue; break;
			case 7: this.bellowArea = (System.Double)fieldValue; break;
			case 8: this.dischargeCoefficient = (System.Double)fieldValue; break;
			case 9: this.differentialPressureToFullyOpen = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
