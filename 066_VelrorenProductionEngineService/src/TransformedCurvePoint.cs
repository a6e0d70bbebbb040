/*
 * Holds one curve point as an x value and two y values, all doubles, which the Avro serializer
 * reaches by positions 0, 1 and 2.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class TransformedCurvePoint : ISpecificRecord
	{
		private double _x_value;
		private double _y1_value;
		private double _y2_value;
		public virtual Schema Schema
		{
			get
			{
				return TransformedCurvePoint._SCHEMA;
			}
		}
		public double x_value
		{
			get
			{
				return this._x_value;
			}
			set
			{
				this._x_value = value;
			}
		}
		public double y1_value
		{
			get
			{
				return this._y1_value;
			}
			set
			{
				this._y1_value = value;
			}
		}
		public double y2_value
		{
			get
			{
				return this._y2_value;
			}
			set
			{
				this._y2_value = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.x_value;
			case 1: return this.y1_value;
			case 2: return this.y2_value;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Each case unboxes with (Double), so only a boxed double is accepted; any other boxed
			// numeric type throws InvalidCastException, and null throws NullReferenceException.
			case 0: this.x_value = (Double)fieldValue; break;
			case 1: this.y1_value = (Double)fieldValue; break;
			case 2: this.y2_value = (Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		/// <summary>
		/// TransformedCurveResult's schema repeats this same three-field record inline as its array
		/// item type, so a change here must be matched there to keep the two definitions equal.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"TransformedCurvePoint\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"x_value\",\"type\":\"double\"},{\"name\":\"y1_value\",\"type\":\"double\"},{\"name\":\"y2_value\",\"type\":\"double\"}]}");
	}
}
