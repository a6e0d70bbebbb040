/*
 * Holds iteration control values as an Avro record: a double tolerance and int limit and count,
 * read and written through Get and Put at positions 0 to 2.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class Iteration : ISpecificRecord
	{
		/// <summary>
		/// All three fields have a schema default of zero, so Avro fills in 0 when resolving data
		/// that lacks them; a new instance also starts at zero.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""Iteration"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""tolerance"",""default"":0.0,""type"":""double""},{""name"":""limit"",""default"":0,""type"":""int""},{""name"":""count"",""default"":0,""type"":""int""}]}");
		private double _tolerance;
		private int _limit;
		private int _count;
		public virtual Schema Schema
		{
			get
			{
				return Iteration._SCHEMA;
			}
		}
		public double tolerance
		{
			get
			{
				return this._tolerance;
			}
			set
			{
				this._tolerance = value;
			}
		}
		public int limit
		{
			get
			{
				return this._limit;
			}
			set
			{
				this._limit = value;
			}
		}
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.tolerance;
				case 1: return this.limit;
				case 2: return this.count;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// limit and count need boxed ints, so a boxed long or double throws InvalidCastException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.tolerance = (System.Double)fieldValue; break;
				case 1: this.limit = (System.Int32)fieldValue; break;
				case 2: this.count = (System.Int32)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
