/*
 * Wraps a list of MessageItem records as one Avro record with a single array field, so a batch of
 * messages can be serialized together through the same Get and Put protocol.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	public class Messages : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// The array's item type repeats the full MessageItem record definition. Its fields and
		/// enum symbols have to stay identical to MessageItem._SCHEMA for both to describe the same
		/// data.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"Messages\",\"namespace\":\"Velroren.Production.EngineService\"," +
				"\"fields\":[{\"name\":\"items\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\"" +
				":\"MessageItem\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"sour" +
				"ce\",\"type\":{\"type\":\"enum\",\"name\":\"MessageSource\",\"namespace\":\"Velroren.Production.Engine" +
				"Service\",\"symbols\":[\"UnknownService\",\"WellCurveService\",\"NetworkService\",\"ModelQueryS" +
				"ervice\",\"OptimizerService\",\"NodalAnalysisService\",\"PostProcessService\",\"FieldPlannerSe" +
				"rvice\"]}},{\"name\":\"source_context\",\"type\":\"int\"},{\"name\":\"severity\",\"type\":{\"type" +
				"\":\"enum\",\"name\":\"MessageType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\"" +
				":[\"ES_INFO\",\"ES_WARNING\",\"ES_ERROR\",\"ES_FATAL\",\"ES_DIAGNOSTIC\"]}},{\"name\":\"message\"," +
				"\"type\":\"string\"}]}}}]}");
		private IList<MessageItem> _items;
		public virtual Schema Schema
		{
			get
			{
				return Messages._SCHEMA;
			}
		}
		public IList<MessageItem> items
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
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Only position 0 exists. The value must be an IList&lt;MessageItem&gt; or null, and the
		/// list is stored by reference, so later changes to that list show through items.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.items = (IList<MessageItem>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
