namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record RedesignItem, with the schema its parent messages embed for it.
	/// </summary>
	public class RedesignItem : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""RedesignItem"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""depth"",""type"":""double""},{""name"":""valve"",""type"":[""null"",{""type"":""record"",""name"":""ValveDesc"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""uniqueId"",""type"":""int""},{""name"":""manufacturer"",""type"":""string""},{""name"":""series"",""type"":""string""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""ValveType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""IPO"",""PPO_N"",""PPO_S"",""ORIFICE""]}},{""name"":""valveSize"",""type"":""double""},{""name"":""portSize"",""type"":""double""},{""name"":""portArea"",""type"":""double""},{""name"":""bellowArea"",""type"":""double""},{""name"":""dischargeCoefficient"",""type"":""double""},{""name"":""differentialPressureToFullyOpen"",""type"":""double""}]}]},{""name"":""testRackTemperature"",""type"":""double""}]}");
		private double _depth;
		private ValveDesc _valve;
		private double _testRackTemperature;
		public virtual Schema Schema
		{
			get
			{
				return RedesignItem._SCHEMA;
			}
		}
		public double depth
		{
			get
			{
				return this._depth;
			}
			set
			{
				this._depth = value;
			}
		}
		public ValveDesc valve
		{
			get
			{
				return this._valve;
			}
			set
			{
				this._valve = value;
			}
		}
		public double testRackTemperature
		{
			get
			{
				return this._testRackTemperature;
			}
			set
			{
				this._testRackTemperature = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.depth;
				case 1: return this.valve;
				case 2: return this.testRackTemperature;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.depth = (double)fieldValue; break;
				case 1: this.valve = (ValveDesc)fieldValue; break;
				case 2: this.testRackTemperature = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
