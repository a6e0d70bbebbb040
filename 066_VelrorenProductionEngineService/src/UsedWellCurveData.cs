/*
 * Records a well uid, three pairs of location and file name strings, and an updated flag. The
 * pairs cover the well curve, the stabilized curve and the transformed curve. Get and Put map
 * positions 0 to 7 in that order, which must match the field order of _SCHEMA because the
 * serializer addresses fields only by position.
 */
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class UsedWellCurveData : ISpecificRecord
	{
		private int _well_uid;
		/// <summary>
		/// The schema types all six string fields as plain string, not as a union with null, so
		/// none of them has a null branch in the encoding.
		/// </summary>
		private string _well_curve_url;
		private string _well_curve_file_name;
		private string _stabilized_curve_url;
		private string _stabilized_curve_file_name;
		private string _transformed_curve_url;
		private string _transformed_curve_file_name;
		/// <summary>
		/// The schema declares no default for this field, so reading data from a writer schema
		/// without it has no value to fall back on.
		/// </summary>
		private bool _updated;
		public virtual Schema Schema
		{
			get
			{
				return UsedWellCurveData._SCHEMA;
			}
		}
		public int well_uid
		{
			get
			{
				return this._well_uid;
			}
			set
			{
				this._well_uid = value;
			}
		}
		public string well_curve_url
		{
			get
			{
				return this._well_curve_url;
			}
			set
			{
				this._well_curve_url = value;
			}
		}
		public string well_curve_file_name
		{
			get
			{
				return this._well_curve_file_name;
			}
			set
			{
				this._well_curve_file_name = value;
			}
		}
		public string stabilized_curve_url
		{
			get
			{
				return this._stabilized_curve_url;
			}
			set
			{
				this._stabilized_curve_url = value;
			}
		}
		public string stabilized_curve_file_name
		{
			get
			{
				return this._stabilized_curve_file_name;
			}
			set
			{
				this._stabilized_curve_file_name = value;
			}
		}
		public string transformed_curve_url
		{
			get
			{
				return this._transformed_curve_url;
			}
			set
			{
				this._transformed_curve_url = value;
			}
		}
		public string transformed_curve_file_name
		{
			get
			{
				return this._transformed_curve_file_name;
			}
			set
			{
				this._transformed_curve_file_name = value;
			}
		}
		public bool updated
		{
			get
			{
				return this._updated;
			}
			set
			{
				this._updated = value;
			}
		}
		/// <summary>
		/// Strings come back exactly as stored, without trimming or checking; well_uid and updated
		/// come back boxed.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_uid;
			case 1: return this.well_curve_url;
			case 2: return this.well_curve_file_name;
			case 3: return this.stabilized_curve_url;
			case 4: return this.stabilized_curve_file_name;
			case 5: return this.transformed_curve_url;
			case 6: return this.transformed_curve_file_name;
			case 7: return this.updated;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// The string casts accept null as well as any string, so Put itself does not enforce the
		/// schema's non-null string type. The int and bool cases throw NullReferenceException on
		/// null and InvalidCastException on any other boxed type.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_uid = (int)fieldValue; break;
			case 1: this.well_curve_url = (string)fieldValue; break;
			case 2: this.well_curve_file_name = (string)fieldValue; break;
			case 3: this.stabilized_curve_url = (string)fieldValue; break;
			case 4: this.stabilized_curve_file_name = (string)fieldValue; break;
			case 5: this.transformed_curve_url = (string)fieldValue; break;
			case 6: this.transformed_curve_file_name = (string)fieldValue; break;
			case 7: this.updated = (bool)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"UsedWellCurveData\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"well_uid\",\"type\":\"int\"},{\"name\":\"well_curve_url\",\"type\":\"string\"},{\"name\":\"well_curve_file_name\",\"type\":\"string\"},{\"name\":\"stabilized_curve_url\",\"type\":\"string\"},{\"name\":\"stabilized_curve_file_name\",\"type\":\"string\"},{\"name\":\"transformed_curve_url\",\"type\":\"string\"},{\"name\":\"transformed_curve_file_name\",\"type\":\"string\"},{\"name\":\"updated\",\"type\":\"boolean\"}]}");
	}
}
