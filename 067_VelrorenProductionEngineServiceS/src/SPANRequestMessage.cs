/*
 * Groups a whole request into one Avro record whose five fields hold the gun, a list of casing
 * records, the rock, the miscellaneous settings and the well. Serializing it walks these fields by
 * position through Get and then through each nested record's own Get. Reading builds each nested
 * record and hands it to Put, so the nested classes must keep positions that match the record
 * definitions embedded in this schema. The children are held by reference and stay null until they
 * are assigned or read.
 */
namespace Velroren.Production.EngineService.SPAN
{
	public class SPANRequestMessage : global::Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// The GunData, TubularData, RockData, MiscData and WellData definitions are written out in
		/// full inside this schema, repeating those classes' own schemas. A change to a child
		/// record must be mirrored here, or the positions this schema assigns will no longer line
		/// up with that child's Get and Put. Every field is non-nullable, so a complete message
		/// needs all five parts set.
		/// </summary>
		public static global::Avro.Schema _SCHEMA = global::Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"SPANRequestMessage\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"Gun\",\"type\":{\"type\":\"record\",\"name\":\"GunData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"GunDiameter\",\"type\":\"double\"},{\"name\":\"ChargeDiameter\",\"type\":\"double\"},{\"name\":\"LinerType\",\"type\":\"string\"},{\"name\":\"SectionITotalPenetration\",\"type\":\"double\"},{\"name\":\"SectionIEntranceHoleDiameter\",\"type\":\"double\"},{\"name\":\"EntranceHoleDiameterZeroStandoff\",\"type\":\"double\"},{\"name\":\"ChargeNumber\",\"type\":\"int\"},{\"name\":\"SectionIStandoff\",\"type\":\"double\"},{\"name\":\"SectionICasingThickness\",\"type\":\"double\"},{\"name\":\"GunWebThickness\",\"type\":\"double\"},{\"name\":\"GunScallopDepth\",\"type\":\"double\"},{\"name\":\"APITestEdition\",\"type\":\"int\"},{\"name\":\"ExplosiveMass\",\"type\":\"double\"},{\"name\":\"ExplosiveType\",\"type\":\"int\"},{\"name\":\"PenetrationModelIndex\",\"type\":\"int\"},{\"name\":\"ReferenceDOP\",\"type\":\"double\"},{\"name\":\"ReferenceAlpha\",\"type\":\"double\"},{\"name\":\"GunPosition\",\"type\":\"int\"},{\"name\":\"GunStandoff\",\"type\":\"double\"},{\"name\":\"ShotDensity\",\"type\":\"double\"}]}},{\"name\":\"Casings\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"TubularData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"Name\",\"type\":\"string\"},{\"name\":\"CasingGrade\",\"type\":\"int\"},{\"name\":\"CasingPosition\",\"type\":\"int\"},{\"name\":\"CasingStandoff\",\"type\":\"double\"},{\"name\":\"CasingCollarDiameter\",\"type\":\"double\"},{\"name\":\"CasingOuterDiameter\",\"type\":\"double\"},{\"name\":\"CasingInnerDiameter\",\"type\":\"double\"},{\"name\":\"CasingWeight\",\"type\":\"double\"},{\"name\":\"AnnulusMaterialDensity\",\"type\":\"double\"}]}}},{\"name\":\"Rock\",\"type\":{\"type\":\"record\",\"name\":\"RockData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"FormationFluidType\",\"type\":\"int\"},{\"name\":\"RockType\",\"type\":\"int\"},{\"name\":\"Porosity\",\"type\":\"double\"},{\"name\":\"UCS\",\"type\":\"double\"},{\"name\":\"OverburdenStress\",\"type\":\"double\"},{\"name\":\"PorePressure\",\"type\":\"double\"},{\"name\":\"BulkDensity\",\"type\":\"double\"}]}},{\"name\":\"Misc\",\"type\":{\"type\":\"record\",\"name\":\"MiscData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"PenetrationModel\",\"type\":\"int\"},{\"name\":\"AnalysisType\",\"type\":\"int\"},{\"name\":\"NumberOfCasings\",\"type\":\"int\"},{\"name\":\"API19BtoRP43\",\"type\":\"double\"},{\"name\":\"GunOffsetAngle\",\"type\":\"double\"},{\"name\":\"PhaseAngleCode\",\"type\":\"int\"},{\"name\":\"ModifiedAPIPenetration\",\"type\":\"double\"},{\"name\":\"ModifiedAPIEntranceHoleDiameter\",\"type\":\"double\"},{\"name\":\"OpenPerforationPercent\",\"type\":\"double\"},{\"name\":\"DiagnosticFlags\",\"type\":\"int\"},{\"name\":\"Coefficients\",\"type\":{\"type\":\"array\",\"items\":\"double\"}}]}},{\"name\":\"Well\",\"type\":{\"type\":\"record\",\"name\":\"WellData\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"WellDiameter\",\"type\":\"double\"},{\"name\":\"WellFluidDensity\",\"type\":\"double\"}]}}]}");
		private Velroren.Production.EngineService.SPAN.GunData _Gun;
		/// <summary>
		/// Each element is a TubularData record; the schema sets no limit on the count and allows
		/// an empty array.
		/// </summary>
		private System.Collections.Generic.IList<Velroren.Production.EngineService.SPAN.TubularData> _Casings;
		private Velroren.Production.EngineService.SPAN.RockData _Rock;
		private Velroren.Production.EngineService.SPAN.MiscData _Misc;
		private Velroren.Production.EngineService.SPAN.WellData _Well;

		public virtual global::Avro.Schema Schema
		{
			get
			{
				return SPANRequestMessage._SCHEMA;
			}
		}
		public Velroren.Production.EngineService.SPAN.GunData Gun
		{
			get
			{
				return this._Gun;
			}
			set
			{
				this._Gun = value;
			}
		}
		public System.Collections.Generic.IList<Velroren.Production.EngineService.SPAN.TubularData> Casings
		{
			get
			{
				return this._Casings;
			}
			set
			{
				this._Casings = value;
			}
		}
		public Velroren.Production.EngineService.SPAN.RockData Rock
		{
			get
			{
				return this._Rock;
			}
			set
			{
				this._Rock = value;
			}
		}
		public Velroren.Production.EngineService.SPAN.MiscData Misc
		{
			get
			{
				return this._Misc;
			}
			set
			{
				this._Misc = value;
			}
		}
		public Velroren.Production.EngineService.SPAN.WellData Well
		{
			get
			{
				return this._Well;
			}
			set
			{
				this._Well = value;
			}
		}
		/// <summary>
		/// Returns the stored child objects themselves, so changes made to a returned GunData or
		/// list also change this message.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.Gun;
			case 1: return this.Casings;
			case 2: return this.Rock;
			case 3: return this.Misc;
			case 4: return this.Well;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each cast checks the runtime type: a child of the wrong record type throws
		/// InvalidCastException, while null passes the cast and clears the field.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.Gun = (Velroren.Production.EngineService.SPAN.GunData)fieldValue; break;
			// The value must implement IList<TubularData>, so a List<TubularData> or a
			// TubularData[] is accepted, but a List<object> holding TubularData items is not.
			case 1: this.Casings = (System.Collections.Generic.IList<Velroren.Production.EngineService.SPAN.TubularData>)fieldValue; break;
			case 2: this.Rock = (Velroren.Production.EngineService.SPAN.RockData)fieldValue; break;
			case 3: this.Misc = (Velroren.Production.EngineService.SPAN.MiscData)fieldValue; break;
			case 4: this.Well = (Velroren.Production.EngineService.SPAN.WellData)fieldValue; break;
			// Positions run 0 to 4 in schema order: Gun, Casings, Rock, Misc, Well. Put(5, x)
			// throws without changing anything.
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
