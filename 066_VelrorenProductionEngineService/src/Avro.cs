/*
 * Maps two Avro record types onto C# objects so that Avro's specific reader and writer can move
 * them to and from the Avro binary format. The reader and writer use each class's Schema, then
 * fill or read its properties one field at a time through Put and Get, by position in the schema's
 * field list. WellCurveData describes one well's curve content and file locations.
 * WellOptimizerRequestMessage carries a list of those records along with the well, coupling,
 * constraint and option records that make up one optimizer request. The positions in each Get/Put
 * switch must follow the field order in the matching schema text, or values land in the wrong
 * properties.
 */
namespace Velroren.Production.EngineService {
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Avro record for one well's curve data: an integer well id plus eight string fields. It
	/// implements ISpecificRecord, so Avro serializes it through Schema, Get and Put rather than by
	/// reflection.
	/// </summary>
	public class WellCurveData : ISpecificRecord {
		/// <summary>
		/// Parsed once when the class is first used. Schema.Parse throws if the JSON is malformed,
		/// which surfaces as a type initialization error on first access. The field order here
		/// defines the positions 0 to 8 that Get and Put use. The same record is written out again,
		/// field for field, inside WellOptimizerRequestMessage._SCHEMA, so any field change has to
		/// be made in both places.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""WellCurveData"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""well_uid"",""type"":""int""},{""name"":""well_curve_pst_content"",""type"":""string""},{""name"":""well_curve_url"",""type"":""string""},{""name"":""well_curve_file_name"",""type"":""string""},{""name"":""stabilized_curve_url"",""type"":""string""},{""name"":""stabilized_curve_file_name"",""type"":""string""},{""name"":""transformed_curve_url"",""type"":""string""},{""name"":""transformed_curve_file_name"",""type"":""string""},{""name"":""debug_numbers"",""default"":"""",""type"":""string""}]}");
		/// <summary>
		/// Backing fields in schema order. A new instance has well_uid 0 and every string null.
		/// </summary>
		private int _well_uid;
		private string _well_curve_pst_content;
		private string _well_curve_url;
		private string _well_curve_file_name;
		private string _stabilized_curve_url;
		private string _stabilized_curve_file_name;
		private string _transformed_curve_url;
		private string _transformed_curve_file_name;
		/// <summary>
		/// The schema gives this field a default of the empty string. Avro uses that default only
		/// during schema resolution, when the writer's data has no such field; a freshly
		/// constructed object still holds null.
		/// </summary>
		private string _debug_numbers;
		/// <summary>
		/// Avro reads this to learn the field layout. Both Get and Put assume it, so a subclass
		/// overriding it must keep the same field order.
		/// </summary>
		public virtual Schema Schema {
			get {
				return WellCurveData._SCHEMA;
			}
		}
		/// <summary>
		/// Maps to schema position 0, an Avro int, so values span the full Int32 range.
		/// </summary>
		public int well_uid {
			get {
				return this._well_uid;
			}
			set {
				this._well_uid = value;
			}
		}
		/// <summary>
		/// The schema declares these string fields with no null branch. A null left in any of them
		/// does not match the schema when the record is written.
		/// </summary>
		public string well_curve_pst_content {
			get {
				return this._well_curve_pst_content;
			}
			set {
				this._well_curve_pst_content = value;
			}
		}
		public string well_curve_url {
			get {
				return this._well_curve_url;
			}
			set {
				this._well_curve_url = value;
			}
		}
		public string well_curve_file_name {
			get {
				return this._well_curve_file_name;
			}
			set {
				this._well_curve_file_name = value;
			}
		}
		public string stabilized_curve_url {
			get {
				return this._stabilized_curve_url;
			}
			set {
				this._stabilized_curve_url = value;
			}
		}
		public string stabilized_curve_file_name {
			get {
				return this._stabilized_curve_file_name;
			}
			set {
				this._stabilized_curve_file_name = value;
			}
		}
		public string transformed_curve_url {
			get {
				return this._transformed_curve_url;
			}
			set {
				this._transformed_curve_url = value;
			}
		}
		public string transformed_curve_file_name {
			get {
				return this._transformed_curve_file_name;
			}
			set {
				this._transformed_curve_file_name = value;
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
		/// <summary>
		/// Called by the Avro writer once per field position. The int is returned boxed. Example:
		/// Get(0) on a record with well_uid 42 returns an object holding 42, and Get(8) returns
		/// debug_numbers.
		/// </summary>
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			case 0: return this.well_uid;
			case 1: return this.well_curve_pst_content;
			case 2: return this.well_curve_url;
			case 3: return this.well_curve_file_name;
			case 4: return this.stabilized_curve_url;
			case 5: return this.stabilized_curve_file_name;
			case 6: return this.transformed_curve_url;
			case 7: return this.transformed_curve_file_name;
			case 8: return this.debug_numbers;
			// Any position outside 0 to 8 means the caller's schema and this class disagree, so it
			// fails loudly instead of returning null.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Called by the Avro reader once per field position with the decoded value. Each case
		/// casts to the property's type, so a value of the wrong type throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			// Unboxing requires a boxed Int32. A null or a boxed long here throws rather than
			// converting.
			case 0: this.well_uid = (System.Int32)fieldValue; break;
			// A reference cast, so null passes through and is stored as-is.
			case 1: this.well_curve_pst_content = (System.String)fieldValue; break;
			case 2: this.well_curve_url = (System.String)fieldValue; break;
			case 3: this.well_curve_file_name = (System.String)fieldValue; break;
			case 4: this.stabilized_curve_url = (System.String)fieldValue; break;
			case 5: this.stabilized_curve_file_name = (System.String)fieldValue; break;
			case 6: this.transformed_curve_url = (System.String)fieldValue; break;
			case 7: this.transformed_curve_file_name = (System.String)fieldValue; break;
			case 8: this.debug_numbers = (System.String)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}

	/// <summary>
	/// Top-level Avro request record sent to the engine service. It groups curve records, well
	/// lists, couplings, an objective, constraint lists and optional tuning blocks. Its Get/Put
	/// positions 0 to 18 follow the top-level fields in _SCHEMA.
	/// </summary>
	public class WellOptimizerRequestMessage : ISpecificRecord {
		/// <summary>
		/// One schema string defines every nested named type inline, the first time it is used.
		/// Later uses refer back by name only, such as "LocalConstraint" under flowline_constraints
		/// or "EquipmentSpecificWellData" under optimized_wells. Avro needs a name to be defined
		/// before it is referenced, so reordering fields can break parsing. Optional blocks are
		/// unions of null and a record, with a default of null. Array fields such as
		/// flowline_constraints and sink_constraints default to an empty array. Some nested
		/// defaults are set here as well: optimizer_max_iter 10000, and each timeout 0.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""WellOptimizerRequestMessage"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""debug_numbers"",""default"":"""",""type"":""string""},{""name"":""well_curve_data"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""WellCurveData"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""well_uid"",""type"":""int""},{""name"":""well_curve_pst_content"",""type"":""string""},{""name"":""well_curve_url"",""type"":""string""},{""name"":""well_curve_file_name"",""type"":""string""},{""name"":""stabilized_curve_url"",""type"":""string""},{""name"":""stabilized_curve_file_name"",""type"":""string""},{""name"":""transformed_curve_url"",""type"":""string""},{""name"":""transformed_curve_file_name"",""type"":""string""},{""name"":""debug_numbers"",""default"":"""",""type"":""string""}]}}},{""name"":""unoptimized_wells"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""UnOptimizedWellData"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""well_uid"",""type"":""int""},{""name"":""active_guess"",""default"":true,""type"":""boolean""},{""name"":""status_control"",""default"":false,""type"":""boolean""},{""name"":""additional_well_data"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""EquipmentSpecificWellData"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""is_gas_lift_valve_system"",""default"":false,""type"":""boolean""}]}]}]}}},{""name"":""optimized_wells"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""OptimizedWellData"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""well_uid"",""type"":""int""},{""name"":""control_type"",""type"":{""type"":""enum"",""name"":""ControlVariableType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""ChokeBeanSize"",""GasLiftRate"",""ESPSpeed"",""PCPSpeed"",""FCVPosition"",""NoControl""]}},{""name"":""control_min"",""type"":""double""},{""name"":""control_max"",""type"":""double""},{""name"":""control_guess"",""type"":""double""},{""name"":""active_guess"",""default"":true,""type"":""boolean""},{""name"":""local_constraints"",""default"":[],""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""LocalConstraint"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""uid"",""type"":""int""},{""name"":""variable"",""type"":{""type"":""enum"",""name"":""ConstraintVariableType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""StableFlowConstraint"",""AlhanatiConstraint"",""GasLiftRateConstraint"",""LiquidRateConstraint"",""OilRateConstraint"",""TotalGasRateConstraint"",""ProducedGasRateConstraint"",""WaterRateConstraint"",""CasingHeadPressureConstraint"",""WellheadTemperatureConstraint"",""DrawdownPressureDropConstraint"",""BubblePointMarginConstraint"",""ErosionalVelocityRatioConstraint"",""VelocityConstraint"",""ESPSpeedConstraint"",""ESPPowerConstraint"",""ESPEfficiencyConstraint"",""PCPSpeedConstraint"",""PCPPowerConstraint"",""PCPEfficiencyConstraint"",""ChokeBeanConstraint"",""TotalGORConstraint"",""CO2Constraint"",""H2SConstraint"",""ProducedGORConstraint"",""TotalPowerConstraint"",""FcvPositionConstraint""]}},{""name"":""relation"",""type"":{""type"":""enum"",""name"":""ConstraintRelation"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""NoRelation"",""Max"",""Min"",""Equality""]}},{""name"":""value"",""type"":""double""}]}}},{""name"":""status_control"",""default"":false,""type"":""boolean""},{""name"":""additional_well_data"",""default"":null,""type"":[""null"",""EquipmentSpecificWellData""]}]}}},{""name"":""dual_wells"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""WellCoupling"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""label"",""type"":""string""},{""name"":""uid_1"",""type"":""int""},{""name"":""uid_2"",""type"":""int""}]}}},{""name"":""initial_control_guess_type"",""default"":""UserSpecified"",""type"":{""type"":""enum"",""name"":""InitialControlGuessType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""NetworkModelSpecified"",""CalculatedFromWellCurves"",""UserSpecified""]}},{""name"":""objective"",""type"":{""type"":""enum"",""name"":""ObjectiveFunction"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""MaxOilRate"",""MaxLiquidRate"",""MaxProducedGasRate"",""MaxTotalGasRate"",""MinOilRate"",""MinLiquidRate"",""MinProducedGasRate"",""MinTotalGasRate"",""MinPower""]}},{""name"":""flowline_constraints"",""default"":[],""type"":{""type"":""array"",""items"":""LocalConstraint""}},{""name"":""sink_constraints"",""default"":[],""type"":{""type"":""array"",""items"":""LocalConstraint""}},{""name"":""global_constraints"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""GlobalConstraint"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""scope"",""type"":{""type"":""array"",""items"":""int""}},{""name"":""variable"",""type"":""ConstraintVariableType""},{""name"":""relation"",""type"":""ConstraintRelation""},{""name"":""value"",""type"":""double""}]}}},{""name"":""search_options"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""SearchOptions"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""gaslift_min"",""default"":1.0,""type"":""double""},{""name"":""power_min"",""default"":1.0,""type"":""double""},{""name"":""search_tolerance"",""default"":0.01,""type"":""double""},{""name"":""marginal_gradient_liquid_vs_gas_lift"",""default"":0.0,""type"":""double""},{""name"":""marginal_gradient_gas_vs_gas_lift"",""default"":0.0,""type"":""double""},{""name"":""marginal_gradient_liquid_vs_power"",""default"":0.0,""type"":""double""},{""name"":""marginal_gradient_gas_vs_power"",""default"":0.0,""type"":""double""}]}]},{""name"":""verbose_reporting"",""default"":true,""type"":""boolean""},{""name"":""network_solve_options"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""NetworkSolveOptions"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""failure_tolerance"",""type"":""double""},{""name"":""update_tolerance"",""type"":""boolean""}]}]},{""name"":""optimizer_convergence_options"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""OptimizerConvergenceOptions"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""accelerate_constraints"",""type"":""boolean""},{""name"":""damping_factor"",""type"":""double""},{""name"":""optimizer_max_iter"",""default"":10000,""type"":""int""},{""name"":""optimizer_max_function"",""default"":10000,""type"":""int""},{""name"":""optimizer_max_no_progress"",""default"":1000,""type"":""int""},{""name"":""damping_iter"",""type"":""int""},{""name"":""max_iter_constraints"",""type"":""int""},{""name"":""max_iter_pressure"",""type"":""int""},{""name"":""max_restarts"",""type"":""int""},{""name"":""tolerance_constraints"",""type"":""double""},{""name"":""tolerance_pressure"",""type"":""double""}]}]},{""name"":""target_production"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""TargetProduction"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""target_phase"",""type"":{""type"":""enum"",""name"":""TargetPhase"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""TargetOil"",""TargetLiquid"",""TargetProducedGas"",""TargetNone""]}},{""name"":""target_rate"",""type"":""double""}]}]},{""name"":""initial_pressure_guess"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""InitialPressureGuess"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""type"",""type"":{""type"":""enum"",""name"":""InitialPressureGuessType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""NetworkSolveSpecified"",""GlobalValue""]}},{""name"":""value"",""type"":""double""}]}]},{""name"":""options"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""Options"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""ignore_global_constraints"",""type"":""boolean""},{""name"":""ignore_local_constraints"",""type"":""boolean""},{""name"":""power_scale"",""type"":""double""},{""name"":""rate_scale"",""type"":""double""},{""name"":""stable_flow_margin"",""type"":""double""}]}]},{""name"":""diagnostic"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""Diagnostic"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""enabled"",""type"":""boolean""},{""name"":""level"",""type"":""int""},{""name"":""log"",""type"":""string""},{""name"":""validate_curves"",""type"":""boolean""}]}]},{""name"":""timeout"",""default"":null,""type"":[""null"",{""type"":""record"",""name"":""Timeout"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""search_optimizer_point_expiry_time_s"",""default"":0,""type"":""int""},{""name"":""network_simulation_expiry_time_s"",""default"":0,""type"":""int""},{""name"":""network_query_expiry_time_s"",""default"":0,""type"":""int""},{""name"":""curve_generation_expiry_time_s"",""default"":0,""type"":""int""}]}]}]}");
		/// <summary>
		/// Position 0 here, while in WellCurveData the same-named field is position 8. The
		/// positions belong to each record separately.
		/// </summary>
		private string _debug_numbers;
		/// <summary>
		/// Position 1. Each element must match the WellCurveData layout embedded in this schema.
		/// </summary>
		private IList<WellCurveData> _well_curve_data;
		private IList<UnOptimizedWellData> _unoptimized_wells;
		private IList<OptimizedWellData> _optimized_wells;
		private IList<WellCoupling> _dual_wells;
		/// <summary>
		/// Enum field. The schema default of UserSpecified applies only during schema resolution; a
		/// new instance holds the enum's zero value.
		/// </summary>
		private InitialControlGuessType _initial_control_guess_type;
		private ObjectiveFunction _objective;
		private IList<LocalConstraint> _flowline_constraints;
		private IList<LocalConstraint> _sink_constraints;
		private IList<GlobalConstraint> _global_constraints;
		/// <summary>
		/// Union with null: a null here is valid and means the block is absent. The same holds for
		/// the network solve, convergence, target, pressure guess, options, diagnostic and timeout
		/// fields.
		/// </summary>
		private SearchOptions _search_options;
		/// <summary>
		/// The schema default is true, but a constructed instance starts at false until it is set
		/// or read from data.
		/// </summary>
		private bool _verbose_reporting;
		private NetworkSolveOptions _network_solve_options;
		private OptimizerConvergenceOptions _optimizer_convergence_options;
		private TargetProduction _target_production;
		private InitialPressureGuess _initial_pressure_guess;
		private Options _options;
		private Diagnostic _diagnostic;
		private Timeout _timeout;
		/// <summary>
		/// Returns the shared parsed schema that the reader and writer use to walk positions 0 to
		/// 18.
		/// </summary>
		public virtual Schema Schema {
			get {
				return WellOptimizerRequestMessage._SCHEMA;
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
		/// <summary>
		/// The reader assigns the whole list through Put instead of adding to an existing one.
		/// Replacing it drops any list reference held elsewhere.
		/// </summary>
		public IList<WellCurveData> well_curve_data {
			get {
				return this._well_curve_data;
			}
			set {
				this._well_curve_data = value;
			}
		}
		public IList<UnOptimizedWellData> unoptimized_wells {
			get {
				return this._unoptimized_wells;
			}
			set {
				this._unoptimized_wells = value;
			}
		}
		public IList<OptimizedWellData> optimized_wells {
			get {
				return this._optimized_wells;
			}
			set {
				this._optimized_wells = value;
			}
		}
		public IList<WellCoupling> dual_wells {
			get {
				return this._dual_wells;
			}
			set {
				this._dual_wells = value;
			}
		}
		/// <summary>
		/// One of NetworkModelSpecified, CalculatedFromWellCurves or UserSpecified, in that symbol
		/// order in the schema.
		/// </summary>
		public InitialControlGuessType initial_control_guess_type {
			get {
				return this._initial_control_guess_type;
			}
			set {
				this._initial_control_guess_type = value;
			}
		}
		public ObjectiveFunction objective {
			get {
				return this._objective;
			}
			set {
				this._objective = value;
			}
		}
		/// <summary>
		/// flowline_constraints and sink_constraints have the same element type, LocalConstraint.
		/// Only their position tells them apart.
		/// </summary>
		public IList<LocalConstraint> flowline_constraints {
			get {
				return this._flowline_constraints;
			}
			set {
				this._flowline_constraints = value;
			}
		}
		public IList<LocalConstraint> sink_constraints {
			get {
				return this._sink_constraints;
			}
			set {
				this._sink_constraints = value;
			}
		}
		/// <summary>
		/// Unlike the two lists above, this array has no schema default. A reader resolving older
		/// data that lacks it has nothing to fill it with.
		/// </summary>
		public IList<GlobalConstraint> global_constraints {
			get {
				return this._global_constraints;
			}
			set {
				this._global_constraints = value;
			}
		}
		public SearchOptions search_options {
			get {
				return this._search_options;
			}
			set {
				this._search_options = value;
			}
		}
		/// <summary>
		/// Bool properties box to System.Boolean in Get and unbox in Put.
		/// </summary>
		public bool verbose_reporting {
			get {
				return this._verbose_reporting;
			}
			set {
				this._verbose_reporting = value;
			}
		}
		public NetworkSolveOptions network_solve_options {
			get {
				return this._network_solve_options;
			}
			set {
				this._network_solve_options = value;
			}
		}
		public OptimizerConvergenceOptions optimizer_convergence_options {
			get {
				return this._optimizer_convergence_options;
			}
			set {
				this._optimizer_convergence_options = value;
			}
		}
		public TargetProduction target_production {
			get {
				return this._target_production;
			}
			set {
				this._target_production = value;
			}
		}
		public InitialPressureGuess initial_pressure_guess {
			get {
				return this._initial_pressure_guess;
			}
			set {
				this._initial_pressure_guess = value;
			}
		}
		public Options options {
			get {
				return this._options;
			}
			set {
				this._options = value;
			}
		}
		public Diagnostic diagnostic {
			get {
				return this._diagnostic;
			}
			set {
				this._diagnostic = value;
			}
		}
		public Timeout timeout {
			get {
				return this._timeout;
			}
			set {
				this._timeout = value;
			}
		}
		/// <summary>
		/// Called by the Avro writer for each top-level field. Lists, enums and nested records are
		/// returned as they are, and the writer then walks each nested record through its own Get.
		/// </summary>
		public virtual object Get(int fieldPos) {
			switch (fieldPos) {
			// The order of these cases must stay aligned with the top-level field order in
			// _SCHEMA. Example: position 6 is objective, the seventh field in the schema text.
			case 0: return this.debug_numbers;
			case 1: return this.well_curve_data;
			case 2: return this.unoptimized_wells;
			case 3: return this.optimized_wells;
			case 4: return this.dual_wells;
			// The enum is returned boxed, and the writer encodes it by symbol position.
			case 5: return this.initial_control_guess_type;
			case 6: return this.objective;
			case 7: return this.flowline_constraints;
			case 8: return this.sink_constraints;
			case 9: return this.global_constraints;
			case 10: return this.search_options;
			case 11: return this.verbose_reporting;
			case 12: return this.network_solve_options;
			case 13: return this.optimizer_convergence_options;
			case 14: return this.target_production;
			case 15: return this.initial_pressure_guess;
			case 16: return this.options;
			case 17: return this.diagnostic;
			case 18: return this.timeout;
			// Reached for any position beyond 18, which means the schema and this class disagree.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Called by the Avro reader for each decoded top-level field. Each cast must match the
		/// runtime type the reader produces for that position, or it throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue) {
			switch (fieldPos) {
			case 0: this.debug_numbers = (System.String)fieldValue; break;
			// The list object comes from the reader, and the cast only checks that it implements
			// IList of WellCurveData.
			case 1: this.well_curve_data = (IList<WellCurveData>)fieldValue; break;
			case 2: this.unoptimized_wells = (IList<UnOptimizedWellData>)fieldValue; break;
			case 3: this.optimized_wells = (IList<OptimizedWellData>)fieldValue; break;
			case 4: this.dual_wells = (IList<WellCoupling>)fieldValue; break;
			// Unboxes to the enum. A value boxed as a different enum type fails.
			case 5: this.initial_control_guess_type = (InitialControlGuessType)fieldValue; break;
			case 6: this.objective = (ObjectiveFunction)fieldValue; break;
			case 7: this.flowline_constraints = (IList<LocalConstraint>)fieldValue; break;
			case 8: this.sink_constraints = (IList<LocalConstraint>)fieldValue; break;
			case 9: this.global_constraints = (IList<GlobalConstraint>)fieldValue; break;
			// Null is a legal value for union fields, and the cast lets it through unchanged.
			case 10: this.search_options = (SearchOptions)fieldValue; break;
			// Unboxing: a null here throws, because the schema field is a plain boolean with no
			// null branch.
			case 11: this.verbose_reporting = (System.Boolean)fieldValue; break;
			case 12: this.network_solve_options = (NetworkSolveOptions)fieldValue; break;
			case 13: this.optimizer_convergence_options = (OptimizerConvergenceOptions)fieldValue; break;
			case 14: this.target_production = (TargetProduction)fieldValue; break;
			case 15: this.initial_pressure_guess = (InitialPressureGuess)fieldValue; break;
			case 16: this.options = (Options)fieldValue; break;
			case 17: this.diagnostic = (Diagnostic)fieldValue; break;
			case 18: this.timeout = (Timeout)fieldValue; break;
			// Any position above 18 throws, so a schema with extra top-level fields cannot be read
			// into this class unchanged.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
