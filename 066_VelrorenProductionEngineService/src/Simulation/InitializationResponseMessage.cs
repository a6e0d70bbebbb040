/*
 * Reports the outcome of an initialization as an Avro record holding a success flag, the name of a
 * kill queue, and a Messages record. That record holds a list of MessageItem entries, each with a
 * source, a source context, a severity and its text. Get and Put map positions 0 to 2 to these
 * fields for Avro's specific reader and writer.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class InitializationResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Messages, MessageItem, MessageSource and MessageType are declared in the parent
		/// namespace Velroren.Production.EngineService. MessageSource is also defined inline in
		/// InitializationMessage._SCHEMA, so both symbol lists must stay the same for that one full
		/// name. The severity symbols run ES_INFO, ES_WARNING, ES_ERROR, ES_FATAL and
		/// ES_DIAGNOSTIC.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""InitializationResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""success"",""type"":""boolean""},{""name"":""kill_queue_name"",""type"":""string""},{""name"":""messages"",""type"":{""type"":""record"",""name"":""Messages"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""items"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""MessageItem"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""source"",""type"":{""type"":""enum"",""name"":""MessageSource"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""UnknownService"",""WellCurveService"",""NetworkService"",""ModelQueryService"",""OptimizerService"",""NodalAnalysisService"",""PostProcessService"",""FieldPlannerService""]}},{""name"":""source_context"",""type"":""int""},{""name"":""severity"",""type"":{""type"":""enum"",""name"":""MessageType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""ES_INFO"",""ES_WARNING"",""ES_ERROR"",""ES_FATAL"",""ES_DIAGNOSTIC""]}},{""name"":""message"",""type"":""string""}]}}}]}}]}");
		private bool _success;
		private string _kill_queue_name;
		private Messages _messages;
		public virtual Schema Schema
		{
			get
			{
				return InitializationResponseMessage._SCHEMA;
			}
		}
		public bool success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}
		public string kill_queue_name
		{
			get
			{
				return this._kill_queue_name;
			}
			set
			{
				this._kill_queue_name = value;
			}
		}
		public Messages messages
		{
			get
			{
				return this._messages;
			}
			set
			{
				this._messages = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.success;
				case 1: return this.kill_queue_name;
				case 2: return this.messages;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// success needs a boxed bool, and null there throws NullReferenceException; the string and
		/// Messages positions accept null.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.success = (System.Boolean)fieldValue; break;
				case 1: this.kill_queue_name = (System.String)fieldValue; break;
				case 2: this.messages = (Messages)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
