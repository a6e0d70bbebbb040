/*
 * Pairs a label with two int uids as an Avro record; Get and Put map positions 0, 1 and 2 to
 * label, uid_1 and uid_2 in schema order.
 */
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class WellCoupling : ISpecificRecord
	{
		private string _label;
		private int _uid_1;
		private int _uid_2;
		public virtual Schema Schema
		{
			get
			{
				return WellCoupling._SCHEMA;
			}
		}
		public string label
		{
			get
			{
				return this._label;
			}
			set
			{
				this._label = value;
			}
		}
		public int uid_1
		{
			get
			{
				return this._uid_1;
			}
			set
			{
				this._uid_1 = value;
			}
		}
		public int uid_2
		{
			get
			{
				return this._uid_2;
			}
			set
			{
				this._uid_2 = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.label;
			case 1: return this.uid_1;
			case 2: return this.uid_2;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Positions 1 and 2 unbox to int, so null there throws NullReferenceException and a boxed
		/// long throws InvalidCastException; position 0 takes any string, or null. Nothing checks
		/// that uid_1 and uid_2 differ or come in any particular order.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.label = (string)fieldValue; break;
			case 1: this.uid_1 = (int)fieldValue; break;
			case 2: this.uid_2 = (int)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"WellCoupling\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"label\",\"type\":\"string\"},{\"name\":\"uid_1\",\"type\":\"int\"},{\"name\":\"uid_2\",\"type\":\"int\"}]}");
	}
}
