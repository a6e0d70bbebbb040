/*
 * Describes one casing string as an Avro specific record made of a name, two integer fields and
 * six double measurements. The nine fields are reached by name through the properties and by
 * position 0 to 8 through Get and Put. An Avro reader or writer calls Get and Put in the order set
 * by the embedded schema, so the positions, the switch cases and the schema field order must
 * change together.
 */
namespace Velroren.Production.EngineService.SPAN
{
	using Avro;
	using Avro.Specific;

	public class TubularData : ISpecificRecord
	{
		/// <summary>
		/// Parsed once and shared by every instance through Schema. Field 0 is Name, fields 1 and 2
		/// are the int fields CasingGrade and CasingPosition, and fields 3 to 8 are doubles.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""TubularData"",""namespace"":""Velroren.Production.EngineService.SPAN"",""fields"":[{""name"":""Name"",""type"":""string""},{""name"":""CasingGrade"",""type"":""int""},{""name"":""CasingPosition"",""type"":""int""},{""name"":""CasingStandoff"",""type"":""double""},{""name"":""CasingCollarDiameter"",""type"":""double""},{""name"":""CasingOuterDiameter"",""type"":""double""},{""name"":""CasingInnerDiameter"",""type"":""double""},{""name"":""CasingWeight"",""type"":""double""},{""name"":""AnnulusMaterialDensity"",""type"":""double""}]}");
		public virtual Schema Schema
		{
			get
			{
				return TubularData._SCHEMA;
			}
		}
		private string _Name;
		/// <summary>
		/// CasingGrade and CasingPosition are plain integers with no range check, so any int,
		/// including 0 or a negative value, is stored as given.
		/// </summary>
		private int _CasingGrade;
		private int _CasingPosition;
		private double _CasingStandoff;
		private double _CasingCollarDiameter;
		private double _CasingOuterDiameter;
		private double _CasingInnerDiameter;
		private double _CasingWeight;
		private double _AnnulusMaterialDensity;
		/// <summary>
		/// Null until set through this property or Put at position 0.
		/// </summary>
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}
		public int CasingGrade
		{
			get
			{
				return this._CasingGrade;
			}
			set
			{
				this._CasingGrade = value;
			}
		}
		public int CasingPosition
		{
			get
			{
				return this._CasingPosition;
			}
			set
			{
				this._CasingPosition = value;
			}
		}
		public double CasingStandoff
		{
			get
			{
				return this._CasingStandoff;
			}
			set
			{
				this._CasingStandoff = value;
			}
		}
		public double CasingCollarDiameter
		{
			get
			{
				return this._CasingCollarDiameter;
			}
			set
			{
				this._CasingCollarDiameter = value;
			}
		}
		public double CasingOuterDiameter
		{
			get
			{
				return this._CasingOuterDiameter;
			}
			set
			{
				this._CasingOuterDiameter = value;
			}
		}
		public double CasingInnerDiameter
		{
			get
			{
				return this._CasingInnerDiameter;
			}
			set
			{
				this._CasingInnerDiameter = value;
			}
		}
		public double CasingWeight
		{
			get
			{
				return this._CasingWeight;
			}
			set
			{
				this._CasingWeight = value;
			}
		}
		public double AnnulusMaterialDensity
		{
			get
			{
				return this._AnnulusMaterialDensity;
			}
			set
			{
				this._AnnulusMaterialDensity = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.Name;
				case 1: return this.CasingGrade;
				case 2: return this.CasingPosition;
				case 3: return this.CasingStandoff;
				case 4: return this.CasingCollarDiameter;
				case 5: return this.CasingOuterDiameter;
				case 6: return this.CasingInnerDiameter;
				case 7: return this.CasingWeight;
				case 8: return this.AnnulusMaterialDensity;
				// Positions outside 0 to 8 throw AvroRuntimeException.
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Casts follow the schema types exactly: positions 1 and 2 need a boxed int and positions
		/// 3 to 8 need a boxed double. A boxed long at position 1 or an int at position 3 throws
		/// InvalidCastException, and null at any of these positions throws NullReferenceException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.Name = (string)fieldValue; break;
				case 1: this.CasingGrade = (int)fieldValue; break;
				case 2: this.CasingPosition = (int)fieldValue; break;
				case 3: this.CasingStandoff = (double)fieldValue; break;
				case 4: this.CasingCollarDiameter = (double)fieldValue; break;
				case 5: this.CasingOuterDiameter = (double)fieldValue; break;
				case 6: this.CasingInnerDiameter = (double)fieldValue; break;
				case 7: this.CasingWeight = (double)fieldValue; break;
				case 8: this.AnnulusMaterialDensity = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
