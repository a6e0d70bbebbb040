namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record for a field planner request. Exists nowhere, and nothing in this repository
	/// fills one, so it carries no fields yet.
	/// </summary>
	public class FieldPlannerRequestMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""FieldPlannerRequestMessage"",""namespace"":""Velroren.Production.EngineService"",""fields"":[]}");
		public virtual Schema Schema
		{
			get
			{
				return FieldPlannerRequestMessage._SCHEMA;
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
