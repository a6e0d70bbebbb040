/*
 * Carries eleven optimizer settings as one Avro record: one boolean, seven ints and three doubles.
 * Callers set the properties directly, while the Avro serializer goes through Schema plus Get and
 * Put by field position. Those positions must track the schema's field order from 0 to 10.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public class OptimizerConvergenceOptions : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// Three int fields carry schema defaults (10000, 10000 and 1000). Avro applies a default
		/// only when reading data whose writer schema lacks that field, so the default never sets
		/// the C# field.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"OptimizerConvergenceOptions\",\"namespace\":\"Velroren.Production." +
				"EngineService\",\"fields\":[{\"name\":\"accelerate_constraints\",\"type\":\"boolean\"}," +
				"{\"name\":\"damping_factor\",\"type\":\"double\"},{\"name\":\"optimizer_max_iter\",\"default\"" +
				":10000,\"type\":\"int\"},{\"name\":\"optimizer_max_function\",\"default\":10000,\"type\":" +
				"\"int\"},{\"name\":\"optimizer_max_no_progress\",\"default\":1000,\"type\":\"int\"},{\"name" +
				"\":\"damping_iter\",\"type\":\"int\"},{\"name\":\"max_iter_constraints\",\"type\":\"int\"},{\"" +
				"name\":\"max_iter_pressure\",\"type\":\"int\"},{\"name\":\"max_restarts\",\"type\":\"int\"},{" +
				"\"name\":\"tolerance_constraints\",\"type\":\"double\"},{\"name\":\"tolerance_pressure\",\"type" +
				"\":\"double\"}]}");
		private bool _accelerate_constraints;
		private double _damping_factor;
		/// <summary>
		/// A newly constructed object holds 0 here, not the schema default of 10000. Set it
		/// explicitly before serializing if the default is wanted.
		/// </summary>
		private int _optimizer_max_iter;
		/// <summary>
		/// Also starts at 0 rather than the schema default of 10000.
		/// </summary>
		private int _optimizer_max_function;
		/// <summary>
		/// Likewise 0 on construction despite the schema default of 1000.
		/// </summary>
		private int _optimizer_max_no_progress;
		private int _damping_iter;
		private int _max_iter_constraints;
		private int _max_iter_pressure;
		private int _max_restarts;
		private double _tolerance_constraints;
		private double _tolerance_pressure;
		/// <summary>
		/// Returns the shared static schema, the same instance for every object of this type.
		/// </summary>
		public virtual Schema Schema
		{
			get
			{
				return OptimizerConvergenceOptions._SCHEMA;
			}
		}
		public bool accelerate_constraints
		{
			get
			{
				return this._accelerate_constraints;
			}
			set
			{
				this._accelerate_constraints = value;
			}
		}
		public double damping_factor
		{
			get
			{
				return this._damping_factor;
			}
			set
			{
				this._damping_factor = value;
			}
		}
		public int optimizer_max_iter
		{
			get
			{
				return this._optimizer_max_iter;
			}
			set
			{
				this._optimizer_max_iter = value;
			}
		}
		public int optimizer_max_function
		{
			get
			{
				return this._optimizer_max_function;
			}
			set
			{
				this._optimizer_max_function = value;
			}
		}
		public int optimizer_max_no_progress
		{
			get
			{
				return this._optimizer_max_no_progress;
			}
			set
			{
				this._optimizer_max_no_progress = value;
			}
		}
		public int damping_iter
		{
			get
			{
				return this._damping_iter;
			}
			set
			{
				this._damping_iter = value;
			}
		}
		public int max_iter_constraints
		{
			get
			{
				return this._max_iter_constraints;
			}
			set
			{
				this._max_iter_constraints = value;
			}
		}
		public int max_iter_pressure
		{
			get
			{
				return this._max_iter_pressure;
			}
			set
			{
				this._max_iter_pressure = value;
			}
		}
		public int max_restarts
		{
			get
			{
				return this._max_restarts;
			}
			set
			{
				this._max_restarts = value;
			}
		}
		public double tolerance_constraints
		{
			get
			{
				return this._tolerance_constraints;
			}
			set
			{
				this._tolerance_constraints = value;
			}
		}
		public double tolerance_pressure
		{
			get
			{
				return this._tolerance_pressure;
			}
			set
			{
				this._tolerance_pressure = value;
			}
		}
		/// <summary>
		/// Positions follow the schema field order, so case 4 is optimizer_max_no_progress and case
		/// 10 is tolerance_pressure. The ints, doubles and bool are returned boxed.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.accelerate_constraints;
				case 1: return this.damping_factor;
				case 2: return this.optimizer_max_iter;
				case 3: return this.optimizer_max_function;
				case 4: return this.optimizer_max_no_progress;
				case 5: return this.damping_iter;
				case 6: return this.max_iter_constraints;
				case 7: return this.max_iter_pressure;
				case 8: return this.max_restarts;
				case 9: return this.tolerance_constraints;
				case 10: return this.tolerance_pressure;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each value is unboxed to its exact type, so an int passed for a double field such as
		/// position 1 throws InvalidCastException rather than being widened. Null throws for every
		/// position, because all fields are value types.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.accelerate_constraints = (System.Boolean)fieldValue; break;
				case 1: this.damping_factor = (System.Double)fieldValue; break;
				case 2: this.optimizer_max_iter = (System.Int32)fieldValue; break;
				case 3: this.optimizer_max_function = (System.Int32)fieldValue; break;
				case 4: this.optimizer_max_no_progress = (System.Int32)fieldValue; break;
				case 5: this.damping_iter = (System.Int32)fieldValue; break;
				case 6: this.max_iter_constraints = (System.Int32)fieldValue; break;
				case 7: this.max_iter_pressure = (System.Int32)fieldValue; break;
				case 8: this.max_restarts = (System.Int32)fieldValue; break;
				case 9: this.tolerance_constraints = (System.Double)fieldValue; break;
				case 10: this.tolerance_pressure = (System.Double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
