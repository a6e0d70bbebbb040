/*
 * Pairs a well curve name with its content as two strings in an Avro specific record. Get and Put
 * reach them at positions 0 and 1, matching the field order of _SCHEMA.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class WellCurveContent : ISpecificRecord
	{
		/// <summary>
		/// WellCurvesResponseMessage's schema repeats this record's definition inline, so the field
		/// names and order must match there as well.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"WellCurveContent\",\"namespace\":\"Velroren.Production.EngineService.Si" +
				"mulation\",\"fields\":[{\"name\":\"well_curve_name\",\"type\":\"string\"},{\"name\":\"content\",\"type\":\"string\"}]}");
		private string _well_curve_name;
		private string _content;
		public virtual Schema Schema
		{
			get
			{
				return WellCurveContent._SCHEMA;
			}
		}
		public string well_curve_name
		{
			get
			{
				return this._well_curve_name;
			}
			set
			{
				this._well_curve_name = value;
			}
		}
		public string content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_curve_name;
			case 1: return this.content;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Reference casts let null through. A non-string value throws InvalidCastException, and
		/// any position other than 0 or 1 throws AvroRuntimeException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_curve_name = (System.String)fieldValue; break;
			case 1: this.content = (System.String)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
