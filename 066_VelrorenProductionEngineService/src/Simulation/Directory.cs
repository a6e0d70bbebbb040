namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record Directory, with the schema its parent messages embed for it.
	/// </summary>
	public class Directory : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""Directory"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""variable_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""VariableType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""measurement"",""type"":""string""},{""name"":""unit"",""type"":""string""},{""name"":""value_type"",""type"":{""type"":""enum"",""name"":""ValueType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Integer"",""Real"",""String"",""RealVector""]}}]}}},{""name"":""equipment_types"",""type"":{""type"":""array"",""items"":{""type"":""record"",""name"":""EquipmentType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""id"",""type"":""int""},{""name"":""name"",""type"":""string""},{""name"":""category"",""type"":""string""}]}}}]}");
		private IList<VariableType> _variable_types;
		private IList<EquipmentType> _equipment_types;
		public virtual Schema Schema
		{
			get
			{
				return Directory._SCHEMA;
			}
		}
		public IList<VariableType> variable_types
		{
			get
			{
				return this._variable_types;
			}
			set
			{
				this._variable_types = value;
			}
		}
		public IList<EquipmentType> equipment_types
		{
			get
			{
				return this._equipment_types;
			}
			set
			{
				this._equipment_types = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.variable_types;
				case 1: return this.equipment_types;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.variable_types = (IList<VariableType>)fieldValue; break;
				case 1: this.equipment_types = (IList<EquipmentType>)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
