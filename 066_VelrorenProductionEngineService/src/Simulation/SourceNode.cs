namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record SourceNode, with the schema its parent messages embed for it.
	/// </summary>
	public class SourceNode : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""SourceNode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""connected_branch_id"",""type"":""int""},{""name"":""pressure"",""type"":""double""},{""name"":""temperature"",""type"":""double""},{""name"":""fluid_handle"",""type"":""int""},{""name"":""contaminants"",""type"":{""type"":""record"",""name"":""Contaminants"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""co2_mole_fraction"",""default"":0.0,""type"":""double""},{""name"":""h2s_mole_fraction"",""default"":0.0,""type"":""double""}]}}]}");
		private int _connected_branch_id;
		private double _pressure;
		private double _temperature;
		private int _fluid_handle;
		private Contaminants _contaminants;
		public virtual Schema Schema
		{
			get
			{
				return SourceNode._SCHEMA;
			}
		}
		public int connected_branch_id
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
		public double pressure
		{
			get
			{
				return this._pressure;
			}
			set
			{
				this._pressure = value;
			}
		}
		public double temperature
		{
			get
			{
				return this._temperature;
			}
			set
			{
				this._temperature = value;
			}
		}
		public int fluid_handle
		{
			get
			{
				return this._fluid_handle;
			}
			set
			{
				this._fluid_handle = value;
			}
		}
		public Contaminants contaminants
		{
			get
			{
				return this._contaminants;
			}
			set
			{
				this._contaminants = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.connected_branch_id;
				case 1: return this.pressure;
				case 2: return this.temperature;
				case 3: return this.fluid_handle;
				case 4: return this.contaminants;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.connected_branch_id = (int)fieldValue; break;
				case 1: this.pressure = (double)fieldValue; break;
				case 2: this.temperature = (double)fieldValue; break;
				case 3: this.fluid_handle = (int)fieldValue; break;
				case 4: this.contaminants = (Contaminants)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
