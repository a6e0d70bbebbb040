/*
 * Groups four int expiry settings into one Avro record. Get and Put reach them by positions 0 to
 * 3, in the order search optimizer point, network simulation, network query and curve generation.
 * Each schema field declares a default of 0, which Avro applies when it reads data written with a
 * schema that lacks the field. A newly constructed instance also starts with 0 in every field,
 * because 0 is the C# default for int.
 */
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	public class Timeout : ISpecificRecord
	{
		private int _search_optimizer_point_expiry_time_s;
		private int _network_simulation_expiry_time_s;
		private int _network_query_expiry_time_s;
		private int _curve_generation_expiry_time_s;
		public virtual Schema Schema
		{
			get
			{
				return Timeout._SCHEMA;
			}
		}
		public int search_optimizer_point_expiry_time_s
		{
			get
			{
				return this._search_optimizer_point_expiry_time_s;
			}
			set
			{
				this._search_optimizer_point_expiry_time_s = value;
			}
		}
		public int network_simulation_expiry_time_s
		{
			get
			{
				return this._network_simulation_expiry_time_s;
			}
			set
			{
				this._network_simulation_expiry_time_s = value;
			}
		}
		public int network_query_expiry_time_s
		{
			get
			{
				return this._network_query_expiry_time_s;
			}
			set
			{
				this._network_query_expiry_time_s = value;
			}
		}
		public int curve_generation_expiry_time_s
		{
			get
			{
				return this._curve_generation_expiry_time_s;
			}
			set
			{
				this._curve_generation_expiry_time_s = value;
			}
		}
		/// <summary>
		/// Returns each setting boxed as an int; any position outside 0 to 3 throws
		/// AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.search_optimizer_point_expiry_time_s;
			case 1: return this.network_simulation_expiry_time_s;
			case 2: return this.network_query_expiry_time_s;
			case 3: return this.curve_generation_expiry_time_s;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Each case unboxes to int, so a boxed long or short throws InvalidCastException and a
			// null throws NullReferenceException.
			case 0: this.search_optimizer_point_expiry_time_s = (int)fieldValue; break;
			case 1: this.network_simulation_expiry_time_s = (int)fieldValue; break;
			case 2: this.network_query_expiry_time_s = (int)fieldValue; break;
			case 3: this.curve_generation_expiry_time_s = (int)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		/// <summary>
		/// The defaults of 0 apply only during schema resolution; they do not change what Put or
		/// the setters accept.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"Timeout\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"search_optimizer_point_expiry_time_s\",\"default\":0,\"type\":\"int\"},{\"name\":\"network_simulation_expiry_time_s\",\"default\":0,\"type\":\"int\"},{\"name\":\"network_query_expiry_time_s\",\"default\":0,\"type\":\"int\"},{\"name\":\"curve_generation_expiry_time_s\",\"default\":0,\"type\":\"int\"}]}");
	}
}
