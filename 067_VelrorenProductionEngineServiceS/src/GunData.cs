/*
 * Holds one set of gun and charge inputs as an Avro specific record with twenty fields: fourteen
 * doubles, five ints and one string. The Avro serializer reaches the data only through Schema, Get
 * and Put. Get reads a field by its zero-based position in the schema's field list and Put stores
 * one, so the JSON schema, both switch statements and the properties must keep one matching order.
 * The typed properties pass values through to private fields with no validation, so any double or
 * int, including zero or negative values, is stored as given. SPANRequestMessage nests this record
 * as its Gun field, and its schema repeats these field definitions.
 */
namespace Velroren.Production.EngineService.SPAN
{
	public class GunData : global::Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the class is first used and shared by every instance. The field order
		/// in this JSON sets the position numbers used by Get and Put, so inserting a field in the
		/// middle shifts every later index. LinerType is a plain string, not a union with null, so
		/// the schema has no encoding for a null value.
		/// </summary>
		public static global::Avro.Schema _SCHEMA = global::Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"GunData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"GunDiameter\",\"type\":\"double\"},{\"name\":\"ChargeDiameter\",\"type\":\"double\"},{\"name\":\"LinerType\",\"type\":\"string\"},{\"name\":\"SectionITotalPenetration\",\"type\":\"double\"},{\"name\":\"SectionIEntranceHoleDiameter\",\"type\":\"double\"},{\"name\":\"EntranceHoleDiameterZeroStandoff\",\"type\":\"double\"},{\"name\":\"ChargeNumber\",\"type\":\"int\"},{\"name\":\"SectionIStandoff\",\"type\":\"double\"},{\"name\":\"SectionICasingThickness\",\"type\":\"double\"},{\"name\":\"GunWebThickness\",\"type\":\"double\"},{\"name\":\"GunScallopDepth\",\"type\":\"double\"},{\"name\":\"APITestEdition\",\"type\":\"int\"},{\"name\":\"ExplosiveMass\",\"type\":\"double\"},{\"name\":\"ExplosiveType\",\"type\":\"int\"},{\"name\":\"PenetrationModelIndex\",\"type\":\"int\"},{\"name\":\"ReferenceDOP\",\"type\":\"double\"},{\"name\":\"ReferenceAlpha\",\"type\":\"double\"},{\"name\":\"GunPosition\",\"type\":\"int\"},{\"name\":\"GunStandoff\",\"type\":\"double\"},{\"name\":\"ShotDensity\",\"type\":\"double\"}]}");
		private double _GunDiameter;
		private double _ChargeDiameter;
		/// <summary>
		/// The only reference-typed field, so it stays null until it is set or filled by Put at
		/// position 2. The value-typed fields default to 0.
		/// </summary>
		private string _LinerType;
		private double _SectionITotalPenetration;
		private double _SectionIEntranceHoleDiameter;
		private double _EntranceHoleDiameterZeroStandoff;
		/// <summary>
		/// ChargeNumber, APITestEdition, ExplosiveType, PenetrationModelIndex and GunPosition are
		/// the record's int fields, and Put expects them boxed as Int32 rather than as double.
		/// </summary>
		private int _ChargeNumber;
		private double _SectionIStandoff;
		private double _SectionICasingThickness;
		private double _GunWebThickness;
		private double _GunScallopDepth;
		private int _APITestEdition;
		private double _ExplosiveMass;
		private int _ExplosiveType;
		private int _PenetrationModelIndex;
		private double _ReferenceDOP;
		private double _ReferenceAlpha;
		private int _GunPosition;
		private double _GunStandoff;
		private double _ShotDensity;

		/// <summary>
		/// Virtual, and returns the shared static schema instead of a per-instance copy, so every
		/// GunData reports the same schema object to the serializer.
		/// </summary>
		public virtual global::Avro.Schema Schema
		{
			get
			{
				return GunData._SCHEMA;
			}
		}
		public double GunDiameter
		{
			get
			{
				return this._GunDiameter;
			}
			set
			{
				this._GunDiameter = value;
			}
		}
		public double ChargeDiameter
		{
			get
			{
				return this._ChargeDiameter;
			}
			set
			{
				this._ChargeDiameter = value;
			}
		}
		public string LinerType
		{
			get
			{
				return this._LinerType;
			}
			set
			{
				this._LinerType = value;
			}
		}
		public double SectionITotalPenetration
		{
			get
			{
				return this._SectionITotalPenetration;
			}
			set
			{
				this._SectionITotalPenetration = value;
			}
		}
		public double SectionIEntranceHoleDiameter
		{
			get
			{
				return this._SectionIEntranceHoleDiameter;
			}
			set
			{
				this._SectionIEntranceHoleDiameter = value;
			}
		}
		public double EntranceHoleDiameterZeroStandoff
		{
			get
			{
				return this._EntranceHoleDiameterZeroStandoff;
			}
			set
			{
				this._EntranceHoleDiameterZeroStandoff = value;
			}
		}
		public int ChargeNumber
		{
			get
			{
				return this._ChargeNumber;
			}
			set
			{
				this._ChargeNumber = value;
			}
		}
		public double SectionIStandoff
		{
			get
			{
				return this._SectionIStandoff;
			}
			set
			{
				this._SectionIStandoff = value;
			}
		}
		public double SectionICasingThickness
		{
			get
			{
				return this._SectionICasingThickness;
			}
			set
			{
				this._SectionICasingThickness = value;
			}
		}
		public double GunWebThickness
		{
			get
			{
				return this._GunWebThickness;
			}
			set
			{
				this._GunWebThickness = value;
			}
		}
		public double GunScallopDepth
		{
			get
			{
				return this._GunScallopDepth;
			}
			set
			{
				this._GunScallopDepth = value;
			}
		}
		public int APITestEdition
		{
			get
			{
				return this._APITestEdition;
			}
			set
			{
				this._APITestEdition = value;
			}
		}
		public double ExplosiveMass
		{
			get
			{
				return this._ExplosiveMass;
			}
			set
			{
				this._ExplosiveMass = value;
			}
		}
		public int ExplosiveType
		{
			get
			{
				return this._ExplosiveType;
			}
			set
			{
				this._ExplosiveType = value;
			}
		}
		public int PenetrationModelIndex
		{
			get
			{
				return this._PenetrationModelIndex;
			}
			set
			{
				this._PenetrationModelIndex = value;
			}
		}
		public double ReferenceDOP
		{
			get
			{
				return this._ReferenceDOP;
			}
			set
			{
				this._ReferenceDOP = value;
			}
		}
		public double ReferenceAlpha
		{
			get
			{
				return this._ReferenceAlpha;
			}
			set
			{
				this._ReferenceAlpha = value;
			}
		}
		public int GunPosition
		{
			get
			{
				return this._GunPosition;
			}
			set
			{
				this._GunPosition = value;
			}
		}
		public double GunStandoff
		{
			get
			{
				return this._GunStandoff;
			}
			set
			{
				this._GunStandoff = value;
			}
		}
		public double ShotDensity
		{
			get
			{
				return this._ShotDensity;
			}
			set
			{
				this._ShotDensity = value;
			}
		}
		/// <summary>
		/// Returns the value at a schema position, boxing doubles and ints into objects; for
		/// example, Get(0) returns GunDiameter and Get(19) returns ShotDensity as a boxed double.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.GunDiameter;
			case 1: return this.ChargeDiameter;
			case 2: return this.LinerType;
			case 3: return this.SectionITotalPenetration;
			case 4: return this.SectionIEntranceHoleDiameter;
			case 5: return this.EntranceHoleDiameterZeroStandoff;
			case 6: return this.ChargeNumber;
			case 7: return this.SectionIStandoff;
			case 8: return this.SectionICasingThickness;
			case 9: return this.GunWebThickness;
			case 10: return this.GunScallopDepth;
			case 11: return this.APITestEdition;
			case 12: return this.ExplosiveMass;
			case 13: return this.ExplosiveType;
			case 14: return this.PenetrationModelIndex;
			case 15: return this.ReferenceDOP;
			case 16: return this.ReferenceAlpha;
			case 17: return this.GunPosition;
			case 18: return this.GunStandoff;
			case 19: return this.ShotDensity;
			// Any position outside 0 to 19, including a negative one, throws; Get(20) fails with
			// the message "Bad index 20 in Get()".
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Stores a value by schema position, and each case unboxes with an exact cast, so the
		/// boxed runtime type must match the schema type precisely.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Unboxing needs an exact type match. Put(0, 5.5) stores 5.5, but Put(0, 5) with a
			// boxed int throws InvalidCastException, and Put(0, null) throws
			// NullReferenceException because null cannot unbox to a double.
			case 0: this.GunDiameter = (System.Double)fieldValue; break;
			case 1: this.ChargeDiameter = (System.Double)fieldValue; break;
			// The string cast is a reference conversion, so a null fieldValue passes it and is
			// stored as null.
			case 2: this.LinerType = (System.String)fieldValue; break;
			case 3: this.SectionITotalPenetration = (System.Double)fieldValue; break;
			case 4: this.SectionIEntranceHoleDiameter = (System.Double)fieldValue; break;
			case 5: this.EntranceHoleDiameterZeroStandoff = (System.Double)fieldValue; break;
			// Int fields need a boxed Int32: Put(6, 3) stores 3, while Put(6, 3.0) or a boxed long
			// throws InvalidCastException.
			case 6: this.ChargeNumber = (System.Int32)fieldValue; break;
			case 7: this.SectionIStandoff = (System.Double)fieldValue; break;
			case 8: this.SectionICasingThickness = (System.Double)fieldValue; break;
			case 9: this.GunWebThickness = (System.Double)fieldValue; break;
			case 10: this.GunScallopDepth = (System.Double)fieldValue; break;
			case 11: this.APITestEdition = (System.Int32)fieldValue; break;
			case 12: this.ExplosiveMass = (System.Double)fieldValue; break;
			case 13: this.ExplosiveType = (System.Int32)fieldValue; break;
			case 14: this.PenetrationModelIndex = (System.Int32)fieldValue; break;
			case 15: this.ReferenceDOP = (System.Double)fieldValue; break;
			case 16: this.ReferenceAlpha = (System.Double)fieldValue; break;
			case 17: this.GunPosition = (System.Int32)fieldValue; break;
			case 18: this.GunStandoff = (System.Double)fieldValue; break;
			case 19: this.ShotDensity = (System.Double)fieldValue; break;
			// Positions outside 0 to 19 throw before any field is changed.
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
