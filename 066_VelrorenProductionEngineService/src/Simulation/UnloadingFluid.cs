namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record UnloadingFluid, with the schema its parent messages embed for it.
	/// </summary>
	public class UnloadingFluid : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""UnloadingFluid"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""locationType"",""type"":{""type"":""enum"",""name"":""UnloadingFluidLocationType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Surface"",""Calculate"",""Specified""]}},{""name"":""gradient"",""type"":""double""},{""name"":""fluidlevel"",""type"":""double""}]}");
		private UnloadingFluidLocationType _locationType;
		private double _gradient;
		private double _fluidlevel;
		public virtual Schema Schema
		{
			get
			{
				return UnloadingFluid._SCHEMA;
			}
		}
		public UnloadingFluidLocationType locationType
		{
			get
			{
				return this._locationType;
			}
			set
			{
				this._locationType = value;
			}
		}
		public double gradient
		{
			get
			{
				return this._gradient;
			}
			set
			{
				this._gradient = value;
			}
		}
		public double fluidlevel
		{
			get
			{
				return this._fluidlevel;
			}
			set
			{
				this._fluidlevel = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.locationType;
				case 1: return this.gradient;
				case 2: return this.fluidlevel;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.locationType = (UnloadingFluidLocationType)fieldValue; break;
				case 1: this.gradient = (double)fieldValue; break;
				case 2: this.fluidlevel = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
