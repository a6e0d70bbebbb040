namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record ModelFluid, with the schema its parent messages embed for it.
	/// </summary>
	public class ModelFluid : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""ModelFluid"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""name"",""type"":""string""},{""name"":""handle"",""type"":""int""},{""name"":""black_oil"",""type"":[""null"",{""type"":""record"",""name"":""ModelBlackOilData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gas_liquid_ratio_method"",""type"":{""type"":""enum"",""name"":""GasLiquidRatioMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GLR"",""GOR"",""LGR"",""OGR""]}},{""name"":""water_ratio_method"",""type"":{""type"":""enum"",""name"":""WaterRatioMethod"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""GWR"",""WGR"",""WCUT""]}},{""name"":""props"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelProperty"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""subcode"",""type"":""string""},{""name"":""value"",""type"":[""double"",""int"",""string""]}]}}}]}]},{""name"":""compositional"",""type"":[""null"",{""type"":""record"",""name"":""ModelCompositionalData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""package_id"",""type"":""int""},{""name"":""components"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelFluidComponent"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""name"",""type"":""string""},{""name"":""mole_fraction"",""type"":""double""},{""name"":""molecular_weight"",""type"":""double""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""FluidComponentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""LibraryAqueous"",""LibraryHydroCarbon"",""PetroleumFraction""]}}]}}}]}]}]}");
		private string _name;
		private int _handle;
		private ModelBlackOilData _black_oil;
		private ModelCompositionalData _compositional;
		public virtual Schema Schema
		{
			get
			{
				return ModelFluid._SCHEMA;
			}
		}
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		public int handle
		{
			get
			{
				return this._handle;
			}
			set
			{
				this._handle = value;
			}
		}
		public ModelBlackOilData black_oil
		{
			get
			{
				return this._black_oil;
			}
			set
			{
				this._black_oil = value;
			}
		}
		public ModelCompositionalData compositional
		{
			get
			{
				return this._compositional;
			}
			set
			{
				this._compositional = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.name;
				case 1: return this.handle;
				case 2: return this.black_oil;
				case 3: return this.compositional;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.name = (string)fieldValue; break;
				case 1: this.handle = (int)fieldValue; break;
				case 2: this.black_oil = (ModelBlackOilData)fieldValue; break;
				case 3: this.compositional = (ModelCompositionalData)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
