#pragma warning disable 1591
namespace Velroren.Production.EngineService.Simulation { 
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	/// <summary>
	/// Record of a keyword model text plus output verbosity levels, attachment files and an
	/// optional tolerance; its nine schema fields map to positions 0 through 8 in Get and Put.
	/// </summary>
	public class KeywordModel : Avro.Specific.ISpecificRecord {
		/// <summary>
		/// Parsed when the type is first used, so malformed JSON here surfaces as a
		/// TypeInitializationException on first access to KeywordModel. Schema defaults such as
		/// console_verbosity 1 only fill a field when reading data whose writer schema lacks it;
		/// they never set the C# fields.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""KeywordModel"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""model_type"",""type"":{""type"":""enum"",""name"":""KeywordModelType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""SingleBranch"",""Network""]}},{""name"":""model_text"",""type"":""string""},{""name"":""debug_numbers"",""type"":""string""},{""name"":""out_file_verbosity"",""default"":0,""type"":""int""},{""name"":""sum_file_verbosity"",""default"":0,""type"":""int""},{""name"":""console_verbosity"",""default"":1,""type"":""int""},{""name"":""pns_pnsx_output"",""default"":0,""type"":""int""},{""name"":""attachments"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""AttachmentFile"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""filename"",""type"":""string""},{""name"":""content"",""type"":""bytes""}]}}},{""name"":""tolerance"",""default"":null,""type"":[""null"",""double""]}]}");
		/// <summary>
		/// Avro writes an enum as the index of its symbol in the schema (SingleBranch 0, Network
		/// 1), so reordering the symbols changes the meaning of data already stored.
		/// </summary>
		private KeywordModelType _model_type;
		private string _model_text;
		private string _debug_numbers;
		private int _out_file_verbosity;
		private int _sum_file_verbosity;
		/// <summary>
		/// A freshly constructed KeywordModel holds 0 here, not the schema default of 1, because C#
		/// int fields start at 0 until a reader or caller sets them.
		/// </summary>
		private int _console_verbosity;
		private int _pns_pnsx_output;
		/// <summary>
		/// Starts as null; nothing in this class creates the list, so a caller or the reader must
		/// assign one.
		/// </summary>
		private IList<AttachmentFile> _attachments;
		/// <summary>
		/// Backs the ["null","double"] union: null goes out as union branch 0 and a value as branch
		/// 1 followed by the double.
		/// </summary>
		private Nullable<double> _tolerance;
		/// <summary>
		/// Returns the shared static schema for every instance; virtual so a subclass can report a
		/// different schema.
		/// </summary>
		public virtual Schema Schema {
			get {
				return KeywordModel._SCHEMA;
			}
		}
		public KeywordModelType model_type {
			get {
				return this._model_type;
			}
			set {
				this._model_type = value;
			}
		}
		public string model_text {
			get {
				return this._model_text;
			}
			set {
				this._model_text = value;
			}
		}
		public string debug_numbers {
			get {
				return this._debug_numbers;
			}
			set {
				this._debug_numbers = value;
			}
		}
		public int out_file_verbosity {
			get {
				return this._out_file_verbosity;
			}
			set {
				this._out_file_verbosity = value;
			}
		}
		public int sum_file_verbosity {
			get {
				return this._sum_file_verbosity;
			}
			set {
				this._sum_file_verbosity = value;
			}
		}
		public int console_verbosity {
			get {
				return this._console_verbosity;
			}
			set {
				this._console_verbosity = value;
			}
		}
		public int pns_pnsx_output {
			get {
				return this._pns_pnsx_output;
			}
			set {
				this._pns_pnsx_output = value;
			}
		}
		public IList<AttachmentFile> attachments {
			get {
				return this._attachments;
			}
			set {
				this._attachments = value;
			}
		}
		public Nullable<double> tolerance {
			get {
				return this._tolerance;
			}
			set {
				this._tolerance = value;
			}
		}
		/// <summary>
		/// Boxes value-type fields on return, so a caller gets an object holding an int, double or
		/// enum value rather than a reference into this record.
		/// </summary>
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.model_type;
			case 1: return this.model_text;
			case 2: return this.debug_numbers;
			case 3: return this.out_file_verbosity;
			case 4: return this.sum_file_verbosity;
			case 5: return this.console_verbosity;
			case 6: return this.pns_pnsx_output;
			case 7: return this.attachments;
			case 8: return this.tolerance;
			// Any position outside 0 to 8 ends here; for example Get(9) throws with the message
			// "Bad index 9 in Get()".
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each cast unboxes or casts to the exact field type, so a boxed long handed to position 3
		/// throws InvalidCastException, and null for an int position throws NullReferenceException
		/// instead of storing 0.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.model_type = (KeywordModelType)fieldValue; break;
			case 1: this.model_text = (System.String)fieldValue; break;
			case 2: this.debug_numbers = (System.String)fieldValue; break;
			case 3: this.out_file_verbosity = (System.Int32)fieldValue; break;
			case 4: this.sum_file_verbosity = (System.Int32)fieldValue; break;
			case 5: this.console_verbosity = (System.Int32)fieldValue; break;
			case 6: this.pns_pnsx_output = (System.Int32)fieldValue; break;
			case 7: this.attachments = (IList<AttachmentFile>)fieldValue; break;
			// A null fieldValue is accepted here and leaves tolerance empty, matching the null
			// branch of the union.
			case 8: this.tolerance = (System.Nullable<double>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}

namespace Velroren.Production.EngineService.Simulation { 
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	/// <summary>
	/// Record of a segment from a start vertex to an end vertex, at positions 0 and 1.
	/// </summary>
	public class Line : Avro.Specific.ISpecificRecord {
		/// <summary>
		/// Vertex is defined inline inside the start field and end refers to it only by name, so
		/// start must stay ahead of end in this string or parsing fails on an unknown type.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""Line"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""start"",""type"":{""type"":""record"",""name"":""Vertex"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""x"",""type"":""double""},{""name"":""y"",""type"":""double""}]}},{""name"":""end"",""type"":""Vertex""}]}");
		private Vertex _start;
		private Vertex _end;
		public virtual Schema Schema {
			get {
				return Line._SCHEMA;
			}
		}
		public Vertex start {
			get {
				return this._start;
			}
			set {
				this._start = value;
			}
		}
		public Vertex end {
			get {
				return this._end;
			}
			set {
				this._end = value;
			}
		}
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.start;
			case 1: return this.end;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Both positions cast to Vertex, so passing any other record type throws
		/// InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.start = (Vertex)fieldValue; break;
			case 1: this.end = (Vertex)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}

namespace Velroren.Production.EngineService.Simulation { 
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	/// <summary>
	/// Record pairing a gas-liquid ratio method and a water ratio method with a list of coded
	/// properties, at positions 0, 1 and 2.
	/// </summary>
	public class ModelBlackOilData : Avro.Specific.ISpecificRecord {
		/// <summary>
		/// Each property value is a union of double, int and string, so one entry carries exactly
		/// one of those three types, chosen by union branch index 0, 1 or 2 on the wire.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""ModelBlackOilData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas_liquid_ratio_method"",""type"":{""type"":""enum"",""name"":""GasLiquidRatioMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GLR"",""GOR"",""LGR"",""OGR""]}},{""name"":""water_ratio_method"",""type"":{""type"":""enum"",""name"":""WaterRatioMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GWR"",""WGR"",""WCUT""]}},{""name"":""props"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelProperty"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""subcode"",""type"":""string""},{""name"":""value"",""type"":[""double"",""int"",""string""]}]}}}]}");
		private GasLiquidRatioMethod _gas_liquid_ratio_method;
		private WaterRatioMethod _water_ratio_method;
		/// <summary>
		/// Null until assigned; no list is created here.
		/// </summary>
		private IList<ModelProperty> _props;
		public virtual Schema Schema {
			get {
				return ModelBlackOilData._SCHEMA;
			}
		}
		public GasLiquidRatioMethod gas_liquid_ratio_method {
			get {
				return this._gas_liquid_ratio_method;
			}
			set {
				this._gas_liquid_ratio_method = value;
			}
		}
		public WaterRatioMethod water_ratio_method {
			get {
				return this._water_ratio_method;
			}
			set {
				this._water_ratio_method = value;
			}
		}
		public IList<ModelProperty> props {
			get {
				return this._props;
			}
			set {
				this._props = value;
			}
		}
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.gas_liquid_ratio_method;
			case 1: return this.water_ratio_method;
			case 2: return this.props;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Enum positions cast the boxed value directly, so a value boxed as a different enum or as
		/// a plain int throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.gas_liquid_ratio_method = (GasLiquidRatioMethod)fieldValue; break;
			case 1: this.water_ratio_method = (WaterRatioMethod)fieldValue; break;
			case 2: this.props = (IList<ModelProperty>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}

namespace Velroren.Production.EngineService.Simulation { 
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	/// <summary>
	/// Record of a branch: identity, equipment list, branch-level properties, five flow limits, a
	/// non-return valve status and connecting node ids, at positions 0 through 13.
	/// </summary>
	public class ModelBranch : Avro.Specific.ISpecificRecord {
		/// <summary>
		/// Repeats the full ModelEquipment definition from that class's own schema, so a field
		/// change there needs the same change here. The branch props field names ModelProperty,
		/// which is first defined inside the equipment item record, so equipment must stay ahead of
		/// props.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""ModelBranch"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""equipment"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelEquipment"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""uid"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""activity_status"",""type"":{""type"":""enum"",""name"":""ActivityStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Operational"",""Bypassed"",""Delete""]}},{""name"":""props"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelProperty"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""subcode"",""type"":""string""},{""name"":""value"",""type"":[""double"",""int"",""string""]}]}}},{""name"":""main_code"",""type"":""string""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""ModelEquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Null"",""PipeSector"",""Fmd"",""PCompletion"",""InjFluid"",""InjPort"",""MPBooster"",""Equipment"",""Separator"",""FramoPump"",""SpotReport"",""Branch"",""Marker"",""PipeSection"",""RateChanger"",""Choke"",""BlockValve"",""CheckValve"",""PressReg"",""FlowReg"",""ShoeInPipe"",""MCompressor"",""RCompressor"",""PCP"",""Tubing"",""Flowline"",""Riser"",""DCompletion"",""Heater"",""CvFmd"",""RodPump"",""MPump""]}}]}}},{""name"":""props"",""type"":{""type"":""array"",""items"":""ModelProperty""}},{""name"":""end_node_id"",""type"":""int""},{""name"":""limit_gas_flow"",""type"":""double""},{""name"":""limit_liquid_flow"",""type"":""double""},{""name"":""limit_mass_flow"",""type"":""double""},{""name"":""limit_oil_flow"",""type"":""double""},{""name"":""limit_water_flow"",""type"":""double""},{""name"":""non_return_valve_status"",""type"":{""type"":""enum"",""name"":""NonReturnValveStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""BlockedForward"",""BlockedReverse"",""BlockedNone"",""BlockedBoth"",""BlockedReverseAtSource""]}},{""name"":""source_sink_connected_node_id"",""type"":""int""},{""name"":""source_fluid_handle"",""type"":""int""},{""name"":""start_node_id"",""type"":""int""}]}");
		private int _id;
		private string _name;
		private IList<ModelEquipment> _equipment;
		private IList<ModelProperty> _props;
		/// <summary>
		/// Sits at position 4 while start_node_id is at 13, because positions follow schema order
		/// and not the pairing of the two ids.
		/// </summary>
		private int _end_node_id;
		/// <summary>
		/// The flow limits are plain doubles with no range or sign check in this class; whatever
		/// the reader or caller supplies is stored as is.
		/// </summary>
		private double _limit_gas_flow;
		private double _limit_liquid_flow;
		private double _limit_mass_flow;
		private double _limit_oil_flow;
		private double _limit_water_flow;
		/// <summary>
		/// Encoded as the symbol index, BlockedForward 0 through BlockedReverseAtSource 4, so
		/// reordering symbols reinterprets stored branches.
		/// </summary>
		private NonReturnValveStatus _non_return_valve_status;
		private int _source_sink_connected_node_id;
		private int _source_fluid_handle;
		/// <summary>
		/// Last field in the schema, hence case 13 in both Get and Put.
		/// </summary>
		private int _start_node_id;
		public virtual Schema Schema {
			get {
				return ModelBranch._SCHEMA;
			}
		}
		public int id {
			get {
				return this._id;
			}
			set {
				this._id = value;
			}
		}
		public string name {
			get {
				return this._name;
			}
			set {
				this._name = value;
			}
		}
		public IList<ModelEquipment> equipment {
			get {
				return this._equipment;
			}
			set {
				this._equipment = value;
			}
		}
		public IList<ModelProperty> props {
			get {
				return this._props;
			}
			set {
				this._props = value;
			}
		}
		public int end_node_id {
			get {
				return this._end_node_id;
			}
			set {
				this._end_node_id = value;
			}
		}
		public double limit_gas_flow {
			get {
				return this._limit_gas_flow;
			}
			set {
				this._limit_gas_flow = value;
			}
		}
		public double limit_liquid_flow {
			get {
				return this._limit_liquid_flow;
			}
			set {
				this._limit_liquid_flow = value;
			}
		}
		public double limit_mass_flow {
			get {
				return this._limit_mass_flow;
			}
			set {
				this._limit_mass_flow = value;
			}
		}
		public double limit_oil_flow {
			get {
				return this._limit_oil_flow;
			}
			set {
				this._limit_oil_flow = value;
			}
		}
		public double limit_water_flow {
			get {
				return this._limit_water_flow;
			}
			set {
				this._limit_water_flow = value;
			}
		}
		public NonReturnValveStatus non_return_valve_status {
			get {
				return this._non_return_valve_status;
			}
			set {
				this._non_return_valve_status = value;
			}
		}
		public int source_sink_connected_node_id {
			get {
				return this._source_sink_connected_node_id;
			}
			set {
				this._source_sink_connected_node_id = value;
			}
		}
		public int source_fluid_handle {
			get {
				return this._source_fluid_handle;
			}
			set {
				this._source_fluid_handle = value;
			}
		}
		public int start_node_id {
			get {
				return this._start_node_id;
			}
			set {
				this._start_node_id = value;
			}
		}
		/// <summary>
		/// Positions follow the schema: for example Get(5) returns limit_gas_flow boxed as a
		/// double, and Get(13) returns start_node_id.
		/// </summary>
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.id;
			case 1: return this.name;
			case 2: return this.equipment;
			case 3: return this.props;
			case 4: return this.end_node_id;
			case 5: return this.limit_gas_flow;
			case 6: return this.limit_liquid_flow;
			case 7: return this.limit_mass_flow;
			case 8: return this.limit_oil_flow;
			case 9: return this.limit_water_flow;
			case 10: return this.non_return_valve_status;
			case 11: return this.source_sink_connected_node_id;
			case 12: return this.source_fluid_handle;
			case 13: return this.start_node_id;
			// Any position outside 0 to 13 throws, for example Get(14) gives "Bad index 14 in
			// Get()".
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// The double positions 5 to 9 need a boxed double; a boxed int such as 100 throws
		/// InvalidCastException rather than widening to 100.0.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.id = (System.Int32)fieldValue; break;
			case 1: this.name = (System.String)fieldValue; break;
			case 2: this.equipment = (IList<ModelEquipment>)fieldValue; break;
			case 3: this.props = (IList<ModelProperty>)fieldValue; break;
			case 4: this.end_node_id = (System.Int32)fieldValue; break;
			case 5: this.limit_gas_flow = (System.Double)fieldValue; break;
			case 6: this.limit_liquid_flow = (System.Double)fieldValue; break;
			case 7: this.limit_mass_flow = (System.Double)fieldValue; break;
			case 8: this.limit_oil_flow = (System.Double)fieldValue; break;
			case 9: this.limit_water_flow = (System.Double)fieldValue; break;
			case 10: this.non_return_valve_status = (NonReturnValveStatus)fieldValue; break;
			case 11: this.source_sink_connected_node_id = (System.Int32)fieldValue; break;
			case 12: this.source_fluid_handle = (System.Int32)fieldValue; break;
			case 13: this.start_node_id = (System.Int32)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}

namespace Velroren.Production.EngineService.Simulation { 
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	/// <summary>
	/// Record of one equipment item: two integer ids, name, activity status, coded properties, a
	/// main code and an equipment type, at positions 0 through 6.
	/// </summary>
	public class ModelEquipment : Avro.Specific.ISpecificRecord {
		/// <summary>
		/// Also embedded word for word inside ModelBranch's schema; the two strings must agree for
		/// branch data and standalone equipment data to line up.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""ModelEquipment"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""uid"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""activity_status"",""type"":{""type"":""enum"",""name"":""ActivityStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Operational"",""Bypassed"",""Delete""]}},{""name"":""props"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelProperty"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""subcode"",""type"":""string""},{""name"":""value"",""type"":[""double"",""int"",""string""]}]}}},{""name"":""main_code"",""type"":""string""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""ModelEquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Null"",""PipeSector"",""Fmd"",""PCompletion"",""InjFluid"",""InjPort"",""MPBooster"",""Equipment"",""Separator"",""FramoPump"",""SpotReport"",""Branch"",""Marker"",""PipeSection"",""RateChanger"",""Choke"",""BlockValve"",""CheckValve"",""PressReg"",""FlowReg"",""ShoeInPipe"",""MCompressor"",""RCompressor"",""PCP"",""Tubing"",""Flowline"",""Riser"",""DCompletion"",""Heater"",""CvFmd"",""RodPump"",""MPump""]}}]}");
		private int _id;
		private int _uid;
		private string _name;
		/// <summary>
		/// Encoded as the symbol index, Operational 0, Bypassed 1, Delete 2.
		/// </summary>
		private ActivityStatus _activity_status;
		private IList<ModelProperty> _props;
		private string _main_code;
		/// <summary>
		/// Encoded as its symbol index starting with Null at 0, so new symbols go at the end if
		/// stored data must keep its meaning.
		/// </summary>
		private ModelEquipmentType _type;
		public virtual Schema Schema {
			get {
				return ModelEquipment._SCHEMA;
			}
		}
		public int id {
			get {
				return this._id;
			}
			set {
				this._id = value;
			}
		}
		public int uid {
			get {
				return this._uid;
			}
			set {
				this._uid = value;
			}
		}
		public string name {
			get {
				return this._name;
			}
			set {
				this._name = value;
			}
		}
		public ActivityStatus activity_status {
			get {
				return this._activity_status;
			}
			set {
				this._activity_status = value;
			}
		}
		public IList<ModelProperty> props {
			get {
				return this._props;
			}
			set {
				this._props = value;
			}
		}
		public string main_code {
			get {
				return this._main_code;
			}
			set {
				this._main_code = value;
			}
		}
		public ModelEquipmentType type {
			get {
				return this._type;
			}
			set {
				this._type = value;
			}
		}
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.id;
			case 1: return this.uid;
			case 2: return this.name;
			case 3: return this.activity_status;
			case 4: return this.props;
			case 5: return this.main_code;
			case 6: return this.type;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// id and uid both unbox to int, so a boxed long or null for either throws before anything
		/// is stored.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.id = (System.Int32)fieldValue; break;
			case 1: this.uid = (System.Int32)fieldValue; break;
			case 2: this.name = (System.String)fieldValue; break;
			case 3: this.activity_status = (ActivityStatus)fieldValue; break;
			case 4: this.props = (IList<ModelProperty>)fieldValue; break;
			case 5: this.main_code = (System.String)fieldValue; break;
			case 6: this.type = (ModelEquipmentType)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}

namespace Velroren.Production.EngineService.Simulation { 
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	/// <summary>
	/// Record of one fluid component with name, mole fraction, molecular weight and component type,
	/// at positions 0 through 3.
	/// </summary>
	public class ModelFluidComponent : Avro.Specific.ISpecificRecord {
		/// <summary>
		/// The component type enum has three symbols, LibraryAqueous 0, LibraryHydroCarbon 1 and
		/// PetroleumFraction 2, written by that index.
		/// </summary>
		public static Schema _SCHEMA = Schema.Parse(@"{""type"":""record"",""name"":""ModelFluidComponent"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""name"",""type"":""string""},{""name"":""mole_fraction"",""type"":""double""},{""name"":""molecular_weight"",""type"":""double""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""FluidComponentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""LibraryAqueous"",""LibraryHydroCarbon"",""PetroleumFraction""]}}]}");
		private string _name;
		/// <summary>
		/// No check that the value lies between 0 and 1 or that fractions across components sum to
		/// 1; any double is stored.
		/// </summary>
		private double _mole_fraction;
		private double _molecular_weight;
		private FluidComponentType _type;
		public virtual Schema Schema {
			get {
				return ModelFluidComponent._SCHEMA;
			}
		}
		public string name {
			get {
				return this._name;
			}
			set {
				this._name = value;
			}
		}
		public double mole_fraction {
			get {
				return this._mole_fraction;
			}
			set {
				this._mole_fraction = value;
			}
		}
		public double molecular_weight {
			get {
				return this._molecular_weight;
			}
			set {
				this._molecular_weight = value;
			}
		}
		public FluidComponentType type {
			get {
				return this._type;
			}
			set {
				this._type = value;
			}
		}
		/// <summary>
		/// mole_fraction and molecular_weight come back boxed as doubles.
		/// </summary>
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.name;
			case 1: return this.mole_fraction;
			case 2: return this.molecular_weight;
			case 3: return this.type;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Positions 1 and 2 need boxed doubles and position 3 a boxed FluidComponentType; a value
		/// of any other type throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.name = (System.String)fieldValue; break;
			case 1: this.mole_fraction = (System.Double)fieldValue; break;
			case 2: this.molecular_weight = (System.Double)fieldValue; break;
			case 3: this.type = (FluidComponentType)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
