/*
 * Holds one simulation network node in a form the Avro specific reader and writer can fill and
 * read. The static schema lists eight fields, and Get and Put map positions 0 to 7, in that same
 * order, onto the typed properties. Avro code asks the record for its schema, then reads each
 * field with Get when writing and stores each decoded value with Put when reading. The properties
 * are plain get/set over private fields with no checks, so any value the caller assigns is kept as
 * is.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	public class ModelNode : ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the type is first used and shared by every instance. The field order in
		/// this JSON must match the case numbers in Get and Put. node_type reuses the NodeType enum
		/// declared inline under extended_node_type, so both fields take the same symbols.
		/// node_data is a union of null, SeparatorNode, SinkNode and SourceNode. The two
		/// contaminant mole fractions fall back to 0.0 when the writer's data lacks them.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"ModelNode\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"" +
				"name\":\"id\",\"type\":\"int\"},{\"name\":\"uid\",\"type\":\"int\"},{\"name\":\"name\",\"type\":\"" +
				"string\"},{\"name\":\"connected_branch_id\",\"type\":{\"type\":\"array\",\"items\":\"int\"}},{\"na" +
				"me\":\"extended_node_type\",\"type\":{\"type\":\"enum\",\"name\":\"NodeType\",\"namespace\":\"Velroren.Produc" +
				"tion.EngineService.Simulation\",\"symbols\":[\"Junction\",\"Source\",\"Sink\",\"NetworkSeparator" +
				"\",\"NetworkSeparatorJunction\",\"NetworkSeparatorSink\",\"NetworkSeparatorDiscardSource\",\"Net" +
				"workSeparatorKeepSource\"]}},{\"name\":\"node_type\",\"type\":\"NodeType\"},{\"name\":\"node_data\"" +
				",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"SeparatorNode\",\"namespace\":\"Velroren.Production.Engin" +
				"eService.Simulation\",\"fields\":[{\"name\":\"efficiency\",\"type\":\"double\"},{\"name\":\"separator" +
				"_type\",\"type\":{\"type\":\"enum\",\"name\":\"SeparatorType\",\"namespace\":\"Velroren.Production.EngineS" +
				"ervice.Simulation\",\"symbols\":[\"RemoveGas\",\"RemoveLiquid\",\"RemoveWater\"]}}]},{\"type\":\"" +
				"record\",\"name\":\"SinkNode\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\"" +
				":[{\"name\":\"connected_branch_id\",\"type\":\"int\"},{\"name\":\"pressure\",\"type\":\"double\"}]}" +
				",{\"type\":\"record\",\"name\":\"SourceNode\",\"namespace\":\"Velroren.Production.EngineService.Simulat" +
				"ion\",\"fields\":[{\"name\":\"connected_branch_id\",\"type\":\"int\"},{\"name\":\"pressure\",\"type" +
				"\":\"double\"},{\"name\":\"temperature\",\"type\":\"double\"},{\"name\":\"fluid_handle\",\"type\":\"" +
				"int\"},{\"name\":\"contaminants\",\"type\":{\"type\":\"record\",\"name\":\"Contaminants\",\"namespace" +
				"\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"co2_mole_fraction\",\"def" +
				"ault\":0.0,\"type\":\"double\"},{\"name\":\"h2s_mole_fraction\",\"default\":0.0,\"type\":\"double\"" +
				"}]}}]}]},{\"name\":\"node_bc\",\"type\":{\"type\":\"record\",\"name\":\"NodeBoundaryCondition\",\"n" +
				"amespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"node_bc_type\",\"typ" +
				"e\":{\"type\":\"enum\",\"name\":\"NodeBoundaryConditionType\",\"namespace\":\"Velroren.Production.Engin" +
				"eService.Simulation\",\"symbols\":[\"NotSourceOrSink\",\"NotSpecified\",\"PressureSpecified\",\"" +
				"FlowrateSpecified\",\"PressureAndFlowrateSpecified\",\"PQCurveSpecified\",\"WellCurveSpecified\"" +
				"]}},{\"name\":\"rate_boundary_condition\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"RateBoun" +
				"daryCondition\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"n" +
				"ode_bc_rate_type\",\"type\":{\"type\":\"enum\",\"name\":\"NodeBoundaryConditionFlowType\",\"namesp" +
				"ace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"NoRate\",\"GasRate\",\"LiquidRat" +
				"e\",\"MassRate\"]}},{\"name\":\"rate\",\"type\":\"double\"},{\"name\":\"phase_rates\",\"type\":[" +
				"\"null\",{\"type\":\"record\",\"name\":\"PhaseRates\",\"namespace\":\"Velroren.Production.EngineServi" +
				"ce.Simulation\",\"fields\":[{\"name\":\"gas\",\"type\":\"double\"},{\"name\":\"oil\",\"type\":\"" +
				"double\"},{\"name\":\"water\",\"type\":\"double\"}]}]}]}]},{\"name\":\"well_curve_specified_bo" +
				"undary_condition\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"WellCurveSpecifiedBoundaryCo" +
				"ndition\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"well" +
				"_curve_sensitivity_value\",\"type\":\"double\"},{\"name\":\"well_curve_sensitivity_units\",\"typ" +
				"e\":\"string\"}]}]}]}}]}");
		private int _id;
		private int _uid;
		private string _name;
		/// <summary>
		/// Left null until assigned. Put stores the list reference it is given without copying it,
		/// so changes made through that list show here too.
		/// </summary>
		private IList<int> _connected_branch_id;
		private Velroren.Production.EngineService.Simulation.NodeType _extended_node_type;
		private Velroren.Production.EngineService.Simulation.NodeType _node_type;
		/// <summary>
		/// Typed as object because the schema makes this field a union. It holds null or one of the
		/// three node record types. Readers must type-test it before use, because neither the
		/// setter nor Put checks which type was stored.
		/// </summary>
		private object _node_data;
		/// <summary>
		/// Not nullable in the schema. Its own rate and well-curve parts are nullable unions.
		/// </summary>
		private Velroren.Production.EngineService.Simulation.NodeBoundaryCondition _node_bc;
		/// <summary>
		/// Returns the shared static schema rather than a copy per instance. The method is virtual,
		/// so a subclass that overrides it must keep the field order that Get and Put rely on.
		/// </summary>
		public virtual Schema Schema
		{
			get
			{
				return ModelNode._SCHEMA;
			}
		}
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		public IList<int> connected_branch_id
		{
			get
			{
				return this._connected_branch_id;
			}
			set
			{
				this._connected_branch_id = value;
			}
		}
		public Velroren.Production.EngineService.Simulation.NodeType extended_node_type
		{
			get
			{
				return this._extended_node_type;
			}
			set
			{
				this._extended_node_type = value;
			}
		}
		public Velroren.Production.EngineService.Simulation.NodeType node_type
		{
			get
			{
				return this._node_type;
			}
			set
			{
				this._node_type = value;
			}
		}
		public object node_data
		{
			get
			{
				return this._node_data;
			}
			set
			{
				this._node_data = value;
			}
		}
		public Velroren.Production.EngineService.Simulation.NodeBoundaryCondition node_bc
		{
			get
			{
				return this._node_bc;
			}
			set
			{
				this._node_bc = value;
			}
		}
		/// <summary>
		/// Returns the boxed value for one schema position. For example, Get(3) returns the branch
		/// id list and Get(7) returns the boundary condition record. Any index outside 0 to 7
		/// throws AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.id;
			case 1: return this.uid;
			case 2: return this.name;
			case 3: return this.connected_branch_id;
			case 4: return this.extended_node_type;
			case 5: return this.node_type;
			case 6: return this.node_data;
			case 7: return this.node_bc;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Casts the incoming object to each field's declared type. If the value has the wrong
		/// runtime type, the cast throws InvalidCastException. A null value for position 0 or 1
		/// fails when it is unboxed to int, because those fields are value types.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.id = (System.Int32)fieldValue; break;
			case 1: this.uid = (System.Int32)fieldValue; break;
			case 2: this.name = (System.String)fieldValue; break;
			case 3: this.connected_branch_id = (IList<System.Int32>)fieldValue; break;
			case 4: this.extended_node_type = (Velroren.Production.EngineService.Simulation.NodeType)fieldValue; break;
			case 5: this.node_type = (Velroren.Production.EngineService.Simulation.NodeType)fieldValue; break;
			// Stores the union value without checking it against the allowed branches, so any
			// object is accepted here.
			case 6: this.node_data = (System.Object)fieldValue; break;
			case 7: this.node_bc = (Velroren.Production.EngineService.Simulation.NodeBoundaryCondition)fieldValue; break;
			// Positions past 7 have no field, so they throw AvroRuntimeException instead of being
			// ignored.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
	}
}
