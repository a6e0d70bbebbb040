namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record RateBoundaryCondition, with the schema its parent messages embed for it.
	/// </summary>
	public class RateBoundaryCondition : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""RateBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""node_bc_rate_type"",""type"":{""type"":""enum"",""name"":""NodeBoundaryConditionFlowType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""NoRate"",""GasRate"",""LiquidRate"",""MassRate""]}},{""name"":""rate"",""type"":""double""},{""name"":""phase_rates"",""type"":[""null"",{""type"":""record"",""name"":""PhaseRates"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas"",""type"":""double""},{""name"":""oil"",""type"":""double""},{""name"":""water"",""type"":""double""}]}]}]}");
		private NodeBoundaryConditionFlowType _node_bc_rate_type;
		private double _rate;
		private PhaseRates _phase_rates;
		public virtual Schema Schema
		{
			get
			{
				return RateBoundaryCondition._SCHEMA;
			}
		}
		public NodeBoundaryConditionFlowType node_bc_rate_type
		{
			get
			{
				return this._node_bc_rate_type;
			}
			set
			{
				this._node_bc_rate_type = value;
			}
		}
		public double rate
		{
			get
			{
				return this._rate;
			}
			set
			{
				this._rate = value;
			}
		}
		public PhaseRates phase_rates
		{
			get
			{
				return this._phase_rates;
			}
			set
			{
				this._phase_rates = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.node_bc_rate_type;
				case 1: return this.rate;
				case 2: return this.phase_rates;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.node_bc_rate_type = (NodeBoundaryConditionFlowType)fieldValue; break;
				case 1: this.rate = (double)fieldValue; break;
				case 2: this.phase_rates = (PhaseRates)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
