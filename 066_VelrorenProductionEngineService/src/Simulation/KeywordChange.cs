/*
 * Describes one change to a keyword model value as an Avro record: subcode_path names where the
 * change applies and value holds the new value.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class KeywordChange : ISpecificRecord
	{
		/// <summary>
		/// value is a union of null, double, array of double, int and string, so it is held as
		/// object.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""KeywordChange"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""subcode_path"",""type"":""string""},{""name"":""value"",""type"":[""null"",""double"",{""type"":""array"",""items"":""double""},""int"",""string""]}]}");
		private string _subcode_path;
		private object _value;
		public virtual Schema Schema
		{
			get
			{
				return KeywordChange._SCHEMA;
			}
		}
		public string subcode_path
		{
			get
			{
				return this._subcode_path;
			}
			set
			{
				this._subcode_path = value;
			}
		}
		/// <summary>
		/// Callers must test its runtime type to learn which union branch it holds.
		/// </summary>
		public object value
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
				case 0: return this.subcode_path;
				case 1: return this.value;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Position 1 stores the object without a cast, so any type is accepted; only position 0
		/// requires a string or null.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.subcode_path = (System.String)fieldValue; break;
				case 1: this.value = fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
