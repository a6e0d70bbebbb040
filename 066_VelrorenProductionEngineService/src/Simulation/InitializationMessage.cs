/*
 * Starts a simulation job by carrying a keyword model to run, plus the request address, job
 * identity, process count and message source that go with it, as an Avro specific record. Get and
 * Put reach the six fields at positions 0 to 5 in schema order, which is how Avro's specific
 * reader and writer fill and read the object.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class InitializationMessage : ISpecificRecord
	{
		/// <summary>
		/// KeywordModel holds the model type (SingleBranch or Network), the model text, debug
		/// numbers, four int verbosity or output settings, a list of attachments as filename plus
		/// raw bytes, and an optional tolerance that is null or a double. Schema defaults such as
		/// console_verbosity 1 and source UnknownService apply when Avro resolves data that lacks
		/// those fields. They are not applied to a newly constructed object.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""InitializationMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""keyword_model"",""type"":{""type"":""record"",""name"":""KeywordModel"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""model_type"",""type"":{""type"":""enum"",""name"":""KeywordModelType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""SingleBranch"",""Network""]}},{""name"":""model_text"",""type"":""string""},{""name"":""debug_numbers"",""type"":""string""},{""name"":""out_file_verbosity"",""default"":0,""type"":""int""},{""name"":""sum_file_verbosity"",""default"":0,""type"":""int""},{""name"":""console_verbosity"",""default"":1,""type"":""int""},{""name"":""pns_pnsx_output"",""default"":0,""type"":""int""},{""name"":""attachments"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""AttachmentFile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""filename"",""type"":""string""},{""name"":""content"",""type"":""bytes""}]}}},{""name"":""tolerance"",""default"":null,""type"":[""null"",""double""]}]}},{""name"":""requestAddress"",""type"":""string""},{""name"":""jobIdentity"",""type"":""string""},{""name"":""number_of_processes"",""type"":""int""},{""name"":""source"",""default"":""UnknownService"",""type"":{""type"":""enum"",""name"":""MessageSource"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""UnknownService"",""WellCurveService"",""NetworkService"",""ModelQueryService"",""OptimizerService"",""NodalAnalysisService"",""PostProcessService"",""FieldPlannerService""]}},{""name"":""source_context"",""default"":0,""type"":""int""}]}");
		private KeywordModel _keyword_model;
		private string _requestAddress;
		private string _jobIdentity;
		/// <summary>
		/// Stored and sent as given; nothing here checks it for zero or negative counts.
		/// </summary>
		private int _number_of_processes;
		/// <summary>
		/// MessageSource is declared in the parent namespace Velroren.Production.EngineService, so
		/// its full name differs from the records here.
		/// </summary>
		private MessageSource _source;
		/// <summary>
		/// The schema default is 0, and a new instance also starts at 0 because this is an int
		/// field.
		/// </summary>
		private int _source_context;
		public virtual Schema Schema
		{
			get
			{
				return InitializationMessage._SCHEMA;
			}
		}
		public KeywordModel keyword_model
		{
			get
			{
				return this._keyword_model;
			}
			set
			{
				this._keyword_model = value;
			}
		}
		public string requestAddress
		{
			get
			{
				return this._requestAddress;
			}
			set
			{
				this._requestAddress = value;
			}
		}
		public string jobIdentity
		{
			get
			{
				return this._jobIdentity;
			}
			set
			{
				this._jobIdentity = value;
			}
		}
		public int number_of_processes
		{
			get
			{
				return this._number_of_processes;
			}
			set
			{
				this._number_of_processes = value;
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
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.keyword_model;
				case 1: return this.requestAddress;
				case 2: return this.jobIdentity;
				case 3: return this.number_of_processes;
				case 4: return this.source;
				case 5: return this.source_context;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// The string positions accept null through the cast, but positions 3 and 5 need a boxed
		/// int and throw on null or a boxed long. Position 0 must be a KeywordModel instance or
		/// null.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.keyword_model = (KeywordModel)fieldValue; break;
				case 1: this.requestAddress = (System.String)fieldValue; break;
				case 2: this.jobIdentity = (System.String)fieldValue; break;
				case 3: this.number_of_processes = (System.Int32)fieldValue; break;
				case 4: this.source = (MessageSource)fieldValue; break;
				case 5: this.source_context = (System.Int32)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
