namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record UnloadingValve, with the schema its parent messages embed for it.
	/// </summary>
	public class UnloadingValve : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""UnloadingValve"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""uniqueValveId"",""type"":""int""},{""name"":""depth"",""type"":""double""},{""name"":""Ptro"",""type"":""double""},{""name"":""Ptrd"",""type"":""double""},{""name"":""Pd"",""type"":""double""},{""name"":""tpe"",""type"":""double""},{""name"":""teff"",""type"":""double""},{""name"":""Pvo"",""type"":""double""},{""name"":""Pso"",""type"":""double""},{""name"":""Pvc"",""type"":""double""},{""name"":""Psc"",""type"":""double""},{""name"":""Pi"",""type"":""double""},{""name"":""Pp"",""type"":""double""},{""name"":""Pop"",""type"":""double""},{""name"":""Tptro"",""type"":""double""},{""name"":""Ta"",""type"":""double""},{""name"":""Ti"",""type"":""double""},{""name"":""Tp"",""type"":""double""},{""name"":""Psp"",""type"":""double""},{""name"":""design_unloading_gas_injection_rate"",""type"":""double""},{""name"":""actual_unloading_gas_injection_rate"",""type"":""double""},{""name"":""actual_unloading_liquid_rate"",""type"":""double""},{""name"":""pp_max"",""type"":{""type"":""record"",""name"":""Vertex"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""x"",""type"":""double""},{""name"":""y"",""type"":""double""}]}},{""name"":""pp_min"",""type"":""Velroren.Production.EngineService.Simulation.Vertex""},{""name"":""status"",""type"":{""type"":""enum"",""name"":""UnloadingValveStatus"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Open"",""Closed"",""Submerged"",""Transition""]}}]}");
		private int _uniqueValveId;
		private double _depth;
		private double _Ptro;
		private double _Ptrd;
		private double _Pd;
		private double _tpe;
		private double _teff;
		private double _Pvo;
		private double _Pso;
		private double _Pvc;
		private double _Psc;
		private double _Pi;
		private double _Pp;
		private double _Pop;
		private double _Tptro;
		private double _Ta;
		private double _Ti;
		private double _Tp;
		private double _Psp;
		private double _design_unloading_gas_injection_rate;
		private double _actual_unloading_gas_injection_rate;
		private double _actual_unloading_liquid_rate;
		private Vertex _pp_max;
		private Vertex _pp_min;
		private UnloadingValveStatus _status;
		public virtual Schema Schema
		{
			get
			{
				return UnloadingValve._SCHEMA;
			}
		}
		public int uniqueValveId
		{
			get
			{
				return this._uniqueValveId;
			}
			set
			{
				this._uniqueValveId = value;
			}
		}
		public double depth
		{
			get
			{
				return this._depth;
			}
			set
			{
				this._depth = value;
			}
		}
		public double Ptro
		{
			get
			{
				return this._Ptro;
			}
			set
			{
				this._Ptro = value;
			}
		}
		public double Ptrd
		{
			get
			{
				return this._Ptrd;
			}
			set
			{
				this._Ptrd = value;
			}
		}
		public double Pd
		{
			get
			{
				return this._Pd;
			}
			set
			{
				this._Pd = value;
			}
		}
		public double tpe
		{
			get
			{
				return this._tpe;
			}
			set
			{
				this._tpe = value;
			}
		}
		public double teff
		{
			get
			{
				return this._teff;
			}
			set
			{
				this._teff = value;
			}
		}
		public double Pvo
		{
			get
			{
				return this._Pvo;
			}
			set
			{
				this._Pvo = value;
			}
		}
		public double Pso
		{
			get
			{
				return this._Pso;
			}
			set
			{
				this._Pso = value;
			}
		}
		public double Pvc
		{
			get
			{
				return this._Pvc;
			}
			set
			{
				this._Pvc = value;
			}
		}
		public double Psc
		{
			get
			{
				return this._Psc;
			}
			set
			{
				this._Psc = value;
			}
		}
		public double Pi
		{
			get
			{
				return this._Pi;
			}
			set
			{
				this._Pi = value;
			}
		}
		public double Pp
		{
			get
			{
				return this._Pp;
			}
			set
			{
				this._Pp = value;
			}
		}
		public double Pop
		{
			get
			{
				return this._Pop;
			}
			set
			{
				this._Pop = value;
			}
		}
		public double Tptro
		{
			get
			{
				return this._Tptro;
			}
			set
			{
				this._Tptro = value;
			}
		}
		public double Ta
		{
			get
			{
				return this._Ta;
			}
			set
			{
				this._Ta = value;
			}
		}
		public double Ti
		{
			get
			{
				return this._Ti;
			}
			set
			{
				this._Ti = value;
			}
		}
		public double Tp
		{
			get
			{
				return this._Tp;
			}
			set
			{
				this._Tp = value;
			}
		}
		public double Psp
		{
			get
			{
				return this._Psp;
			}
			set
			{
				this._Psp = value;
			}
		}
		public double design_unloading_gas_injection_rate
		{
			get
			{
				return this._design_unloading_gas_injection_rate;
			}
			set
			{
				this._design_unloading_gas_injection_rate = value;
			}
		}
		public double actual_unloading_gas_injection_rate
		{
			get
			{
				return this._actual_unloading_gas_injection_rate;
			}
			set
			{
				this._actual_unloading_gas_injection_rate = value;
			}
		}
		public double actual_unloading_liquid_rate
		{
			get
			{
				return this._actual_unloading_liquid_rate;
			}
			set
			{
				this._actual_unloading_liquid_rate = value;
			}
		}
		public Vertex pp_max
		{
			get
			{
				return this._pp_max;
			}
			set
			{
				this._pp_max = value;
			}
		}
		public Vertex pp_min
		{
			get
			{
				return this._pp_min;
			}
			set
			{
				this._pp_min = value;
			}
		}
		public UnloadingValveStatus status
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
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.uniqueValveId;
				case 1: return this.depth;
				case 2: return this.Ptro;
				case 3: return this.Ptrd;
				case 4: return this.Pd;
				case 5: return this.tpe;
				case 6: return this.teff;
				case 7: return this.Pvo;
				case 8: return this.Pso;
				case 9: return this.Pvc;
				case 10: return this.Psc;
				case 11: return this.Pi;
				case 12: return this.Pp;
				case 13: return this.Pop;
				case 14: return this.Tptro;
				case 15: return this.Ta;
				case 16: return this.Ti;
				case 17: return this.Tp;
				case 18: return this.Psp;
				case 19: return this.design_unloading_gas_injection_rate;
				case 20: return this.actual_unloading_gas_injection_rate;
				case 21: return this.actual_unloading_liquid_rate;
				case 22: return this.pp_max;
				case 23: return this.pp_min;
				case 24: return this.status;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.uniqueValveId = (int)fieldValue; break;
				case 1: this.depth = (double)fieldValue; break;
				case 2: this.Ptro = (double)fieldValue; break;
				case 3: this.Ptrd = (double)fieldValue; break;
				case 4: this.Pd = (double)fieldValue; break;
				case 5: this.tpe = (double)fieldValue; break;
				case 6: this.teff = (double)fieldValue; break;
				case 7: this.Pvo = (double)fieldValue; break;
				case 8: this.Pso = (double)fieldValue; break;
				case 9: this.Pvc = (double)fieldValue; break;
				case 10: this.Psc = (double)fieldValue; break;
				case 11: this.Pi = (double)fieldValue; break;
				case 12: this.Pp = (double)fieldValue; break;
				case 13: this.Pop = (double)fieldValue; break;
				case 14: this.Tptro = (double)fieldValue; break;
				case 15: this.Ta = (double)fieldValue; break;
				case 16: this.Ti = (double)fieldValue; break;
				case 17: this.Tp = (double)fieldValue; break;
				case 18: this.Psp = (double)fieldValue; break;
				case 19: this.design_unloading_gas_injection_rate = (double)fieldValue; break;
				case 20: this.actual_unloading_gas_injection_rate = (double)fieldValue; break;
				case 21: this.actual_unloading_liquid_rate = (double)fieldValue; break;
				case 22: this.pp_max = (Vertex)fieldValue; break;
				case 23: this.pp_min = (Vertex)fieldValue; break;
				case 24: this.status = (UnloadingValveStatus)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
