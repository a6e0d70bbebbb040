/*
 * Holds the result of one SPAN engine computation as a class implementing Avro's ISpecificRecord
 * interface, so an Avro specific reader or writer can move it to and from the binary form its
 * embedded schema describes. The serializer reaches every value through Get and Put by field
 * position, while application code uses the named properties. Both paths read and write the same
 * private fields. The position numbers, the switch cases and the field order in the schema text
 * must all stay aligned.
 */
namespace Velroren.Production.EngineService.SPAN
{
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class SPANResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the type is first used and shared by every instance through the Schema
		/// property. It lists 21 fields in the order 0 to 20 that Get and Put use: CasingNames is
		/// field 0 and EngineErrorMessages is field 20. The last field embeds the full
		/// SpanErrorMessage record, an array of items each holding an int code and a string
		/// message, so any change to that record's shape must be made here too.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""SPANResponseMessage"",""namespace"":""Velroren.Production.EngineService.SPAN"",""fields"":[{""name"":""CasingNames"",""type"":{""type"":""array"",""items"":""string""}},{""name"":""FormationDiameter"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""FormationPenetration"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""TotalPenetration"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""CasingEntranceHoleDiameter"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""ChargeClearance"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""TotalJetLength"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""AreaOpenToFlow"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""AverageFormationPenetration"",""type"":""double""},{""name"":""AverageChargeClearance"",""type"":""double""},{""name"":""AverageTotalPenetration"",""type"":""double""},{""name"":""AverageFormationDiameter"",""type"":""double""},{""name"":""AverageCasingEntranceHoleDiameter"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""RemainingCasingStrength"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""FormationTunnelArea"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""FormationTunnelVolume"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""AverageFormationTunnelArea"",""type"":""double""},{""name"":""AverageFormationTunnelVolume"",""type"":""double""},{""name"":""GunAngles"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""Coefficients"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""EngineErrorMessages"",""type"":{""type"":""record"",""name"":""SpanErrorMessage"",""namespace"":""Velroren.Production.EngineService.SPAN"",""fields"":[{""name"":""items"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""SpanErrorMessageItem"",""namespace"":""Velroren.Production.EngineService.SPAN"",""fields"":[{""name"":""code"",""type"":""int""},{""name"":""message"",""type"":""string""}]}}}]}}]}");
		/// <summary>
		/// Virtual, so a subclass can report a different schema; Avro uses the returned schema to
		/// decide which positions to pass to Get and Put.
		/// </summary>
		public virtual Schema Schema
		{
			get
			{
				return SPANResponseMessage._SCHEMA;
			}
		}
		/// <summary>
		/// Array fields stay null until a setter or Put assigns them. Nothing here creates an empty
		/// list or checks that the per-casing arrays share one length.
		/// </summary>
		private IList<string> _CasingNames;
		private IList<double> _FormationDiameter;
		private IList<double> _FormationPenetration;
		private IList<double> _TotalPenetration;
		private IList<double> _CasingEntranceHoleDiameter;
		private IList<double> _ChargeClearance;
		private IList<double> _TotalJetLength;
		private IList<double> _AreaOpenToFlow;
		/// <summary>
		/// Scalar averages default to 0 until assigned, so an unset average looks the same as a
		/// computed zero.
		/// </summary>
		private double _AverageFormationPenetration;
		private double _AverageChargeClearance;
		private double _AverageTotalPenetration;
		private double _AverageFormationDiameter;
		/// <summary>
		/// Declared in the schema as an array of doubles, unlike the other Average fields, which
		/// are single doubles, so Put expects a list at position 12.
		/// </summary>
		private IList<double> _AverageCasingEntranceHoleDiameter;
		private IList<double> _RemainingCasingStrength;
		private IList<double> _FormationTunnelArea;
		private IList<double> _FormationTunnelVolume;
		private double _AverageFormationTunnelArea;
		private double _AverageFormationTunnelVolume;
		private IList<double> _GunAngles;
		private IList<double> _Coefficients;
		private SpanErrorMessage _EngineErrorMessages;
		/// <summary>
		/// Each property stores and returns the list reference as given, with no copy. Later
		/// changes a caller makes to that list show up in this record and in anything serialized
		/// from it afterwards.
		/// </summary>
		public IList<string> CasingNames
		{
			get
			{
				return this._CasingNames;
			}
			set
			{
				this._CasingNames = value;
			}
		}
		public IList<double> FormationDiameter
		{
			get
			{
				return this._FormationDiameter;
			}
			set
			{
				this._FormationDiameter = value;
			}
		}
		public IList<double> FormationPenetration
		{
			get
			{
				return this._FormationPenetration;
			}
			set
			{
				this._FormationPenetration = value;
			}
		}
		public IList<double> TotalPenetration
		{
			get
			{
				return this._TotalPenetration;
			}
			set
			{
				this._TotalPenetration = value;
			}
		}
		public IList<double> CasingEntranceHoleDiameter
		{
			get
			{
				return this._CasingEntranceHoleDiameter;
			}
			set
			{
				this._CasingEntranceHoleDiameter = value;
			}
		}
		public IList<double> ChargeClearance
		{
			get
			{
				return this._ChargeClearance;
			}
			set
			{
				this._ChargeClearance = value;
			}
		}
		public IList<double> TotalJetLength
		{
			get
			{
				return this._TotalJetLength;
			}
			set
			{
				this._TotalJetLength = value;
			}
		}
		public IList<double> AreaOpenToFlow
		{
			get
			{
				return this._AreaOpenToFlow;
			}
			set
			{
				this._AreaOpenToFlow = value;
			}
		}
		public double AverageFormationPenetration
		{
			get
			{
				return this._AverageFormationPenetration;
			}
			set
			{
				this._AverageFormationPenetration = value;
			}
		}
		public double AverageChargeClearance
		{
			get
			{
				return this._AverageChargeClearance;
			}
			set
			{
				this._AverageChargeClearance = value;
			}
		}
		public double AverageTotalPenetration
		{
			get
			{
				return this._AverageTotalPenetration;
			}
			set
			{
				this._AverageTotalPenetration = value;
			}
		}
		public double AverageFormationDiameter
		{
			get
			{
				return this._AverageFormationDiameter;
			}
			set
			{
				this._AverageFormationDiameter = value;
			}
		}
		public IList<double> AverageCasingEntranceHoleDiameter
		{
			get
			{
				return this._AverageCasingEntranceHoleDiameter;
			}
			set
			{
				this._AverageCasingEntranceHoleDiameter = value;
			}
		}
		public IList<double> RemainingCasingStrength
		{
			get
			{
				return this._RemainingCasingStrength;
			}
			set
			{
				this._RemainingCasingStrength = value;
			}
		}
		public IList<double> FormationTunnelArea
		{
			get
			{
				return this._FormationTunnelArea;
			}
			set
			{
				this._FormationTunnelArea = value;
			}
		}
		public IList<double> FormationTunnelVolume
		{
			get
			{
				return this._FormationTunnelVolume;
			}
			set
			{
				this._FormationTunnelVolume = value;
			}
		}
		public double AverageFormationTunnelArea
		{
			get
			{
				return this._AverageFormationTunnelArea;
			}
			set
			{
				this._AverageFormationTunnelArea = value;
			}
		}
		public double AverageFormationTunnelVolume
		{
			get
			{
				return this._AverageFormationTunnelVolume;
			}
			set
			{
				this._AverageFormationTunnelVolume = value;
			}
		}
		public IList<double> GunAngles
		{
			get
			{
				return this._GunAngles;
			}
			set
			{
				this._GunAngles = value;
			}
		}
		public IList<double> Coefficients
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
		/// Holds the nested error record from field 20. It is null until set, and the shape of its
		/// contents is fixed by the definition embedded in _SCHEMA.
		/// </summary>
		public SpanErrorMessage EngineErrorMessages
		{
			get
			{
				return this._EngineErrorMessages;
			}
			set
			{
				this._EngineErrorMessages = value;
			}
		}
		/// <summary>
		/// Returns the value at a schema field position. List and record fields come back as the
		/// stored references, and double fields come back boxed.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.CasingNames;
				case 1: return this.FormationDiameter;
				case 2: return this.FormationPenetration;
				case 3: return this.TotalPenetration;
				case 4: return this.CasingEntranceHoleDiameter;
				case 5: return this.ChargeClearance;
				case 6: return this.TotalJetLength;
				case 7: return this.AreaOpenToFlow;
				// From here on, double values are boxed into object, so a caller must unbox them
				// as double and not as another numeric type.
				case 8: return this.AverageFormationPenetration;
				case 9: return this.AverageChargeClearance;
				case 10: return this.AverageTotalPenetration;
				case 11: return this.AverageFormationDiameter;
				case 12: return this.AverageCasingEntranceHoleDiameter;
				case 13: return this.RemainingCasingStrength;
				case 14: return this.FormationTunnelArea;
				case 15: return this.FormationTunnelVolume;
				case 16: return this.AverageFormationTunnelArea;
				case 17: return this.AverageFormationTunnelVolume;
				case 18: return this.GunAngles;
				case 19: return this.Coefficients;
				case 20: return this.EngineErrorMessages;
				// Any position outside 0 to 20, such as 21 or -1, throws instead of returning
				// null.
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Assigns a value for a schema position through the matching setter, and each cast must
		/// match exactly. A List&lt;double&gt; passes the IList&lt;double&gt; cast. A boxed float
		/// or int at position 8 fails unboxing with InvalidCastException, and null at a double
		/// position throws NullReferenceException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.CasingNames = (IList<string>)fieldValue; break;
				case 1: this.FormationDiameter = (IList<double>)fieldValue; break;
				case 2: this.FormationPenetration = (IList<double>)fieldValue; break;
				case 3: this.TotalPenetration = (IList<double>)fieldValue; break;
				case 4: this.CasingEntranceHoleDiameter = (IList<double>)fieldValue; break;
				case 5: this.ChargeClearance = (IList<double>)fieldValue; break;
				case 6: this.TotalJetLength = (IList<double>)fieldValue; break;
				case 7: this.AreaOpenToFlow = (IList<double>)fieldValue; break;
				case 8: this.AverageFormationPenetration = (double)fieldValue; break;
				case 9: this.AverageChargeClearance = (double)fieldValue; break;
				case 10: this.AverageTotalPenetration = (double)fieldValue; break;
				case 11: this.AverageFormationDiameter = (double)fieldValue; break;
				case 12: this.AverageCasingEntranceHoleDiameter = (IList<double>)fieldValue; break;
				case 13: this.RemainingCasingStrength = (IList<double>)fieldValue; break;
				case 14: this.FormationTunnelArea = (IList<double>)fieldValue; break;
				case 15: this.FormationTunnelVolume = (IList<double>)fieldValue; break;
				case 16: this.AverageFormationTunnelArea = (double)fieldValue; break;
				case 17: this.AverageFormationTunnelVolume = (double)fieldValue; break;
				case 18: this.GunAngles = (IList<double>)fieldValue; break;
				case 19: this.Coefficients = (IList<double>)fieldValue; break;
				// The cast needs a SpanErrorMessage or a subclass of it; null passes the cast and
				// clears the field.
				case 20: this.EngineErrorMessages = (SpanErrorMessage)fieldValue; break;
				// Unknown positions throw, so a schema with more fields than the switch covers
				// fails on the first extra field instead of silently dropping it.
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
