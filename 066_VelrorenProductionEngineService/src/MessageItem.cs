/*
 * Holds one message record with four fields: a source enum, an int context, a severity enum and
 * the text. It exposes them to the Avro specific reader and writer through ISpecificRecord. The
 * serializer reads Schema, then calls Get or Put with a field position. Positions 0 to 3 follow
 * the order of the fields in the parsed schema.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class MessageItem : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// Parsed once, when the type is first used. The order of the enum symbols fixes the wire
		/// value, since Avro writes an enum as the index of its symbol, so reordering symbols
		/// changes how stored data is read.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"MessageItem\",\"namespace\":\"Velroren.Production.EngineServic" +
				"e\",\"fields\":[{\"name\":\"source\",\"type\":{\"type\":\"enum\",\"name\":\"MessageSource\",\"nam" +
				"espace\":\"Velroren.Production.EngineService\",\"symbols\":[\"UnknownService\",\"WellCurveService" +
				"\",\"NetworkService\",\"ModelQueryService\",\"OptimizerService\",\"NodalAnalysisService\",\"" +
				"PostProcessService\",\"FieldPlannerService\"]}},{\"name\":\"source_context\",\"type\":\"int\"},{" +
				"\"name\":\"severity\",\"type\":{\"type\":\"enum\",\"name\":\"MessageType\",\"namespace\":\"Velroren.Pro" +
				"duction.EngineService\",\"symbols\":[\"ES_INFO\",\"ES_WARNING\",\"ES_ERROR\",\"ES_FATAL\",\"ES_DI" +
				"AGNOSTIC\"]}},{\"name\":\"message\",\"type\":\"string\"}]}");
		private MessageSource _source;
		private int _source_context;
		private MessageType _severity;
		private string _message;
		public virtual Schema Schema
		{
			get
			{
				return MessageItem._SCHEMA;
			}
		}
		public MessageSource source
		{
			get
			{
				return this._source;
			}
			set
			{
				this._source = value;
			}
		}
		public int source_context
		{
			get
			{
				return this._source_context;
			}
			set
			{
				this._source_context = value;
			}
		}
		public MessageType severity
		{
			get
			{
				return this._severity;
			}
			set
			{
				this._severity = value;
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
		/// <summary>
		/// Index 0 to 3 maps to the schema fields in declaration order. Value-type fields come back
		/// boxed, and any other index throws AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.source;
				case 1: return this.source_context;
				case 2: return this.severity;
				case 3: return this.message;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each case unboxes to the exact field type, so a value of another type throws
		/// InvalidCastException. Message is the only field that accepts null here.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.source = (MessageSource)fieldValue; break;
				case 1: this.source_context = (System.Int32)fieldValue; break;
				case 2: this.severity = (MessageType)fieldValue; break;
				case 3: this.message = (System.String)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
