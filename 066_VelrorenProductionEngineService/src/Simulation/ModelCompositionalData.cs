namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record ModelCompositionalData, with the schema its parent messages embed for it.
	/// </summary>
	public class ModelCompositionalData : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""ModelCompositionalData"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""package_id"",""type"":""int""},{""name"":""components"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""ModelFluidComponent"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""name"",""type"":""string""},{""name"":""mole_fraction"",""type"":""double""},{""name"":""molecular_weight"",""type"":""double""},{""name"":""type"",""type"":{""type"":""enum"",""name"":""FluidComponentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""LibraryAqueous"",""LibraryHydroCarbon"",""PetroleumFraction""]}}]}}}]}");
		private int _package_id;
		private IList<ModelFluidComponent> _components;
		public virtual Schema Schema
		{
			get
			{
				return ModelCompositionalData._SCHEMA;
			}
		}
		public int package_id
		{
			get
			{
				return this._package_id;
			}
			set
			{
				this._package_id = value;
			}
		}
		public IList<ModelFluidComponent> components
		{
			get
			{
				return this._components;
			}
			set
			{
				this._components = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.package_id;
				case 1: return this.components;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.package_id = (int)fieldValue; break;
				case 1: this.components = (IList<ModelFluidComponent>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
