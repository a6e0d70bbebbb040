/*
 * Wraps a list of error entries in a single-field Avro record that is read and written at position
 * 0 through Get and Put. Each entry is a SpanErrorMessageItem holding a code and a message.
 */
namespace Velroren.Production.EngineService.SPAN
{
	public class SpanErrorMessage : global::Avro.Specific.ISpecificRecord
	{
		public static global::Avro.Schema _SCHEMA = global::Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"SpanErrorMessage\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"items\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"SpanErrorMessageItem\",\"namespace\":\"Velroren.Production.EngineService.SPAN\",\"fields\":[{\"name\":\"code\",\"type\":\"int\"},{\"name\":\"message\",\"type\":\"string\"}]}}}]}");
		private System.Collections.Generic.IList<Velroren.Production.EngineService.SPAN.SpanErrorMessageItem> _items;

		public virtual global::Avro.Schema Schema
		{
			get
			{
				return SpanErrorMessage._SCHEMA;
			}
		}
		/// <summary>
		/// The lower-case name matches the schema's field name. The list is stored and returned by
		/// reference and is null until set.
		/// </summary>
		public System.Collections.Generic.IList<Velroren.Production.EngineService.SPAN.SpanErrorMessageItem> items
		{
			get
			{
				return this._items;
			}
			set
			{
				this._items = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.items;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Accepts any IList<SpanErrorMessageItem>, including an array; any other position
			// throws AvroRuntimeException.
			case 0: this.items = (System.Collections.Generic.IList<Velroren.Production.EngineService.SPAN.SpanErrorMessageItem>)fieldValue; break;
			default: throw new global::Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
