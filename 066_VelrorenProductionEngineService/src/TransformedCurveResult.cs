/*
 * Describes a curve for one well: a well uid, a pressure, a ControlVariableType in x_var, two
 * CurveVariableType values in y1_var and y2_var, and a list of TransformedCurvePoint entries. Get
 * and Put map positions 0 to 5 to these fields in schema order. The serializer then reads or
 * writes each point in the list through that point's own Get and Put.
 */
using System.Collections.Generic;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class TransformedCurveResult : ISpecificRecord
	{
		private int _well_uid;
		private double _pressure;
		private ControlVariableType _x_var;
		private CurveVariableType _y1_var;
		private CurveVariableType _y2_var;
		/// <summary>
		/// The record does not check whether this list is sorted, empty or null.
		/// </summary>
		private IList<TransformedCurvePoint> _points;
		public virtual Schema Schema
		{
			get
			{
				return TransformedCurveResult._SCHEMA;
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
		public double pressure
		{
			get
			{
				return this._pressure;
			}
			set
			{
				this._pressure = value;
			}
		}
		public ControlVariableType x_var
		{
			get
			{
				return this._x_var;
			}
			set
			{
				this._x_var = value;
			}
		}
		public CurveVariableType y1_var
		{
			get
			{
				return this._y1_var;
			}
			set
			{
				this._y1_var = value;
			}
		}
		public CurveVariableType y2_var
		{
			get
			{
				return this._y2_var;
			}
			set
			{
				this._y2_var = value;
			}
		}
		public IList<TransformedCurvePoint> points
		{
			get
			{
				return this._points;
			}
			set
			{
				this._points = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_uid;
			case 1: return this.pressure;
			case 2: return this.x_var;
			case 3: return this.y1_var;
			case 4: return this.y2_var;
			// Returns the stored list reference itself, so the writer sees the list's contents at
			// the time of writing.
			case 5: return this.points;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_uid = (int)fieldValue; break;
			case 1: this.pressure = (double)fieldValue; break;
			case 2: this.x_var = (ControlVariableType)fieldValue; break;
			case 3: this.y1_var = (CurveVariableType)fieldValue; break;
			case 4: this.y2_var = (CurveVariableType)fieldValue; break;
			case 5: this.points = (IList<TransformedCurvePoint>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		/// <summary>
		/// y1_var defines CurveVariableType inline, and y2_var refers to it only by name. Avro
		/// requires a named type to be defined before any reference to it, so y1_var must stay
		/// ahead of y2_var in the field list. NoControl and NoCurveVar are ordinary symbols of
		/// their enums, not nulls.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"TransformedCurveResult\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"well_uid\",\"type\":\"int\"},{\"name\":\"pressure\",\"type\":\"double\"},{\"name\":\"x_var\",\"type\":{\"type\":\"enum\",\"name\":\"ControlVariableType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"ChokeBeanSize\",\"GasLiftRate\",\"ESPSpeed\",\"PCPSpeed\",\"FCVPosition\",\"NoControl\"]}},{\"name\":\"y1_var\",\"type\":{\"type\":\"enum\",\"name\":\"CurveVariableType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"NoCurveVar\",\"LiquidRateCurveVar\",\"OilRateCurveVar\",\"ProducedGasRateCurveVar\",\"PowerCurveVar\"]}},{\"name\":\"y2_var\",\"type\":\"CurveVariableType\"},{\"name\":\"points\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"TransformedCurvePoint\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"x_value\",\"type\":\"double\"},{\"name\":\"y1_value\",\"type\":\"double\"},{\"name\":\"y2_value\",\"type\":\"double\"}]}}}]}");
	}
}
