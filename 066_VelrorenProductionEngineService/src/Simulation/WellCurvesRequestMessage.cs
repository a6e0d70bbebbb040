/*
 * Requests well curves by listing file names, held in the single array field of this Avro specific
 * record at position 0 for Get and Put.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	public class WellCurvesRequestMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"WellCurvesRequestMessage\",\"namespace\":\"Velroren.Production.EngineSe" +
				"rvice.Simulation\",\"fields\":[{\"name\":\"well_curves_file_name\",\"type\":{\"type\":\"array\",\"items\":\"string\"}}]}");
		/// <summary>
		/// Null until assigned. The list is stored by reference, so later changes the caller makes
		/// to it show through the record.
		/// </summary>
		private IList<string> _well_curves_file_name;
		public virtual Schema Schema
		{
			get
			{
				return WellCurvesRequestMessage._SCHEMA;
			}
		}
		public IList<string> well_curves_file_name
		{
			get
			{
				return this._well_curves_file_name;
			}
			set
			{
				this._well_curves_file_name = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_curves_file_name;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Casts to IList&lt;string&gt;. Null is accepted, and a collection that does not implement
		/// that interface throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_curves_file_name = (IList<System.String>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
