namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record PostProcessResponseMessage, with the schema its parent messages embed for it.
	/// </summary>
	public class PostProcessResponseMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""PostProcessResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""catalog"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}}},{""name"":""post_process_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""PostProcessResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""result"",""type"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}},{""name"":""locator"",""type"":[""null"",{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}]},{""name"":""location_offset"",""type"":[""null"",""double""]},{""name"":""flow"",""type"":[""null"",{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}]},{""name"":""equipment_id"",""type"":[""null"",""int""]}]}}}]}");
		private IList<VariableType> _catalog;
		private IList<PostProcessResult> _post_process_results;
		public virtual Schema Schema
		{
			get
			{
				return PostProcessResponseMessage._SCHEMA;
			}
		}
		public IList<VariableType> catalog
		{
			get
			{
				return this._catalog;
			}
			set
			{
				this._catalog = value;
			}
		}
		public IList<PostProcessResult> post_process_results
		{
			get
			{
				return this._post_process_results;
			}
			set
			{
				this._post_process_results = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.catalog;
				case 1: return this.post_process_results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.catalog = (IList<VariableType>)fieldValue; break;
				case 1: this.post_process_results = (IList<PostProcessResult>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
