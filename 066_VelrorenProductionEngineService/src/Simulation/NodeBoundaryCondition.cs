namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record NodeBoundaryCondition, with the schema its parent messages embed for it.
	/// </summary>
	public class NodeBoundaryCondition : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""NodeBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""node_bc_type"",""type"":{""type"":""enum"",""name"":""NodeBoundaryConditionType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""NotSourceOrSink"",""NotSpecified"",""PressureSpecified"",""FlowrateSpecified"",""PressureAndFlowrateSpecified"",""PQCurveSpecified"",""WellCurveSpecified""]}},{""name"":""rate_boundary_condition"",""type"":[""null"",{""type"":""record"",""name"":""RateBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""node_bc_rate_type"",""type"":{""type"":""enum"",""name"":""NodeBoundaryConditionFlowType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""NoRate"",""GasRate"",""LiquidRate"",""MassRate""]}},{""name"":""rate"",""type"":""double""},{""name"":""phase_rates"",""type"":[""null"",{""type"":""record"",""name"":""PhaseRates"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas"",""type"":""double""},{""name"":""oil"",""type"":""double""},{""name"":""water"",""type"":""double""}]}]}]}]},{""name"":""well_curve_specified_boundary_condition"",""type"":[""null"",{""type"":""record"",""name"":""WellCurveSpecifiedBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""well_curve_sensitivity_value"",""type"":""double""},{""name"":""well_curve_sensitivity_units"",""type"":""string""}]}]}]}");
		private NodeBoundaryConditionType _node_bc_type;
		private RateBoundaryCondition _rate_boundary_condition;
		private WellCurveSpecifiedBoundaryCondition _well_curve_specified_boundary_condition;
		public virtual Schema Schema
		{
			get
			{
				return NodeBoundaryCondition._SCHEMA;
			}
		}
		public NodeBoundaryConditionType node_bc_type
		{
			get
			{
				return this._node_bc_type;
			}
			set
			{
				this._node_bc_type = value;
			}
		}
		public RateBoundaryCondition rate_boundary_condition
		{
			get
			{
				return this._rate_boundary_condition;
			}
			set
			{
				this._rate_boundary_condition = value;
			}
		}
		public WellCurveSpecifiedBoundaryCondition well_curve_specified_boundary_condition
		{
			get
			{
				return this._well_curve_specified_boundary_condition;
			}
			set
			{
				this._well_curve_specified_boundary_condition = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.node_bc_type;
				case 1: return this.rate_boundary_condition;
				case 2: return this.well_curve_specified_boundary_condition;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.node_bc_type = (NodeBoundaryConditionType)fieldValue; break;
				case 1: this.rate_boundary_condition = (RateBoundaryCondition)fieldValue; break;
				case 2: this.well_curve_specified_boundary_condition = (WellCurveSpecifiedBoundaryCondition)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
