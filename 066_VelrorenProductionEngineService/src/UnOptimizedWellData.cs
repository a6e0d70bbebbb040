/*
 * Carries a well uid, two flags and an optional block of equipment-specific data as an Avro
 * record; positions 0 to 3 map to well_uid, active_guess, status_control and additional_well_data.
 */
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class UnOptimizedWellData : ISpecificRecord
	{
		private int _well_uid;
		/// <summary>
		/// The schema default for active_guess is true, but a new instance starts with false
		/// because that is the C# default for bool. The schema default only fills the field when
		/// reading data that lacks it.
		/// </summary>
		private bool _active_guess;
		private bool _status_control;
		/// <summary>
		/// May be null, because the schema types this field as a union of null and
		/// EquipmentSpecificWellData with a default of null.
		/// </summary>
		private EquipmentSpecificWellData _additional_well_data;
		public virtual Schema Schema
		{
			get
			{
				return UnOptimizedWellData._SCHEMA;
			}
		}
		public int well_uid
		{
			get
			{
				return this._well_uid;
			}
			set
			{
				this._well_uid = value;
			}
		}
		public bool active_guess
		{
			get
			{
				return this._active_guess;
			}
			set
			{
				this._active_guess = value;
			}
		}
		public bool status_control
		{
			get
			{
				return this._status_control;
			}
			set
			{
				this._status_control = value;
			}
		}
		public EquipmentSpecificWellData additional_well_data
		{
			get
			{
				return this._additional_well_data;
			}
			set
			{
				this._additional_well_data = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.well_uid;
			case 1: return this.active_guess;
			case 2: return this.status_control;
			case 3: return this.additional_well_data;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.well_uid = (int)fieldValue; break;
			case 1: this.active_guess = (bool)fieldValue; break;
			case 2: this.status_control = (bool)fieldValue; break;
			// This is a reference cast, so a null value passes and is stored, matching the null
			// branch of the union; an object of any other type throws InvalidCastException.
			case 3: this.additional_well_data = (EquipmentSpecificWellData)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"UnOptimizedWellData\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"well_uid\",\"type\":\"int\"},{\"name\":\"active_guess\",\"default\":true,\"type\":\"boolean\"},{\"name\":\"status_control\",\"default\":false,\"type\":\"boolean\"},{\"name\":\"additional_well_data\",\"default\":null,\"type\":[\"null\",{\"type\":\"record\",\"name\":\"EquipmentSpecificWellData\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"is_gas_lift_valve_system\",\"default\":false,\"type\":\"boolean\"}]}]}]}");
	}
}
