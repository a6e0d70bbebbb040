/*
 * One point of a gas-lift response, holding five doubles at positions 0 to 4: alpha, Qinj,
 * casingHeadPressure, Qliq and deepestInjectionPoint. Avro reads and writes it both on its own and
 * as the item type of GLRResponseMessage.results, whose schema repeats this record definition.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class GLResponseResult : ISpecificRecord
	{
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GLResponseResult"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""alpha"",""type"":""double""},{""name"":""Qinj"",""type"":""double""},{""name"":""casingHeadPressure"",""type"":""double""},{""name"":""Qliq"",""type"":""double""},{""name"":""deepestInjectionPoint"",""type"":""double""}]}");
		private double _alpha;
		private double _Qinj;
		private double _casingHeadPressure;
		private double _Qliq;
		private double _deepestInjectionPoint;
		public virtual Schema Schema
		{
			get
			{
				return GLResponseResult._SCHEMA;
			}
		}
		/// <summary>
		/// A single double per result, unlike the alpha list carried in GLRRequestMessage.
		/// </summary>
		public double alpha
		{
			get
			{
				return this._alpha;
			}
			set
			{
				this._alpha = value;
			}
		}
		public double Qinj
		{
			get
			{
				return this._Qinj;
			}
			set
			{
				this._Qinj = value;
			}
		}
		public double casingHeadPressure
		{
			get
			{
				return this._casingHeadPressure;
			}
			set
			{
				this._casingHeadPressure = value;
			}
		}
		public double Qliq
		{
			get
			{
				return this._Qliq;
			}
			set
			{
				this._Qliq = value;
			}
		}
		public double deepestInjectionPoint
		{
			get
			{
				return this._deepestInjectionPoint;
			}
			set
			{
				this._deepestInjectionPoint = value;
			}
		}
		/// <summary>
		/// Position 2 returns casingHeadPressure boxed; any position outside 0 to 4 throws
		/// AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.alpha;
				case 1: return this.Qinj;
				case 2: return this.casingHeadPressure;
				case 3: return this.Qliq;
				case 4: return this.deepestInjectionPoint;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each case unboxes with a cast to double, so a boxed float or int, or null, throws
		/// instead of converting.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.alpha = (System.Double)fieldValue; break;
				case 1: this.Qinj = (System.Double)fieldValue; break;
				case 2: this.casingHeadPressure = (System.Double)fieldValue; break;
				case 3: this.Qliq = (System.Double)fieldValue; break;
				case 4: this.deepestInjectionPoint = (System.Double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
