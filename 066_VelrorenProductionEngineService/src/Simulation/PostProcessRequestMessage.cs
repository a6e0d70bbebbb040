namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record for a post-process request. Exists nowhere, and nothing in this repository
	/// fills one, so it carries no fields yet.
	/// </summary>
	public class PostProcessRequestMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""PostProcessRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[]}");
		public virtual Schema Schema
		{
			get
			{
				return PostProcessRequestMessage._SCHEMA;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
