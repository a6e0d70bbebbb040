namespace Velroren.Production.EngineService
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	/// <summary>
	/// Avro record of the optimal value the optimizer found for one control of one well (uid).
	/// Exists nowhere; written in the plainest form from its callers in 076.
	/// </summary>
	public class ControlVariable : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""ControlVariable"",""namespace"":""Velroren.Production.EngineService"",""fields"":[{""name"":""uid"",""type"":""int""},{""name"":""control_type"",""type"":{""type"":""enum"",""name"":""ControlType"",""namespace"":""Velroren.Production.EngineService"",""symbols"":[""Control"",""Status""]}},{""name"":""value"",""type"":""double""}]}");
		private int _uid;
		private ControlType _control_type;
		private double _value;
		public virtual Schema Schema
		{
			get
			{
				return ControlVariable._SCHEMA;
			}
		}
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}
		public ControlType control_type
		{
			get
			{
				return this._control_type;
			}
			set
			{
				this._control_type = value;
			}
		}
		public double value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.uid;
				case 1: return this.control_type;
				case 2: return this.value;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.uid = (int)fieldValue; break;
				case 1: this.control_type = (ControlType)fieldValue; break;
				case 2: this.value = (double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
