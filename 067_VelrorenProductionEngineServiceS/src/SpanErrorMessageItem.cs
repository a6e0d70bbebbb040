/*
 * Represents one error entry, an int code and a string message, as an Avro record whose positions
 * 0 and 1 are used by Get and Put. SpanErrorMessage uses it as the element type of its items list.
 */
namespace Velroren.Production.EngineService.SPAN
{
	public class SpanErrorMessageItem : global::Avro.Specific.ISpecificRecord
	{
		public static global::Avro.Schema _SCHEMA = global::Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"SpanErrorMessageItem\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"code\",\"type\":\"int\"},{\"name\":\"message\",\"type\":\"string\"}]}");
		private int _code;
		private string _message;

		public virtual global::Avro.Schema Schema
		{
			get
			{
				return SpanErrorMessageItem._SCHEMA;
			}
		}
		public int code
		{
			get
			{
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}
		public string message
		{
			get
			{
				return this._message;
			}
			set
			{
				this._message = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.code;
			case 1: return this.message;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// code needs a boxed Int32, so Put(0, 7L) throws InvalidCastException. message at
			// position 1 accepts any string or null, and positions above 1 throw.
			case 0: this.code = (System.Int32)fieldValue; break;
			case 1: this.message = (System.String)fieldValue; break;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
