/*
 * Bundles the injection gas settings for a gas-lift calculation as an Avro record of six fields:
 * injection rate, surface temperature, specific gravity, casing head pressure, kickoff pressure
 * and a friction flag. Get and Put expose them at positions 0 to 5 in the order of _SCHEMA, which
 * Avro's specific reader and writer depend on.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class InjectionGas : ISpecificRecord
	{
		/// <summary>
		/// None of the six fields has a schema default, so Avro cannot resolve data written without
		/// one of them against this schema.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""InjectionGas"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gasInjectionRate"",""type"":""double""},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""casingHeadPressure"",""type"":""double""},{""name"":""kickoffPressure"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""}]}");
		private double _gasInjectionRate;
		private double _injectionGasTemperatureAtSurface;
		private double _injectionGasSpecificGravity;
		private double _casingHeadPressure;
		private double _kickoffPressure;
		private bool _withFriction;
		public virtual Schema Schema
		{
			get
			{
				return InjectionGas._SCHEMA;
			}
		}
		public double gasInjectionRate
		{
			get
			{
				return this._gasInjectionRate;
			}
			set
			{
				this._gasInjectionRate = value;
			}
		}
		public double injectionGasTemperatureAtSurface
		{
			get
			{
				return this._injectionGasTemperatureAtSurface;
			}
			set
			{
				this._injectionGasTemperatureAtSurface = value;
			}
		}
		public double injectionGasSpecificGravity
		{
			get
			{
				return this._injectionGasSpecificGravity;
			}
			set
			{
				this._injectionGasSpecificGravity = value;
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
		/// <summary>
		/// A value separate from casingHeadPressure; nothing here relates the two or checks one
		/// against the other.
		/// </summary>
		public double kickoffPressure
		{
			get
			{
				return this._kickoffPressure;
			}
			set
			{
				this._kickoffPressure = value;
			}
		}
		public bool withFriction
		{
			get
			{
				return this._withFriction;
			}
			set
			{
				this._withFriction = value;
			}
		}
		/// <summary>
		/// Get(5) returns withFriction as a boxed bool; Get(6) throws AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.gasInjectionRate;
				case 1: return this.injectionGasTemperatureAtSurface;
				case 2: return this.injectionGasSpecificGravity;
				case 3: return this.casingHeadPressure;
				case 4: return this.kickoffPressure;
				case 5: return this.withFriction;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Positions 0 to 4 need boxed doubles and position 5 a boxed bool; any other type, or
		/// null, throws at the cast.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.gasInjectionRate = (System.Double)fieldValue; break;
				case 1: this.injectionGasTemperatureAtSurface = (System.Double)fieldValue; break;
				case 2: this.injectionGasSpecificGravity = (System.Double)fieldValue; break;
				case 3: this.casingHeadPressure = (System.Double)fieldValue; break;
				case 4: this.kickoffPressure = (System.Double)fieldValue; break;
				case 5: this.withFriction = (System.Boolean)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
