/*
 * Defines Avro specific-record message types for an engine service: each class pairs a statically
 * parsed schema with typed properties and the positional Get/Put pair that an Avro specific reader
 * or writer uses to move field values by index. Field positions follow the order of fields in each
 * schema string, so the switch cases, the JSON field order and the property set must change
 * together. Some records nest others: FieldPlannerResponseMessage holds a list of FileContent, and
 * OptimizedWellData holds a list of LocalConstraint and an optional EquipmentSpecificWellData.
 * Each outer schema carries its own inline copy of the nested definitions. The classes only store
 * values and check no ranges or nulls.
 */
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Holds a gas-lift total and a power total as doubles at schema positions 0 and 1. Its schema
	/// has the same fields as ConsumptionResults and differs only in the record name.
	/// </summary>
	public class AllocationResults : ISpecificRecord
	{
		/// <summary>
		/// Parsed once, when the type is first used, and shared by every instance through the
		/// Schema property. If this JSON failed to parse, the static initializer would throw and
		/// every later use of the type would fail with TypeInitializationException.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"AllocationResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"total_gas_lift\",\"type\":\"double\"},{\"name\":\"total_power\",\"type\":\"double\"}]}");
		private double _total_gas_lift;
		private double _total_power;
		public virtual Schema Schema
		{
			get
			{
				return AllocationResults._SCHEMA;
			}
		}
		public double total_gas_lift
		{
			get
			{
				return this._total_gas_lift;
			}
			set
			{
				this._total_gas_lift = value;
			}
		}
		public double total_power
		{
			get
			{
				return this._total_power;
			}
			set
			{
				this._total_power = value;
			}
		}
		/// <summary>
		/// Returns the field at a schema position, boxed, so each call allocates a new object.
		/// Position 0 is total_gas_lift and 1 is total_power; any other index, including a negative
		/// one, throws AvroRuntimeException naming the index.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.total_gas_lift;
			case 1: return this.total_power;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Unboxing needs a boxed double exactly: Put(0, 2.5) stores 2.5, but Put(0, 2) passes
			// a boxed int and throws InvalidCastException. A null value throws
			// NullReferenceException.
			case 0: this.total_gas_lift = (System.Double)fieldValue; break;
			case 1: this.total_power = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Same two-double layout as AllocationResults under its own record name. The cases in Get and
	/// Put must stay aligned with this schema's field order.
	/// </summary>
	public class ConsumptionResults : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"ConsumptionResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"total_gas_lift\",\"type\":\"double\"},{\"name\":\"total_power\",\"type\":\"double\"}]}");
		private double _total_gas_lift;
		private double _total_power;
		public virtual Schema Schema
		{
			get
			{
				return ConsumptionResults._SCHEMA;
			}
		}
		public double total_gas_lift
		{
			get
			{
				return this._total_gas_lift;
			}
			set
			{
				this._total_gas_lift = value;
			}
		}
		public double total_power
		{
			get
			{
				return this._total_power;
			}
			set
			{
				this._total_power = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.total_gas_lift;
			case 1: return this.total_power;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// As in AllocationResults, only a boxed double passes this cast; a boxed int or float
			// throws InvalidCastException.
			case 0: this.total_gas_lift = (System.Double)fieldValue; break;
			case 1: this.total_power = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Carries four settings at positions 0 to 3: an enabled flag, an int level, a log string and a
	/// curve-validation flag. Nothing here limits the range of level.
	/// </summary>
	public class Diagnostic : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"Diagnostic\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"enabled\",\"type\":\"boolean\"},{\"name\":\"level\",\"type\":\"int\"},{\"name\":\"log\",\"type\":\"string\"},{\"name\":\"validate_curves\",\"type\":\"boolean\"}]}");
		private bool _enabled;
		private int _level;
		private string _log;
		private bool _validate_curves;
		public virtual Schema Schema
		{
			get
			{
				return Diagnostic._SCHEMA;
			}
		}
		public bool enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
			}
		}
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		public string log
		{
			get
			{
				return this._log;
			}
			set
			{
				this._log = value;
			}
		}
		public bool validate_curves
		{
			get
			{
				return this._validate_curves;
			}
			set
			{
				this._validate_curves = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.enabled;
			// The int is boxed on return, so a caller comparing results must unbox them rather
			// than compare references.
			case 1: return this.level;
			case 2: return this.log;
			case 3: return this.validate_curves;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.enabled = (System.Boolean)fieldValue; break;
			// Unboxing to Int32 is exact: Put(1, 3) stores 3, while Put(1, 3L) passes a boxed long
			// and throws InvalidCastException.
			case 1: this.level = (System.Int32)fieldValue; break;
			// The string cast accepts null, so log can end up null even though the schema types it
			// as plain string with no null branch.
			case 2: this.log = (System.String)fieldValue; break;
			case 3: this.validate_curves = (System.Boolean)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Wraps a single boolean at position 0. The schema default of false is what Avro schema
	/// resolution supplies when the data being read was written without this field.
	/// </summary>
	public class EquipmentSpecificWellData : ISpecificRecord
	{
		/// <summary>
		/// The same definition is embedded inline in OptimizedWellData's schema. Editing this
		/// string does not change that embedded copy, so both must be kept in step.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"EquipmentSpecificWellData\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"is_gas_lift_valve_system\",\"default\":false,\"type\":\"boolean\"}]}");
		private bool _is_gas_lift_valve_system;
		public virtual Schema Schema
		{
			get
			{
				return EquipmentSpecificWellData._SCHEMA;
			}
		}
		public bool is_gas_lift_valve_system
		{
			get
			{
				return this._is_gas_lift_valve_system;
			}
			set
			{
				this._is_gas_lift_valve_system = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.is_gas_lift_valve_system;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.is_gas_lift_valve_system = (System.Boolean)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Response record with four fields: a status enum, a progress double, a nested Messages record
	/// and a list of FileContent. The schema defines the enums FieldPlannerStatus, MessageSource
	/// and MessageType inline, along with the Messages and MessageItem records.
	/// </summary>
	public class FieldPlannerResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Avro writes an enum as the index of its symbol, so symbol order here fixes the encoded
		/// value. For example, Fail is 0 and Success is 1, and swapping them would make existing
		/// data decode with the opposite status.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"FieldPlannerResponseMessage\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"status\",\"type\":{\"type\":\"enum\",\"name\":\"FieldPlannerStatus\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"Fail\",\"Success\",\"Info\"]}},{\"name\":\"percentage_done\",\"type\":\"double\"},{\"name\":\"messages\",\"type\":{\"type\":\"record\",\"name\":\"Messages\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"items\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"MessageItem\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"source\",\"type\":{\"type\":\"enum\",\"name\":\"MessageSource\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"UnknownService\",\"WellCurveService\",\"NetworkService\",\"ModelQueryService\",\"OptimizerService\",\"NodalAnalysisService\",\"PostProcessService\",\"FieldPlannerService\"]}},{\"name\":\"source_context\",\"type\":\"int\"},{\"name\":\"severity\",\"type\":{\"type\":\"enum\",\"name\":\"MessageType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"ES_INFO\",\"ES_WARNING\",\"ES_ERROR\",\"ES_FATAL\",\"ES_DIAGNOSTIC\"]}},{\"name\":\"message\",\"type\":\"string\"}]}}}]}},{\"name\":\"plot_files\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"FileContent\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"file_name\",\"type\":\"string\"},{\"name\":\"content\",\"type\":\"string\"}]}}}]}");
		private FieldPlannerStatus _status;
		/// <summary>
		/// No range is enforced on the progress value; any double, including NaN, is stored as
		/// given.
		/// </summary>
		private double _percentage_done;
		/// <summary>
		/// Nested record holding the items array of MessageItem. It can be null here even though
		/// the schema has no null branch for it.
		/// </summary>
		private Messages _messages;
		private IList<FileContent> _plot_files;
		public virtual Schema Schema
		{
			get
			{
				return FieldPlannerResponseMessage._SCHEMA;
			}
		}
		public FieldPlannerStatus status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		public double percentage_done
		{
			get
			{
				return this._percentage_done;
			}
			set
			{
				this._percentage_done = value;
			}
		}
		/// <summary>
		/// The reference is stored as given, so the caller and this record share the same Messages
		/// object afterwards.
		/// </summary>
		public Messages messages
		{
			get
			{
				return this._messages;
			}
			set
			{
				this._messages = value;
			}
		}
		public IList<FileContent> plot_files
		{
			get
			{
				return this._plot_files;
			}
			set
			{
				this._plot_files = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.status;
			case 1: return this.percentage_done;
			case 2: return this.messages;
			case 3: return this.plot_files;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// The cast unboxes a FieldPlannerStatus. A boxed int with the same ordinal does not
			// pass and throws InvalidCastException.
			case 0: this.status = (FieldPlannerStatus)fieldValue; break;
			case 1: this.percentage_done = (System.Double)fieldValue; break;
			case 2: this.messages = (Messages)fieldValue; break;
			// Any object implementing IList<FileContent> passes the cast, such as a
			// List<FileContent> or a FileContent[]. The reference is kept rather than copied, so
			// later changes to the caller's list show through plot_files. Null is stored as null.
			case 3: this.plot_files = (IList<FileContent>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// One file entry as two strings: a name at position 0 and text content at position 1. Either
	/// can be null on the C# side.
	/// </summary>
	public class FileContent : ISpecificRecord
	{
		/// <summary>
		/// This definition also appears inline in FieldPlannerResponseMessage's schema, which uses
		/// its own copy when reading or writing the plot_files array.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"FileContent\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"file_name\",\"type\":\"string\"},{\"name\":\"content\",\"type\":\"string\"}]}");
		private string _file_name;
		private string _content;
		public virtual Schema Schema
		{
			get
			{
				return FileContent._SCHEMA;
			}
		}
		public string file_name
		{
			get
			{
				return this._file_name;
			}
			set
			{
				this._file_name = value;
			}
		}
		public string content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.file_name;
			case 1: return this.content;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.file_name = (System.String)fieldValue; break;
			// The whole content is held as one string in memory, with no size limit applied here.
			case 1: this.content = (System.String)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Constraint applied across a set of int ids in scope, with a variable kind, a relation and a
	/// bound value. It differs from LocalConstraint only in field 0, which is a list here and a
	/// single uid there. An empty scope or duplicate ids pass through unchecked.
	/// </summary>
	public class GlobalConstraint : ISpecificRecord
	{
		/// <summary>
		/// The ConstraintVariableType and ConstraintRelation symbol lists are repeated verbatim in
		/// the LocalConstraint and OptimizedWellData schemas. Adding or reordering a symbol in only
		/// one copy changes which name an encoded index maps to in that schema alone.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"GlobalConstraint\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"scope\",\"type\":{\"type\":\"array\",\"items\":\"int\"}},{\"name\":\"variable\",\"type\":{\"type\":\"enum\",\"name\":\"ConstraintVariableType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"StableFlowConstraint\",\"AlhanatiConstraint\",\"GasLiftRateConstraint\",\"LiquidRateConstraint\",\"OilRateConstraint\",\"TotalGasRateConstraint\",\"ProducedGasRateConstraint\",\"WaterRateConstraint\",\"CasingHeadPressureConstraint\",\"WellheadTemperatureConstraint\",\"DrawdownPressureDropConstraint\",\"BubblePointMarginConstraint\",\"ErosionalVelocityRatioConstraint\",\"VelocityConstraint\",\"ESPSpeedConstraint\",\"ESPPowerConstraint\",\"ESPEfficiencyConstraint\",\"PCPSpeedConstraint\",\"PCPPowerConstraint\",\"PCPEfficiencyConstraint\",\"ChokeBeanConstraint\",\"TotalGORConstraint\",\"CO2Constraint\",\"H2SConstraint\",\"ProducedGORConstraint\",\"TotalPowerConstraint\",\"FcvPositionConstraint\"]}},{\"name\":\"relation\",\"type\":{\"type\":\"enum\",\"name\":\"ConstraintRelation\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"NoRelation\",\"Max\",\"Min\",\"Equality\"]}},{\"name\":\"value\",\"type\":\"double\"}]}");
		private IList<int> _scope;
		private ConstraintVariableType _variable;
		private ConstraintRelation _relation;
		private double _value;
		public virtual Schema Schema
		{
			get
			{
				return GlobalConstraint._SCHEMA;
			}
		}
		/// <summary>
		/// Returns the stored list itself, so edits made through this getter change the record's
		/// scope directly.
		/// </summary>
		public IList<int> scope
		{
			get
			{
				return this._scope;
			}
			set
			{
				this._scope = value;
			}
		}
		public ConstraintVariableType variable
		{
			get
			{
				return this._variable;
			}
			set
			{
				this._variable = value;
			}
		}
		public ConstraintRelation relation
		{
			get
			{
				return this._relation;
			}
			set
			{
				this._relation = value;
			}
		}
		public double value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.scope;
			case 1: return this.variable;
			case 2: return this.relation;
			case 3: return this.value;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Avro decodes the array into some IList<int>, and a List<int> or int[] passes this
			// cast. A List<long> throws InvalidCastException.
			case 0: this.scope = (IList<int>)fieldValue; break;
			case 1: this.variable = (ConstraintVariableType)fieldValue; break;
			// Unboxes a ConstraintRelation. NoRelation is symbol 0, so it is also the value of a
			// freshly constructed instance.
			case 2: this.relation = (ConstraintRelation)fieldValue; break;
			case 3: this.value = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Constraint tied to one item by the int uid, with the same variable, relation and value
	/// fields as GlobalConstraint. It appears as the element type of
	/// OptimizedWellData.local_constraints.
	/// </summary>
	public class LocalConstraint : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"LocalConstraint\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"uid\",\"type\":\"int\"},{\"name\":\"variable\",\"type\":{\"type\":\"enum\",\"name\":\"ConstraintVariableType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"StableFlowConstraint\",\"AlhanatiConstraint\",\"GasLiftRateConstraint\",\"LiquidRateConstraint\",\"OilRateConstraint\",\"TotalGasRateConstraint\",\"ProducedGasRateConstraint\",\"WaterRateConstraint\",\"CasingHeadPressureConstraint\",\"WellheadTemperatureConstraint\",\"DrawdownPressureDropConstraint\",\"BubblePointMarginConstraint\",\"ErosionalVelocityRatioConstraint\",\"VelocityConstraint\",\"ESPSpeedConstraint\",\"ESPPowerConstraint\",\"ESPEfficiencyConstraint\",\"PCPSpeedConstraint\",\"PCPPowerConstraint\",\"PCPEfficiencyConstraint\",\"ChokeBeanConstraint\",\"TotalGORConstraint\",\"CO2Constraint\",\"H2SConstraint\",\"ProducedGORConstraint\",\"TotalPowerConstraint\",\"FcvPositionConstraint\"]}},{\"name\":\"relation\",\"type\":{\"type\":\"enum\",\"name\":\"ConstraintRelation\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"NoRelation\",\"Max\",\"Min\",\"Equality\"]}},{\"name\":\"value\",\"type\":\"double\"}]}");
		private int _uid;
		private ConstraintVariableType _variable;
		private ConstraintRelation _relation;
		private double _value;
		public virtual Schema Schema
		{
			get
			{
				return LocalConstraint._SCHEMA;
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
		public ConstraintVariableType variable
		{
			get
			{
				return this._variable;
			}
			set
			{
				this._variable = value;
			}
		}
		public ConstraintRelation relation
		{
			get
			{
				return this._relation;
			}
			set
			{
				this._relation = value;
			}
		}
		public double value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.uid;
			case 1: return this.variable;
			case 2: return this.relation;
			case 3: return this.value;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// The uid is taken as given; nothing here checks that it is positive or unique among
			// sibling constraints.
			case 0: this.uid = (System.Int32)fieldValue; break;
			case 1: this.variable = (ConstraintVariableType)fieldValue; break;
			case 2: this.relation = (ConstraintRelation)fieldValue; break;
			case 3: this.value = (System.Double)fieldValue; break;
			// A boxed float such as 1.5f fails this unboxing with InvalidCastException even though
			// the value would fit a double.
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Solver settings: a failure tolerance double at position 0 and an update flag at position 1.
	/// The tolerance is not checked for sign or range.
	/// </summary>
	public class NetworkSolveOptions : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"NetworkSolveOptions\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"failure_tolerance\",\"type\":\"double\"},{\"name\":\"update_tolerance\",\"type\":\"boolean\"}]}");
		private double _failure_tolerance;
		private bool _update_tolerance;
		public virtual Schema Schema
		{
			get
			{
				return NetworkSolveOptions._SCHEMA;
			}
		}
		public double failure_tolerance
		{
			get
			{
				return this._failure_tolerance;
			}
			set
			{
				this._failure_tolerance = value;
			}
		}
		public bool update_tolerance
		{
			get
			{
				return this._update_tolerance;
			}
			set
			{
				this._update_tolerance = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.failure_tolerance;
			case 1: return this.update_tolerance;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.failure_tolerance = (System.Double)fieldValue; break;
			// Only a boxed bool passes; Put(1, 1) with a boxed int throws InvalidCastException.
			case 1: this.update_tolerance = (System.Boolean)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Per-well control setup with nine fields at positions 0 to 8. They hold the well id, the
	/// control kind, a minimum, a maximum and a guess, two flags, a list of local constraints and
	/// optional equipment data. Nothing here checks that control_min is at most control_max or that
	/// the guess lies between them.
	/// </summary>
	public class OptimizedWellData : ISpecificRecord
	{
		/// <summary>
		/// The schema defaults are true for active_guess, an empty list for local_constraints,
		/// false for status_control and null for additional_well_data. Avro applies them only when
		/// resolving data written without those fields. An instance built in code starts with .NET
		/// defaults instead, so active_guess is false and local_constraints is null until set.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"OptimizedWellData\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"well_uid\",\"type\":\"int\"},{\"name\":\"control_type\",\"type\":{\"type\":\"enum\",\"name\":\"ControlVariableType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"ChokeBeanSize\",\"GasLiftRate\",\"ESPSpeed\",\"PCPSpeed\",\"FCVPosition\",\"NoControl\"]}},{\"name\":\"control_min\",\"type\":\"double\"},{\"name\":\"control_max\",\"type\":\"double\"},{\"name\":\"control_guess\",\"type\":\"double\"},{\"name\":\"active_guess\",\"default\":true,\"type\":\"boolean\"},{\"name\":\"local_constraints\",\"default\":[],\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"LocalConstraint\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"uid\",\"type\":\"int\"},{\"name\":\"variable\",\"type\":{\"type\":\"enum\",\"name\":\"ConstraintVariableType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"StableFlowConstraint\",\"AlhanatiConstraint\",\"GasLiftRateConstraint\",\"LiquidRateConstraint\",\"OilRateConstraint\",\"TotalGasRateConstraint\",\"ProducedGasRateConstraint\",\"WaterRateConstraint\",\"CasingHeadPressureConstraint\",\"WellheadTemperatureConstraint\",\"DrawdownPressureDropConstraint\",\"BubblePointMarginConstraint\",\"ErosionalVelocityRatioConstraint\",\"VelocityConstraint\",\"ESPSpeedConstraint\",\"ESPPowerConstraint\",\"ESPEfficiencyConstraint\",\"PCPSpeedConstraint\",\"PCPPowerConstraint\",\"PCPEfficiencyConstraint\",\"ChokeBeanConstraint\",\"TotalGORConstraint\",\"CO2Constraint\",\"H2SConstraint\",\"ProducedGORConstraint\",\"TotalPowerConstraint\",\"FcvPositionConstraint\"]}},{\"name\":\"relation\",\"type\":{\"type\":\"enum\",\"name\":\"ConstraintRelation\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"NoRelation\",\"Max\",\"Min\",\"Equality\"]}},{\"name\":\"value\",\"type\":\"double\"}]}}},{\"name\":\"status_control\",\"default\":false,\"type\":\"boolean\"},{\"name\":\"additional_well_data\",\"default\":null,\"type\":[\"null\",{\"type\":\"record\",\"name\":\"EquipmentSpecificWellData\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"is_gas_lift_valve_system\",\"default\":false,\"type\":\"boolean\"}]}]}]}");
		private int _well_uid;
		/// <summary>
		/// ControlVariableType symbols run from ChokeBeanSize at index 0 to NoControl at index 5,
		/// and a new instance starts at ChokeBeanSize.
		/// </summary>
		private ControlVariableType _control_type;
		private double _control_min;
		private double _control_max;
		private double _control_guess;
		private bool _active_guess;
		/// <summary>
		/// This list may be null or empty; the record treats the two the same and stores whichever
		/// it receives.
		/// </summary>
		private IList<LocalConstraint> _local_constraints;
		private bool _status_control;
		/// <summary>
		/// The schema types this field as a union of null and the record, so null is a valid
		/// encoded value here.
		/// </summary>
		private EquipmentSpecificWellData _additional_well_data;
		public virtual Schema Schema
		{
			get
			{
				return OptimizedWellData._SCHEMA;
			}
		}
		public int well_uid
		{
			get
			{
				return this._well_uid;
			}
			set
			{
				this._well_uid = value;
			}
		}
		public ControlVariableType control_type
		{
			get
			{
				return this._control_type;
			}
			set
			{
				this._control_type = value;
			}
		}
		public double control_min
		{
			get
			{
				return this._control_min;
			}
			set
			{
				this._control_min = value;
			}
		}
		public double control_max
		{
			get
			{
				return this._control_max;
			}
			set
			{
				this._control_max = value;
			}
		}
		public double control_guess
		{
			get
			{
				return this._control_guess;
			}
			set
			{
				this._control_guess = value;
			}
		}
		public bool active_guess
		{
			get
			{
				return this._active_guess;
			}
			set
			{
				this._active_guess = value;
			}
		}
		public IList<LocalConstraint> local_constraints
		{
			get
			{
				return this._local_constraints;
			}
			set
			{
				this._local_constraints = value;
			}
		}
		public bool status_control
		{
			get
			{
				return this._status_control;
			}
			set
			{
				this._status_control = value;
			}
		}
		public EquipmentSpecificWellData additional_well_data
		{
			get
			{
				return this._additional_well_data;
			}
			set
			{
				this._additional_well_data = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_uid;
			case 1: return this.control_type;
			case 2: return this.control_min;
			case 3: return this.control_max;
			case 4: return this.control_guess;
			case 5: return this.active_guess;
			case 6: return this.local_constraints;
			case 7: return this.status_control;
			// Returns null when no equipment data is set, matching the union's null branch.
			case 8: return this.additional_well_data;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_uid = (System.Int32)fieldValue; break;
			case 1: this.control_type = (ControlVariableType)fieldValue; break;
			case 2: this.control_min = (System.Double)fieldValue; break;
			case 3: this.control_max = (System.Double)fieldValue; break;
			case 4: this.control_guess = (System.Double)fieldValue; break;
			case 5: this.active_guess = (System.Boolean)fieldValue; break;
			// The list reference is kept, not copied, so the caller and this record share the same
			// LocalConstraint objects.
			case 6: this.local_constraints = (IList<LocalConstraint>)fieldValue; break;
			case 7: this.status_control = (System.Boolean)fieldValue; break;
			// A null fieldValue passes this reference cast and clears the field. Any object that
			// is not an EquipmentSpecificWellData throws InvalidCastException.
			case 8: this.additional_well_data = (EquipmentSpecificWellData)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
