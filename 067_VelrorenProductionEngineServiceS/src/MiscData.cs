/*
 * Carries a request's analysis settings as an Avro specific record with eleven fields: five ints,
 * five doubles and one array of doubles. Avro serialization reaches it by schema position through
 * Get and Put, so the schema JSON, both switch statements and the properties must keep the same
 * order, 0 to 10. The properties store whatever they receive without checks. SPANRequestMessage
 * nests this record as its Misc field.
 */
namespace Velroren.Production.EngineService.SPAN
{
	public class MiscData : global::Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// Coefficients is the only collection-typed field, declared as a non-nullable array of
		/// double items, so an empty list can be encoded but null cannot.
		/// </summary>
		public static global::Avro.Schema _SCHEMA = global::Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"MiscData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"PenetrationModel\",\"type\":\"int\"},{\"name\":\"AnalysisType\",\"type\":\"int\"},{\"name\":\"NumberOfCasings\",\"type\":\"int\"},{\"name\":\"API19BtoRP43\",\"type\":\"double\"},{\"name\":\"GunOffsetAngle\",\"type\":\"double\"},{\"name\":\"PhaseAngleCode\",\"type\":\"int\"},{\"name\":\"ModifiedAPIPenetration\",\"type\":\"double\"},{\"name\":\"ModifiedAPIEntranceHoleDiameter\",\"type\":\"double\"},{\"name\":\"OpenPerforationPercent\",\"type\":\"double\"},{\"name\":\"DiagnosticFlags\",\"type\":\"int\"},{\"name\":\"Coefficients\",\"type\":{\"type\":\"array\",\"items\":\"double\"}}]}");
		private int _PenetrationModel;
		private int _AnalysisType;
		/// <summary>
		/// Nothing in this record ties NumberOfCasings to the length of SPANRequestMessage.Casings;
		/// the two values are stored independently.
		/// </summary>
		private int _NumberOfCasings;
		private double _API19BtoRP43;
		private double _GunOffsetAngle;
		private int _PhaseAngleCode;
		private double _ModifiedAPIPenetration;
		private double _ModifiedAPIEntranceHoleDiameter;
		private double _OpenPerforationPercent;
		private int _DiagnosticFlags;
		/// <summary>
		/// Null until set. The setter keeps the list reference it is given, so changes made to that
		/// list through another reference show up here too.
		/// </summary>
		private System.Collections.Generic.IList<double> _Coefficients;

		public virtual global::Avro.Schema Schema
		{
			get
			{
				return MiscData._SCHEMA;
			}
		}
		public int PenetrationModel
		{
			get
			{
				return this._PenetrationModel;
			}
			set
			{
				this._PenetrationModel = value;
			}
		}
		public int AnalysisType
		{
			get
			{
				return this._AnalysisType;
			}
			set
			{
				this._AnalysisType = value;
			}
		}
		public int NumberOfCasings
		{
			get
			{
				return this._NumberOfCasings;
			}
			set
			{
				this._NumberOfCasings = value;
			}
		}
		public double API19BtoRP43
		{
			get
			{
				return this._API19BtoRP43;
			}
			set
			{
				this._API19BtoRP43 = value;
			}
		}
		public double GunOffsetAngle
		{
			get
			{
				return this._GunOffsetAngle;
			}
			set
			{
				this._GunOffsetAngle = value;
			}
		}
		public int PhaseAngleCode
		{
			get
			{
				return this._PhaseAngleCode;
			}
			set
			{
				this._PhaseAngleCode = value;
			}
		}
		public double ModifiedAPIPenetration
		{
			get
			{
				return this._ModifiedAPIPenetration;
			}
			set
			{
				this._ModifiedAPIPenetration = value;
			}
		}
		public double ModifiedAPIEntranceHoleDiameter
		{
			get
			{
				return this._ModifiedAPIEntranceHoleDiameter;
			}
			set
			{
				this._ModifiedAPIEntranceHoleDiameter = value;
			}
		}
		public double OpenPerforationPercent
		{
			get
			{
				return this._OpenPerforationPercent;
			}
			set
			{
				this._OpenPerforationPercent = value;
			}
		}
		public int DiagnosticFlags
		{
			get
			{
				return this._DiagnosticFlags;
			}
			set
			{
				this._DiagnosticFlags = value;
			}
		}
		public System.Collections.Generic.IList<double> Coefficients
		{
			get
			{
				return this._Coefficients;
			}
			set
			{
				this._Coefficients = value;
			}
		}
		/// <summary>
		/// Boxes the ints and doubles. Position 10 returns the Coefficients list reference itself,
		/// not a copy.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.PenetrationModel;
			case 1: return this.AnalysisType;
			case 2: return this.NumberOfCasings;
			case 3: return this.API19BtoRP43;
			case 4: return this.GunOffsetAngle;
			case 5: return this.PhaseAngleCode;
			case 6: return this.ModifiedAPIPenetration;
			case 7: return this.ModifiedAPIEntranceHoleDiameter;
			case 8: return this.OpenPerforationPercent;
			case 9: return this.DiagnosticFlags;
			case 10: return this.Coefficients;
			// Valid positions are 0 to 10; Get(11) throws "Bad index 11 in Get()".
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// The int and double cases are exact unboxings, so Put(0, 2) works but Put(0, 2L) throws
		/// InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.PenetrationModel = (System.Int32)fieldValue; break;
			case 1: this.AnalysisType = (System.Int32)fieldValue; break;
			case 2: this.NumberOfCasings = (System.Int32)fieldValue; break;
			case 3: this.API19BtoRP43 = (System.Double)fieldValue; break;
			case 4: this.GunOffsetAngle = (System.Double)fieldValue; break;
			case 5: this.PhaseAngleCode = (System.Int32)fieldValue; break;
			case 6: this.ModifiedAPIPenetration = (System.Double)fieldValue; break;
			case 7: this.ModifiedAPIEntranceHoleDiameter = (System.Double)fieldValue; break;
			case 8: this.OpenPerforationPercent = (System.Double)fieldValue; break;
			case 9: this.DiagnosticFlags = (System.Int32)fieldValue; break;
			// Accepts any object that implements IList<double>, such as a List<double> or a
			// double[]; a List<float> or a List<object> fails the cast. Null passes the cast and
			// leaves Coefficients null.
			case 10: this.Coefficients = (System.Collections.Generic.IList<System.Double>)fieldValue; break;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
