/*
 * Carries diagnostics results as an Avro record with a single field, case_results, at position 0.
 * Each DiagnosticsCaseResults entry has a case name, an int status, a tuning factor, a casing head
 * pressure and a list of ValveData. Every valve quantity in that list is a Result record that
 * pairs a variable type id with a value.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class GasLiftDiagnosticsResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Result is defined in full on valve_name and then named again for the twelve later valve
		/// fields, because an Avro named type is declared once and reused by name after that. Its
		/// value is a union of double, int, string or array of double, so a reader gets whichever
		/// branch was written.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GasLiftDiagnosticsResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_results"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""DiagnosticsCaseResults"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""case_name"",""type"":""string""},{""name"":""case_status"",""type"":""int""},{""name"":""tuning_factor"",""type"":""double""},{""name"":""casing_head_pressure"",""type"":""double""},{""name"":""valves"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ValveData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""valve_name"",""type"":{""type"":""record"",""name"":""Result"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_type_id"",""type"":""int""},{""name"":""value"",""type"":[""double"",""int"",""string"",{""type"":""array"",""items"":""double""}]}]}},{""name"":""port_size"",""type"":""Result""},{""name"":""valve_injection_pressure"",""type"":""Result""},{""name"":""valve_production_pressure"",""type"":""Result""},{""name"":""gas_rate"",""type"":""Result""},{""name"":""opening_pressure"",""type"":""Result""},{""name"":""closing_pressure"",""type"":""Result""},{""name"":""dome_pressure"",""type"":""Result""},{""name"":""test_rack_opening_pressure"",""type"":""Result""},{""name"":""valve_temperature"",""type"":""Result""},{""name"":""flow_status"",""type"":""Result""},{""name"":""status"",""type"":""Result""},{""name"":""valve_measured_depth"",""type"":""Result""}]}}}]}}}]}");
		private IList<DiagnosticsCaseResults> _case_results;
		public virtual Schema Schema
		{
			get
			{
				return GasLiftDiagnosticsResponseMessage._SCHEMA;
			}
		}
		public IList<DiagnosticsCaseResults> case_results
		{
			get
			{
				return this._case_results;
			}
			set
			{
				this._case_results = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.case_results;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Position 0 takes the list by reference; any other position throws AvroRuntimeException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.case_results = (IList<DiagnosticsCaseResults>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
