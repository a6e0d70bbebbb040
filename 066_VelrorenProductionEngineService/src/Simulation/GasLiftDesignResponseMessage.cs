/*
 * Carries a gas lift design result as an Avro specific record with six fields. It holds a nested
 * DIPResponseMessage (a dip value, several x–y Vertex profiles and a calculation-mode result), a
 * list of UnloadingValve entries, two lists of Line segments, a single static liquid level Line
 * and an injection valve id. The schema in _SCHEMA fixes positions 0 to 5, which Get and Put map
 * onto the properties for Avro's reader and writer.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class GasLiftDesignResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Vertex is declared inside production_profile and Line inside gradientLines. The later
		/// fields refer to these types by name: the other profiles, pp_max and pp_min in each
		/// UnloadingValve, ppmaxLines and staticLiquidLevel. The declaring fields must therefore
		/// stay first in the JSON. Parsed once on first use of the type.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GasLiftDesignResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""dipResponseMessage"",""type"":{""type"":""record"",""name"":""DIPResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""dip"",""type"":""double""},{""name"":""production_profile"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Vertex"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""x"",""type"":""double""},{""name"":""y"",""type"":""double""}]}}},{""name"":""production_temperature_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""ambient_temperature_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""gas_injection_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""gas_injection_kickoff_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""gas_injection_temperature_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""equilibrium_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""calculationModeResult"",""type"":""double""}]}},{""name"":""unloadingValves"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""UnloadingValve"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""uniqueValveId"",""type"":""int""},{""name"":""depth"",""type"":""double""},{""name"":""Ptro"",""type"":""double""},{""name"":""Ptrd"",""type"":""double""},{""name"":""Pd"",""type"":""double""},{""name"":""tpe"",""type"":""double""},{""name"":""teff"",""type"":""double""},{""name"":""Pvo"",""type"":""double""},{""name"":""Pso"",""type"":""double""},{""name"":""Pvc"",""type"":""double""},{""name"":""Psc"",""type"":""double""},{""name"":""Pi"",""type"":""double""},{""name"":""Pp"",""type"":""double""},{""name"":""Pop"",""type"":""double""},{""name"":""Tptro"",""type"":""double""},{""name"":""Ta"",""type"":""double""},{""name"":""Ti"",""type"":""double""},{""name"":""Tp"",""type"":""double""},{""name"":""Psp"",""type"":""double""},{""name"":""design_unloading_gas_injection_rate"",""type"":""double""},{""name"":""actual_unloading_gas_injection_rate"",""type"":""double""},{""name"":""actual_unloading_liquid_rate"",""type"":""double""},{""name"":""pp_max"",""type"":""Vertex""},{""name"":""pp_min"",""type"":""Vertex""},{""name"":""status"",""type"":{""type"":""enum"",""name"":""UnloadingValveStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Open"",""Closed"",""Submerged"",""Transition""]}}]}}},{""name"":""gradientLines"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Line"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""start"",""type"":""Vertex""},{""name"":""end"",""type"":""Vertex""}]}}},{""name"":""ppmaxLines"",""type"":{""type"":""array"",""items"":""Line""}},{""name"":""staticLiquidLevel"",""type"":""Line""},{""name"":""injectionValveId"",""type"":""int""}]}");
		private DIPResponseMessage _dipResponseMessage;
		/// <summary>
		/// Each UnloadingValve holds an int uniqueValveId, a depth, a set of pressure and
		/// temperature doubles, design and actual unloading rates, pp_max and pp_min vertices, and
		/// a status of Open, Closed, Submerged or Transition.
		/// </summary>
		private IList<UnloadingValve> _unloadingValves;
		private IList<Line> _gradientLines;
		private IList<Line> _ppmaxLines;
		/// <summary>
		/// A single Line with start and end vertices; unlike gradientLines and ppmaxLines, it is
		/// not a list.
		/// </summary>
		private Line _staticLiquidLevel;
		/// <summary>
		/// Stays 0 until set; this class does not check it against the uniqueValveId values in
		/// unloadingValves.
		/// </summary>
		private System.Int32 _injectionValveId;
		public virtual Schema Schema
		{
			get
			{
				return GasLiftDesignResponseMessage._SCHEMA;
			}
		}
		public DIPResponseMessage dipResponseMessage
		{
			get
			{
				return this._dipResponseMessage;
			}
			set
			{
				this._dipResponseMessage = value;
			}
		}
		public IList<UnloadingValve> unloadingValves
		{
			get
			{
				return this._unloadingValves;
			}
			set
			{
				this._unloadingValves = value;
			}
		}
		public IList<Line> gradientLines
		{
			get
			{
				return this._gradientLines;
			}
			set
			{
				this._gradientLines = value;
			}
		}
		public IList<Line> ppmaxLines
		{
			get
			{
				return this._ppmaxLines;
			}
			set
			{
				this._ppmaxLines = value;
			}
		}
		public Line staticLiquidLevel
		{
			get
			{
				return this._staticLiquidLevel;
			}
			set
			{
				this._staticLiquidLevel = value;
			}
		}
		public System.Int32 injectionValveId
		{
			get
			{
				return this._injectionValveId;
			}
			set
			{
				this._injectionValveId = value;
			}
		}
		/// <summary>
		/// The record, list and Line fields come back as the stored references, and
		/// injectionValveId comes back boxed. Indices outside 0 to 5 throw AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0:
				return this.dipResponseMessage;
			case 1:
				return this.unloadingValves;
			case 2:
				return this.gradientLines;
			case 3:
				return this.ppmaxLines;
			case 4:
				return this.staticLiquidLevel;
			case 5:
				return this.injectionValveId;
			default:
				throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Null at position 5 throws NullReferenceException on unboxing, while null is stored as-is
		/// for the record, list and Line positions. An object of the wrong type at any position
		/// throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0:
				this.dipResponseMessage = (DIPResponseMessage)fieldValue;
				break;
			case 1:
				this.unloadingValves = (IList<UnloadingValve>)fieldValue;
				break;
			case 2:
				this.gradientLines = (IList<Line>)fieldValue;
				break;
			case 3:
				this.ppmaxLines = (IList<Line>)fieldValue;
				break;
			case 4:
				this.staticLiquidLevel = (Line)fieldValue;
				break;
			case 5:
				this.injectionValveId = (System.Int32)fieldValue;
				break;
			default:
				throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
	}
}
