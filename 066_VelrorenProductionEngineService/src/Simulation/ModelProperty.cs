/*
 * Holds one property pair for Avro: a string subcode and a value whose schema type is a union of
 * double, int and string. Get and Put map positions 0 and 1 onto the two properties in schema
 * order.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class ModelProperty : ISpecificRecord
	{
		/// <summary>
		/// The value union has no null branch, so a null value has no schema type to be written as.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"ModelProperty\",\"namespace\":\"Velroren.Production.EngineServ" +
				"ice.Simulation\",\"fields\":[{\"name\":\"subcode\",\"type\":\"string\"},{\"name\":\"value\",\"type" +
				"\":[\"double\",\"int\",\"string\"]}]}");
		private string _subcode;
		private object _value;
		public virtual Schema Schema
		{
			get
			{
				return ModelProperty._SCHEMA;
			}
		}
		public string subcode
		{
			get
			{
				return this._subcode;
			}
			set
			{
				this._subcode = value;
			}
		}
		/// <summary>
		/// Typed as object because the field is a union. Callers must test whether it holds a
		/// double, an int or a string.
		/// </summary>
		public object value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.subcode;
			case 1: return this.value;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Any index other than 0 or 1 throws AvroRuntimeException. Position 1 takes any object
		/// without checking it against the union.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.subcode = (System.String)fieldValue; break;
			case 1: this.value = (System.Object)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
	}
}
