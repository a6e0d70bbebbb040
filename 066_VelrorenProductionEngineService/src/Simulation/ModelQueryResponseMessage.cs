namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record ModelQueryResponseMessage, with the schema its parent messages embed for it.
	/// </summary>
	public class ModelQueryResponseMessage : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""ModelQueryResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""engine_build_data"",""type"":""string""},{""name"":""fluid_model"",""type"":""string""},{""name"":""nodes"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""uid"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""connected_branch_id"",""type"":{""type"":""array"",""items"":""int""}},{""name"":""extended_node_type"",""type"":{""type"":""enum"",""name"":""NodeType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Junction"",""Source"",""Sink"",""NetworkSeparator"",""NetworkSeparatorJunction"",""NetworkSeparatorSink"",""NetworkSeparatorDiscardSource"",""NetworkSeparatorKeepSource""]}},{""name"":""node_type"",""type"":""Velroren.Production.EngineService.Simulation.NodeType""},{""name"":""node_data"",""type"":[""null"",{""type"":""record"",""name"":""SeparatorNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""efficiency"",""type"":""double""},{""name"":""separator_type"",""type"":{""type"":""enum"",""name"":""SeparatorType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""RemoveGas"",""RemoveLiquid"",""RemoveWater""]}}]},{""type"":""record"",""name"":""SinkNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""connected_branch_id"",""type"":""int""},{""name"":""pressure"",""type"":""double""}]},{""type"":""record"",""name"":""SourceNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""connected_branch_id"",""type"":""int""},{""name"":""pressure"",""type"":""double""},{""name"":""temperature"",""type"":""double""},{""name"":""fluid_handle"",""type"":""int""},{""name"":""contaminants"",""type"":{""type"":""record"",""name"":""Contaminants"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""co2_mole_fraction"",""default"":0.0,""type"":""double""},{""name"":""h2s_mole_fraction"",""default"":0.0,""type"":""double""}]}}]}]},{""name"":""node_bc"",""type"":{""type"":""record"",""name"":""NodeBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""node_bc_type"",""type"":{""type"":""enum"",""name"":""NodeBoundaryConditionType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""NotSourceOrSink"",""NotSpecified"",""PressureSpecified"",""FlowrateSpecified"",""PressureAndFlowrateSpecified"",""PQCurveSpecified"",""WellCurveSpecified""]}},{""name"":""rate_boundary_condition"",""type"":[""null"",{""type"":""record"",""name"":""RateBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""node_bc_rate_type"",""type"":{""type"":""enum"",""name"":""NodeBoundaryConditionFlowType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""NoRate"",""GasRate"",""LiquidRate"",""MassRate""]}},{""name"":""rate"",""type"":""double""},{""name"":""phase_rates"",""type"":[""null"",{""type"":""record"",""name"":""PhaseRates"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas"",""type"":""double""},{""name"":""oil"",""type"":""double""},{""name"":""water"",""type"":""double""}]}]}]}]},{""name"":""well_curve_specified_boundary_condition"",""type"":[""null"",{""type"":""record"",""name"":""WellCurveSpecifiedBoundaryCondition"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""well_curve_sensitivity_value"",""type"":""double""},{""name"":""well_curve_sensitivity_units"",""type"":""string""}]}]}]}}]}}},{""name"":""branches"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelBranch"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""equipment"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelEquipment"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""uid"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""activity_status"",""type"":{""type"":""enum"",""name"":""ActivityStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Operational"",""Bypassed"",""Delete""]}},{""name"":""props"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelProperty"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""subcode"",""type"":""string""},{""name"":""value"",""type"":[""double"",""int"",""string""]}]}}},{""name"":""main_code"",""type"":""string""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""ModelEquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Null"",""PipeSector"",""Fmd"",""PCompletion"",""InjFluid"",""InjPort"",""MPBooster"",""Equipment"",""Separator"",""FramoPump"",""SpotReport"",""Branch"",""Marker"",""PipeSection"",""RateChanger"",""Choke"",""BlockValve"",""CheckValve"",""PressReg"",""FlowReg"",""ShoeInPipe"",""MCompressor"",""RCompressor"",""PCP"",""Tubing"",""Flowline"",""Riser"",""DCompletion"",""Heater"",""CvFmd"",""RodPump"",""MPump""]}}]}}},{""name"":""props"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.ModelProperty""}},{""name"":""end_node_id"",""type"":""int""},{""name"":""limit_gas_flow"",""type"":""double""},{""name"":""limit_liquid_flow"",""type"":""double""},{""name"":""limit_mass_flow"",""type"":""double""},{""name"":""limit_oil_flow"",""type"":""double""},{""name"":""limit_water_flow"",""type"":""double""},{""name"":""non_return_valve_status"",""type"":{""type"":""enum"",""name"":""NonReturnValveStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""BlockedForward"",""BlockedReverse"",""BlockedNone"",""BlockedBoth"",""BlockedReverseAtSource""]}},{""name"":""source_sink_connected_node_id"",""type"":""int""},{""name"":""source_fluid_handle"",""type"":""int""},{""name"":""start_node_id"",""type"":""int""}]}}},{""name"":""fluids"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelFluid"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""name"",""type"":""string""},{""name"":""handle"",""type"":""int""},{""name"":""black_oil"",""type"":[""null"",{""type"":""record"",""name"":""ModelBlackOilData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas_liquid_ratio_method"",""type"":{""type"":""enum"",""name"":""GasLiquidRatioMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GLR"",""GOR"",""LGR"",""OGR""]}},{""name"":""water_ratio_method"",""type"":{""type"":""enum"",""name"":""WaterRatioMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GWR"",""WGR"",""WCUT""]}},{""name"":""props"",""type"":{""type"":""array"",""items"":""Velroren.Production.EngineService.Simulation.ModelProperty""}}]}]},{""name"":""compositional"",""type"":[""null"",{""type"":""record"",""name"":""ModelCompositionalData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""package_id"",""type"":""int""},{""name"":""components"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelFluidComponent"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""name"",""type"":""string""},{""name"":""mole_fraction"",""type"":""double""},{""name"":""molecular_weight"",""type"":""double""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""FluidComponentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""LibraryAqueous"",""LibraryHydroCarbon"",""PetroleumFraction""]}}]}}}]}]}]}}}]}");
		private string _engine_build_data;
		private string _fluid_model;
		private IList<ModelNode> _nodes;
		private IList<ModelBranch> _branches;
		private IList<ModelFluid> _fluids;
		public virtual Schema Schema
		{
			get
			{
				return ModelQueryResponseMessage._SCHEMA;
			}
		}
		public string engine_build_data
		{
			get
			{
				return this._engine_build_data;
			}
			set
			{
				this._engine_build_data = value;
			}
		}
		public string fluid_model
		{
			get
			{
				return this._fluid_model;
			}
			set
			{
				this._fluid_model = value;
			}
		}
		public IList<ModelNode> nodes
		{
			get
			{
				return this._nodes;
			}
			set
			{
				this._nodes = value;
			}
		}
		public IList<ModelBranch> branches
		{
			get
			{
				return this._branches;
			}
			set
			{
				this._branches = value;
			}
		}
		public IList<ModelFluid> fluids
		{
			get
			{
				return this._fluids;
			}
			set
			{
				this._fluids = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.engine_build_data;
				case 1: return this.fluid_model;
				case 2: return this.nodes;
				case 3: return this.branches;
				case 4: return this.fluids;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.engine_build_data = (string)fieldValue; break;
				case 1: this.fluid_model = (string)fieldValue; break;
				case 2: this.nodes = (IList<ModelNode>)fieldValue; break;
				case 3: this.branches = (IList<ModelBranch>)fieldValue; break;
				case 4: this.fluids = (IList<ModelFluid>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
