/*
 * Describes a gas-lift diagnostics request as an Avro specific record. Two enums choose what is
 * held fixed and how throttling is treated. They are followed by the surface injection gas
 * temperature, pressure, target rate and specific gravity, a friction flag and the tubing head
 * pressure. Avro's specific reader and writer move the eight fields through Put and Get at
 * positions 0 to 7, matching the field order in _SCHEMA.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;

	public class GasLiftDiagnosticsRequestMessage : ISpecificRecord
	{
		/// <summary>
		/// DiagnosticsType has three symbols: FixedInjectionPressure, FixedInjectionRate and
		/// FixedInjectionPressureAndRate. ThrottlingType has Auto, On and Of. Avro encodes an enum
		/// as the index of its symbol, so reordering the symbols changes what existing encoded data
		/// decodes to.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GasLiftDiagnosticsRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""diagnosticsType"",""type"":{""type"":""enum"",""name"":""DiagnosticsType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""FixedInjectionPressure"",""FixedInjectionRate"",""FixedInjectionPressureAndRate""]}},{""name"":""throttlingType"",""type"":{""type"":""enum"",""name"":""ThrottlingType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""Auto"",""On"",""Of""]}},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasPressureAtSurface"",""type"":""double""},{""name"":""targetInjectionRate"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""},{""name"":""tubingHeadPressure"",""type"":""double""}]}");
		private DiagnosticsType _diagnosticsType;
		private ThrottlingType _throttlingType;
		private double _injectionGasTemperatureAtSurface;
		/// <summary>
		/// Both injectionGasPressureAtSurface and targetInjectionRate are present in every record
		/// whatever diagnosticsType holds; nothing in this class reads the enum to decide which one
		/// applies.
		/// </summary>
		private double _injectionGasPressureAtSurface;
		private double _targetInjectionRate;
		private double _injectionGasSpecificGravity;
		private bool _withFriction;
		private double _tubingHeadPressure;
		public virtual Schema Schema
		{
			get
			{
				return GasLiftDiagnosticsRequestMessage._SCHEMA;
			}
		}
		public DiagnosticsType diagnosticsType
		{
			get
			{
				return this._diagnosticsType;
			}
			set
			{
				this._diagnosticsType = value;
			}
		}
		public ThrottlingType throttlingType
		{
			get
			{
				return this._throttlingType;
			}
			set
			{
				this._throttlingType = value;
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
		public double injectionGasPressureAtSurface
		{
			get
			{
				return this._injectionGasPressureAtSurface;
			}
			set
			{
				this._injectionGasPressureAtSurface = value;
			}
		}
		public double targetInjectionRate
		{
			get
			{
				return this._targetInjectionRate;
			}
			set
			{
				this._targetInjectionRate = value;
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
		public double tubingHeadPressure
		{
			get
			{
				return this._tubingHeadPressure;
			}
			set
			{
				this._tubingHeadPressure = value;
			}
		}
		/// <summary>
		/// Get(0) and Get(1) return the enum values boxed as their enum types; Get(8) throws
		/// AvroRuntimeException.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.diagnosticsType;
				case 1: return this.throttlingType;
				case 2: return this.injectionGasTemperatureAtSurface;
				case 3: return this.injectionGasPressureAtSurface;
				case 4: return this.targetInjectionRate;
				case 5: return this.injectionGasSpecificGravity;
				case 6: return this.withFriction;
				case 7: return this.tubingHeadPressure;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Doubles and the bool are unboxed by exact type, so a boxed int at position 4 throws
		/// InvalidCastException instead of becoming a rate, and null at positions 2 to 7 throws
		/// NullReferenceException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.diagnosticsType = (DiagnosticsType)fieldValue; break;
				case 1: this.throttlingType = (ThrottlingType)fieldValue; break;
				case 2: this.injectionGasTemperatureAtSurface = (System.Double)fieldValue; break;
				case 3: this.injectionGasPressureAtSurface = (System.Double)fieldValue; break;
				case 4: this.targetInjectionRate = (System.Double)fieldValue; break;
				case 5: this.injectionGasSpecificGravity = (System.Double)fieldValue; break;
				case 6: this.withFriction = (System.Boolean)fieldValue; break;
				case 7: this.tubingHeadPressure = (System.Double)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
