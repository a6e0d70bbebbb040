namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record PointResult, with the schema its parent messages embed for it.
	/// </summary>
	public class PointResult : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""PointResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locator"",""type"":{""type"":""enum"",""name"":""PointLocator"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GeomStart"",""GeomEnd"",""Neutral"",""SepDiscard"",""SepKeep"",""InjCasing"",""InjTubing"",""CompReservoir"",""NodalPoint""]}},{""name"":""location_offset"",""type"":""double""},{""name"":""flow"",""type"":{""type"":""enum"",""name"":""FlowDirection"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Forward"",""Reverse"",""None""]}},{""name"":""results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}}}]}");
		private PointLocator _locator;
		private double _location_offset;
		private FlowDirection _flow;
		private IList<Result> _results;
		public virtual Schema Schema
		{
			get
			{
				return PointResult._SCHEMA;
			}
		}
		public PointLocator locator
		{
			get
			{
				return this._locator;
			}
			set
			{
				this._locator = value;
			}
		}
		public double location_offset
		{
			get
			{
				return this._location_offset;
			}
			set
			{
				this._location_offset = value;
			}
		}
		public FlowDirection flow
		{
			get
			{
				return this._flow;
			}
			set
			{
				this._flow = value;
			}
		}
		public IList<Result> results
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
				case 0: return this.locator;
				case 1: return this.location_offset;
				case 2: return this.flow;
				case 3: return this.results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.locator = (PointLocator)fieldValue; break;
				case 1: this.location_offset = (double)fieldValue; break;
				case 2: this.flow = (FlowDirection)fieldValue; break;
				case 3: this.results = (IList<Result>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
