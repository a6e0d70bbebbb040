/*
 * Carries the answer to a gas-lift response request as an Avro record. Its only field, at position
 * 0, is the results list of GLResponseResult entries, which Get and Put expose to Avro's specific
 * reader and writer.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class GLRResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Defines GLResponseResult inline. Its field list must stay identical to
		/// GLResponseResult._SCHEMA, or records read through this schema will not line up with that
		/// class's Get and Put positions.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GLRResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""GLResponseResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""alpha"",""type"":""double""},{""name"":""Qinj"",""type"":""double""},{""name"":""casingHeadPressure"",""type"":""double""},{""name"":""Qliq"",""type"":""double""},{""name"":""deepestInjectionPoint"",""type"":""double""}]}}}]}");
		private IList<GLResponseResult> _results;
		public virtual Schema Schema
		{
			get
			{
				return GLRResponseMessage._SCHEMA;
			}
		}
		public IList<GLResponseResult> results
		{
			get
			{
				return this._results;
			}
			set
			{
				this._results = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Any position other than 0 throws AvroRuntimeException; the list is stored by reference.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.results = (IList<GLResponseResult>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
