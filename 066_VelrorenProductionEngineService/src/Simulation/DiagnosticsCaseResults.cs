/*
 * Collects one case's results as an Avro record: a case_name, an int case_status, a tuning_factor,
 * a casing_head_pressure and a list of ValveData entries. Get and Put map positions 0 to 4 to
 * these fields in schema order for Avro's specific reader and writer.
 */
using System;
using System.Collections.Generic;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService.Simulation
{
	public class DiagnosticsCaseResults : ISpecificRecord
	{
		/// <summary>
		/// Result is declared inside valve_name and pairs an int variable_type_id with a value that
		/// may be a double, an int, a string or an array of doubles. The twelve later ValveData
		/// fields reuse Result by name, so valve_name must stay first. The order of the union's
		/// branches fixes the index Avro writes before each value.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""DiagnosticsCaseResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_name"",""type"":""string""},{""name"":""case_status"",""type"":""int""},{""name"":""tuning_factor"",""type"":""double""},{""name"":""casing_head_pressure"",""type"":""double""},{""name"":""valves"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ValveData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""valve_name"",""type"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}},{""name"":""port_size"",""type"":""Result""},{""name"":""valve_injection_pressure"",""type"":""Result""},{""name"":""valve_production_pressure"",""type"":""Result""},{""name"":""gas_rate"",""type"":""Result""},{""name"":""opening_pressure"",""type"":""Result""},{""name"":""closing_pressure"",""type"":""Result""},{""name"":""dome_pressure"",""type"":""Result""},{""name"":""test_rack_opening_pressure"",""type"":""Result""},{""name"":""valve_temperature"",""type"":""Result""},{""name"":""flow_status"",""type"":""Result""},{""name"":""status"",""type"":""Result""},{""name"":""valve_measured_depth"",""type"":""Result""}]}}}]}");
		private string _case_name;
		/// <summary>
		/// Stored as a plain int; nothing here limits which values are allowed.
		/// </summary>
		private int _case_status;
		private double _tuning_factor;
		private double _casing_head_pressure;
		/// <summary>
		/// Held by reference: Get returns this same list, and Put stores whatever list it is given.
		/// </summary>
		private IList<ValveData> _valves;
		public virtual Schema Schema
		{
			get
			{
				return DiagnosticsCaseResults._SCHEMA;
			}
		}
		public string case_name
		{
			get
			{
				return this._case_name;
			}
			set
			{
				this._case_name = value;
			}
		}
		public int case_status
		{
			get
			{
				return this._case_status;
			}
			set
			{
				this._case_status = value;
			}
		}
		public double tuning_factor
		{
			get
			{
				return this._tuning_factor;
			}
			set
			{
				this._tuning_factor = value;
			}
		}
		public double casing_head_pressure
		{
			get
			{
				return this._casing_head_pressure;
			}
			set
			{
				this._casing_head_pressure = value;
			}
		}
		public IList<ValveData> valves
		{
			get
			{
				return this._valves;
			}
			set
			{
				this._valves = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.case_name;
			case 1: return this.case_status;
			case 2: return this.tuning_factor;
			case 3: return this.casing_head_pressure;
			case 4: return this.valves;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// case_status needs a boxed Int32, so a boxed long or any other numeric type throws
		/// InvalidCastException. case_name and valves accept null, while the int and double
		/// positions throw NullReferenceException on null.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.case_name = (System.String)fieldValue; break;
			case 1: this.case_status = (System.Int32)fieldValue; break;
			case 2: this.tuning_factor = (System.Double)fieldValue; break;
			case 3: this.casing_head_pressure = (System.Double)fieldValue; break;
			case 4: this.valves = (IList<ValveData>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
