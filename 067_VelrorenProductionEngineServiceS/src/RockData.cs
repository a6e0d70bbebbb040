/*
 * Stores formation properties as an Avro specific record of seven fields, two ints followed by
 * five doubles. Avro serialization reaches them through Get and Put at positions 0 to 6 in schema
 * order. The properties pass values through without checks. SPANRequestMessage nests this record
 * as its Rock field.
 */
namespace Velroren.Production.EngineService.SPAN
{
	public class RockData : global::Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// The field order here fixes the positions used below: FormationFluidType is 0 and
		/// BulkDensity is 6. The same definition is repeated inside SPANRequestMessage's schema.
		/// </summary>
		public static global::Avro.Schema _SCHEMA = global::Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"RockData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"FormationFluidType\",\"type\":\"int\"},{\"name\":\"RockType\",\"type\":\"int\"},{\"name\":\"Porosity\",\"type\":\"double\"},{\"name\":\"UCS\",\"type\":\"double\"},{\"name\":\"OverburdenStress\",\"type\":\"double\"},{\"name\":\"PorePressure\",\"type\":\"double\"},{\"name\":\"BulkDensity\",\"type\":\"double\"}]}");
		private int _FormationFluidType;
		private int _RockType;
		private double _Porosity;
		private double _UCS;
		private double _OverburdenStress;
		private double _PorePressure;
		private double _BulkDensity;

		public virtual global::Avro.Schema Schema
		{
			get
			{
				return RockData._SCHEMA;
			}
		}
		public int FormationFluidType
		{
			get
			{
				return this._FormationFluidType;
			}
			set
			{
				this._FormationFluidType = value;
			}
		}
		public int RockType
		{
			get
			{
				return this._RockType;
			}
			set
			{
				this._RockType = value;
			}
		}
		public double Porosity
		{
			get
			{
				return this._Porosity;
			}
			set
			{
				this._Porosity = value;
			}
		}
		public double UCS
		{
			get
			{
				return this._UCS;
			}
			set
			{
				this._UCS = value;
			}
		}
		public double OverburdenStress
		{
			get
			{
				return this._OverburdenStress;
			}
			set
			{
				this._OverburdenStress = value;
			}
		}
		public double PorePressure
		{
			get
			{
				return this._PorePressure;
			}
			set
			{
				this._PorePressure = value;
			}
		}
		public double BulkDensity
		{
			get
			{
				return this._BulkDensity;
			}
			set
			{
				this._BulkDensity = value;
			}
		}
		/// <summary>
		/// Boxes each value; Get(2) returns Porosity as a boxed double, and any position outside 0
		/// to 6 throws AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.FormationFluidType;
			case 1: return this.RockType;
			case 2: return this.Porosity;
			case 3: return this.UCS;
			case 4: return this.OverburdenStress;
			case 5: return this.PorePressure;
			case 6: return this.BulkDensity;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Positions 0 and 1 need boxed Int32 values and positions 2 to 6 need boxed doubles.
			// Put(3, 40) with an int throws InvalidCastException instead of converting to 40.0.
			case 0: this.FormationFluidType = (System.Int32)fieldValue; break;
			case 1: this.RockType = (System.Int32)fieldValue; break;
			case 2: this.Porosity = (System.Double)fieldValue; break;
			case 3: this.UCS = (System.Double)fieldValue; break;
			case 4: this.OverburdenStress = (System.Double)fieldValue; break;
			case 5: this.PorePressure = (System.Double)fieldValue; break;
			case 6: this.BulkDensity = (System.Double)fieldValue; break;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
