/*
 * Carries a well curve sensitivity, a double value and its units string, in an Avro specific
 * record. Get and Put read and write the fields by position, in _SCHEMA's field order.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class WellCurveSpecifiedBoundaryCondition : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"WellCurveSpecifiedBoundaryCondition\",\"namespace\":\"Velroren.Producti" +
				"on.EngineService.Simulation\",\"fields\":[{\"name\":\"well_curve_sensitivity_value\",\"type\":\"double\"},{\"name\":\"well_curve_sensitivity_u" +
				"nits\",\"type\":\"string\"}]}");
		/// <summary>
		/// Until set, the value defaults to 0 and the units to null.
		/// </summary>
		private double _well_curve_sensitivity_value;
		private string _well_curve_sensitivity_units;
		public virtual Schema Schema
		{
			get
			{
				return WellCurveSpecifiedBoundaryCondition._SCHEMA;
			}
		}
		public double well_curve_sensitivity_value
		{
			get
			{
				return this._well_curve_sensitivity_value;
			}
			set
			{
				this._well_curve_sensitivity_value = value;
			}
		}
		public string well_curve_sensitivity_units
		{
			get
			{
				return this._well_curve_sensitivity_units;
			}
			set
			{
				this._well_curve_sensitivity_units = value;
			}
		}
		/// <summary>
		/// Position 0 returns the value boxed as a double and position 1 returns the units. Any
		/// other position throws AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_curve_sensitivity_value;
			case 1: return this.well_curve_sensitivity_units;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Case 0 unboxes, so it needs a boxed double. A boxed int such as 5 throws
		/// InvalidCastException rather than becoming 5.0, and null throws NullReferenceException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_curve_sensitivity_value = (System.Double)fieldValue; break;
			case 1: this.well_curve_sensitivity_units = (System.String)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
