/*
 * Returns well curve results as an Avro specific record with an int service_context, an int list
 * named number_of_converged_cases, and a list of WellCurveContent records. Get and Put map
 * positions 0, 1 and 2 to these fields in _SCHEMA order. Both lists are stored and returned by
 * reference, with no check on their lengths or contents.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	public class WellCurvesResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// WellCurveContent is defined inline here. Its fields must stay identical in name, type
		/// and order to WellCurveContent._SCHEMA for records to map onto that class.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"WellCurvesResponseMessage\",\"namespace\":\"Velroren.Production.Engine" +
				"Service.Simulation\",\"fields\":[{\"name\":\"service_context\",\"type\":\"int\"},{\"name\":\"number_of_converged_cases\",\"type\":{\"t" +
				"ype\":\"array\",\"items\":\"int\"}},{\"name\":\"well_curves_content\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"na" +
				"me\":\"WellCurveContent\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"well_curve_name\",\"type\":\"string\"},{\"name\":\"content\",\"type\":\"string\"}]}}}]}");
		/// <summary>
		/// service_context defaults to 0, and the two lists stay null until assigned.
		/// </summary>
		private int _service_context;
		private IList<int> _number_of_converged_cases;
		private IList<global::Velroren.Production.EngineService.Simulation.WellCurveContent> _well_curves_content;
		public virtual Schema Schema
		{
			get
			{
				return WellCurvesResponseMessage._SCHEMA;
			}
		}
		public int service_context
		{
			get
			{
				return this._service_context;
			}
			set
			{
				this._service_context = value;
			}
		}
		public IList<int> number_of_converged_cases
		{
			get
			{
				return this._number_of_converged_cases;
			}
			set
			{
				this._number_of_converged_cases = value;
			}
		}
		public IList<global::Velroren.Production.EngineService.Simulation.WellCurveContent> well_curves_content
		{
			get
			{
				return this._well_curves_content;
			}
			set
			{
				this._well_curves_content = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.service_context;
			case 1: return this.number_of_converged_cases;
			case 2: return this.well_curves_content;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Case 0 unboxes and needs a boxed int. Cases 1 and 2 are interface casts: they pass null,
		/// but a list of another element type, such as a List&lt;long&gt; for
		/// number_of_converged_cases, throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.service_context = (System.Int32)fieldValue; break;
			case 1: this.number_of_converged_cases = (IList<System.Int32>)fieldValue; break;
			case 2: this.well_curves_content = (IList<global::Velroren.Production.EngineService.Simulation.WellCurveContent>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
