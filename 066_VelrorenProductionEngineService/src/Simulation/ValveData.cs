/*
 * Holds one valve's results as an Avro specific record with thirteen fields, each a Result record:
 * a variable_type_id int plus a value that is a double, int, string or array of doubles. Avro's
 * specific reader and writer reach the fields through Get and Put by position. Those positions
 * follow the field order in _SCHEMA, so the switch cases, the schema text and the properties must
 * all list the fields in the same order. The properties are plain wrappers that store whatever is
 * assigned, with no checks.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public class ValveData : ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the class is first used, so a malformed string would surface as a
		/// TypeInitializationException. Result is defined inline inside valve_name, and each later
		/// field refers to it by name. Avro resolves a name only after its definition, so
		/// valve_name must stay ahead of the other fields in this text.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"ValveData\",\"namespace\":\"Velroren.Production.EngineService.Simulation\"," +
				"\"fields\":[{\"name\":\"valve_name\",\"type\":{\"type\":\"record\",\"name\":\"Result\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"variable_type_id\",\"" +
				"type\":\"int\"},{\"name\":\"value\",\"type\":[\"double\",\"int\",\"string\",{\"type\":\"array\",\"items\":\"double\"}]}]}}," +
				"{\"name\":\"port_size\",\"type\":\"Result\"},{\"name\":\"valve_injection_pressure\",\"type\":\"Result\"},{\"name\":\"valve_production_pressure" +
				"\",\"type\":\"Result\"},{\"name\":\"gas_rate\",\"type\":\"Result\"},{\"name\":\"opening_pressure\",\"type\":\"Result\"},{\"name\":\"closing_pressure\"" +
				",\"type\":\"Result\"},{\"name\":\"dome_pressure\",\"type\":\"Result\"},{\"name\":\"test_rack_opening_pressure\",\"type\":\"Result\"}," +
				"{\"name\":\"valve_temperature\",\"type\":\"Result\"},{\"name\":\"flow_status\",\"type\":\"Result\"},{\"name\":\"status\",\"type\":\"Result\"}" +
				",{\"name\":\"valve_measured_depth\",\"type\":\"Result\"}]}");
		/// <summary>
		/// Each field stays null until a setter or Put assigns it. The schema gives these fields no
		/// null branch, so every one needs a Result before the record is written.
		/// </summary>
		private Result _valve_name;
		private Result _port_size;
		private Result _valve_injection_pressure;
		private Result _valve_production_pressure;
		private Result _gas_rate;
		private Result _opening_pressure;
		private Result _closing_pressure;
		private Result _dome_pressure;
		private Result _test_rack_opening_pressure;
		private Result _valve_temperature;
		private Result _flow_status;
		private Result _status;
		private Result _valve_measured_depth;
		/// <summary>
		/// Returns the one shared parsed schema for every instance; it is virtual so a subclass can
		/// report another.
		/// </summary>
		public virtual Schema Schema
		{
			get
			{
				return ValveData._SCHEMA;
			}
		}
		/// <summary>
		/// valve_name holds a Result, not a string, just like every other field in this record.
		/// </summary>
		public Result valve_name
		{
			get
			{
				return this._valve_name;
			}
			set
			{
				this._valve_name = value;
			}
		}
		public Result port_size
		{
			get
			{
				return this._port_size;
			}
			set
			{
				this._port_size = value;
			}
		}
		public Result valve_injection_pressure
		{
			get
			{
				return this._valve_injection_pressure;
			}
			set
			{
				this._valve_injection_pressure = value;
			}
		}
		public Result valve_production_pressure
		{
			get
			{
				return this._valve_production_pressure;
			}
			set
			{
				this._valve_production_pressure = value;
			}
		}
		public Result gas_rate
		{
			get
			{
				return this._gas_rate;
			}
			set
			{
				this._gas_rate = value;
			}
		}
		public Result opening_pressure
		{
			get
			{
				return this._opening_pressure;
			}
			set
			{
				this._opening_pressure = value;
			}
		}
		public Result closing_pressure
		{
			get
			{
				return this._closing_pressure;
			}
			set
			{
				this._closing_pressure = value;
			}
		}
		public Result dome_pressure
		{
			get
			{
				return this._dome_pressure;
			}
			set
			{
				this._dome_pressure = value;
			}
		}
		public Result test_rack_opening_pressure
		{
			get
			{
				return this._test_rack_opening_pressure;
			}
			set
			{
				this._test_rack_opening_pressure = value;
			}
		}
		public Result valve_temperature
		{
			get
			{
				return this._valve_temperature;
			}
			set
			{
				this._valve_temperature = value;
			}
		}
		public Result flow_status
		{
			get
			{
				return this._flow_status;
			}
			set
			{
				this._flow_status = value;
			}
		}
		public Result status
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
		public Result valve_measured_depth
		{
			get
			{
				return this._valve_measured_depth;
			}
			set
			{
				this._valve_measured_depth = value;
			}
		}
		/// <summary>
		/// Maps a schema position to its property: for example, fieldPos 4 returns gas_rate and 12
		/// returns valve_measured_depth. Position 13 or any negative position throws an
		/// AvroRuntimeException that names the index.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.valve_name;
			case 1: return this.port_size;
			case 2: return this.valve_injection_pressure;
			case 3: return this.valve_production_pressure;
			case 4: return this.gas_rate;
			case 5: return this.opening_pressure;
			case 6: return this.closing_pressure;
			case 7: return this.dome_pressure;
			case 8: return this.test_rack_opening_pressure;
			case 9: return this.valve_temperature;
			case 10: return this.flow_status;
			case 11: return this.status;
			case 12: return this.valve_measured_depth;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Stores a value by schema position using a reference cast. Null is accepted and stored,
		/// while an object that is not a Result throws InvalidCastException. A bad position throws
		/// AvroRuntimeException, as in Get.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.valve_name = (Result)fieldValue; break;
			case 1: this.port_size = (Result)fieldValue; break;
			case 2: this.valve_injection_pressure = (Result)fieldValue; break;
			case 3: this.valve_production_pressure = (Result)fieldValue; break;
			case 4: this.gas_rate = (Result)fieldValue; break;
			case 5: this.opening_pressure = (Result)fieldValue; break;
			case 6: this.closing_pressure = (Result)fieldValue; break;
			case 7: this.dome_pressure = (Result)fieldValue; break;
			case 8: this.test_rack_opening_pressure = (Result)fieldValue; break;
			case 9: this.valve_temperature = (Result)fieldValue; break;
			case 10: this.flow_status = (Result)fieldValue; break;
			case 11: this.status = (Result)fieldValue; break;
			case 12: this.valve_measured_depth = (Result)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
#pragma warning restore 1591
