/*
 * Returns a dip double, seven curves held as lists of Vertex points with x and y values, and a
 * calculationModeResult double, all as one Avro record. Get and Put give Avro's specific reader
 * and writer access by positions 0 to 8 in schema order. Position 0 is dip, positions 1 to 7 are
 * the lists from production_profile to equilibrium_profile, and position 8 is
 * calculationModeResult. The lists are stored and returned by reference, so a caller who changes a
 * list after Put or Get changes what this record holds.
 */
using System;
using System.Collections.Generic;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService.Simulation
{
	public class DIPResponseMessage : ISpecificRecord
	{
		/// <summary>
		/// Vertex is declared in full only inside production_profile, and the later array fields
		/// refer to it by name alone. So production_profile must stay the first list field: moving
		/// another array ahead of it would make Schema.Parse fail on an undefined type name.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""DIPResponseMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""dip"",""type"":""double""},{""name"":""production_profile"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""Vertex"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""x"",""type"":""double""},{""name"":""y"",""type"":""double""}]}}},{""name"":""production_temperature_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""ambient_temperature_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""gas_injection_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""gas_injection_kickoff_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""gas_injection_temperature_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""equilibrium_profile"",""type"":{""type"":""array"",""items"":""Vertex""}},{""name"":""calculationModeResult"",""type"":""double""}]}");
		private double _dip;
		/// <summary>
		/// Each list field stays null until it is set or filled by Put. The schema's array types
		/// have no null option.
		/// </summary>
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _production_profile;
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _production_temperature_profile;
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _ambient_temperature_profile;
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _gas_injection_profile;
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _gas_injection_kickoff_profile;
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _gas_injection_temperature_profile;
		private IList<Velroren.Production.EngineService.Simulation.Vertex> _equilibrium_profile;
		private double _calculationModeResult;
		public virtual Schema Schema
		{
			get
			{
				return DIPResponseMessage._SCHEMA;
			}
		}
		public double dip
		{
			get
			{
				return this._dip;
			}
			set
			{
				this._dip = value;
			}
		}
		/// <summary>
		/// Points keep the order the list gives them; nothing here sorts them or checks that x
		/// values rise.
		/// </summary>
		public IList<Velroren.Production.EngineService.Simulation.Vertex> production_profile
		{
			get
			{
				return this._production_profile;
			}
			set
			{
				this._production_profile = value;
			}
		}
		public IList<Velroren.Production.EngineService.Simulation.Vertex> production_temperature_profile
		{
			get
			{
				return this._production_temperature_profile;
			}
			set
			{
				this._production_temperature_profile = value;
			}
		}
		public IList<Velroren.Production.EngineService.Simulation.Vertex> ambient_temperature_profile
		{
			get
			{
				return this._ambient_temperature_profile;
			}
			set
			{
				this._ambient_temperature_profile = value;
			}
		}
		public IList<Velroren.Production.EngineService.Simulation.Vertex> gas_injection_profile
		{
			get
			{
				return this._gas_injection_profile;
			}
			set
			{
				this._gas_injection_profile = value;
			}
		}
		public IList<Velroren.Production.EngineService.Simulation.Vertex> gas_injection_kickoff_profile
		{
			get
			{
				return this._gas_injection_kickoff_profile;
			}
			set
			{
				this._gas_injection_kickoff_profile = value;
			}
		}
		public IList<Velroren.Production.EngineService.Simulation.Vertex> gas_injection_temperature_profile
		{
			get
			{
				return this._gas_injection_temperature_profile;
			}
			set
			{
				this._gas_injection_temperature_profile = value;
			}
		}
		public IList<Velroren.Production.EngineService.Simulation.Vertex> equilibrium_profile
		{
			get
			{
				return this._equilibrium_profile;
			}
			set
			{
				this._equilibrium_profile = value;
			}
		}
		public double calculationModeResult
		{
			get
			{
				return this._calculationModeResult;
			}
			set
			{
				this._calculationModeResult = value;
			}
		}
		/// <summary>
		/// Positions 1 to 7 return the stored list itself rather than a copy, while positions 0 and
		/// 8 return a boxed double.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.dip;
			case 1: return this.production_profile;
			case 2: return this.production_temperature_profile;
			case 3: return this.ambient_temperature_profile;
			case 4: return this.gas_injection_profile;
			case 5: return this.gas_injection_kickoff_profile;
			case 6: return this.gas_injection_temperature_profile;
			case 7: return this.equilibrium_profile;
			case 8: return this.calculationModeResult;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// The casts to IList&lt;Vertex&gt; accept null or any object that implements that
		/// interface, and a list of another element type throws InvalidCastException. The double
		/// positions need a boxed double, and indexes outside 0 to 8 throw AvroRuntimeException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.dip = (System.Double)fieldValue; break;
			case 1: this.production_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 2: this.production_temperature_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 3: this.ambient_temperature_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 4: this.gas_injection_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 5: this.gas_injection_kickoff_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 6: this.gas_injection_temperature_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 7: this.equilibrium_profile = (IList<Velroren.Production.EngineService.Simulation.Vertex>)fieldValue; break;
			case 8: this.calculationModeResult = (System.Double)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
