/*
 * Describes one request as an Avro record of nine fields: a ProductionProfileType choice, a
 * CalculationMode choice, a nested InjectionGas record, reservoirPressure, tubingHeadPressure,
 * liquidFlowrate, maxTVD, minValveInjectionDP and the useExistingSpacing flag. Get and Put expose
 * these fields by positions 0 to 8 in schema order, which is how Avro's specific reader fills an
 * instance and how the writer reads it back. The InjectionGas object is held by reference, so any
 * other holder of it sees the same changes.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService.Simulation
{
	public class DIPRequestMessage : ISpecificRecord
	{
		/// <summary>
		/// The two enums and InjectionGas are declared inline here. Avro encodes an enum as its
		/// symbol's index, so ProductionProfile is 0 and EquilibriumCurve is 1, while
		/// CalculateReservoirPressure through CalculateInjectionGasRate run from 0 to 3. Reordering
		/// the symbols would change what already-encoded requests decode to.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""DIPRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""productionProfileType"",""type"":{""type"":""enum"",""name"":""ProductionProfileType"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""ProductionProfile"",""EquilibriumCurve""]}},{""name"":""calculationMode"",""type"":{""type"":""enum"",""name"":""CalculationMode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""CalculateReservoirPressure"",""CalculateLiquidProductionRate"",""CalculateInjectionGasPressure"",""CalculateInjectionGasRate""]}},{""name"":""injectionGas"",""type"":{""type"":""record"",""name"":""InjectionGas"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""gasInjectionRate"",""type"":""double""},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""casingHeadPressure"",""type"":""double""},{""name"":""kickoffPressure"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""}]}},{""name"":""reservoirPressure"",""type"":""double""},{""name"":""tubingHeadPressure"",""type"":""double""},{""name"":""liquidFlowrate"",""type"":""double""},{""name"":""maxTVD"",""type"":""double""},{""name"":""minValveInjectionDP"",""type"":""double""},{""name"":""useExistingSpacing"",""type"":""boolean""}]}");
		private ProductionProfileType _productionProfileType;
		private CalculationMode _calculationMode;
		/// <summary>
		/// Starts null until it is set or Put fills position 2, and Get returns it as it stands.
		/// The schema gives this field no null option.
		/// </summary>
		private Velroren.Production.EngineService.Simulation.InjectionGas _injectionGas;
		private double _reservoirPressure;
		private double _tubingHeadPressure;
		private double _liquidFlowrate;
		private double _maxTVD;
		private double _minValveInjectionDP;
		private bool _useExistingSpacing;
		public virtual Schema Schema
		{
			get
			{
				return DIPRequestMessage._SCHEMA;
			}
		}
		public ProductionProfileType productionProfileType
		{
			get
			{
				return this._productionProfileType;
			}
			set
			{
				this._productionProfileType = value;
			}
		}
		public CalculationMode calculationMode
		{
			get
			{
				return this._calculationMode;
			}
			set
			{
				this._calculationMode = value;
			}
		}
		public Velroren.Production.EngineService.Simulation.InjectionGas injectionGas
		{
			get
			{
				return this._injectionGas;
			}
			set
			{
				this._injectionGas = value;
			}
		}
		public double reservoirPressure
		{
			get
			{
				return this._reservoirPressure;
			}
			set
			{
				this._reservoirPressure = value;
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
		public double liquidFlowrate
		{
			get
			{
				return this._liquidFlowrate;
			}
			set
			{
				this._liquidFlowrate = value;
			}
		}
		public double maxTVD
		{
			get
			{
				return this._maxTVD;
			}
			set
			{
				this._maxTVD = value;
			}
		}
		public double minValveInjectionDP
		{
			get
			{
				return this._minValveInjectionDP;
			}
			set
			{
				this._minValveInjectionDP = value;
			}
		}
		public bool useExistingSpacing
		{
			get
			{
				return this._useExistingSpacing;
			}
			set
			{
				this._useExistingSpacing = value;
			}
		}
		/// <summary>
		/// Value-type fields come back boxed, so every call for positions 0, 1 and 3 to 8 allocates
		/// a new object.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.productionProfileType;
			case 1: return this.calculationMode;
			case 2: return this.injectionGas;
			case 3: return this.reservoirPressure;
			case 4: return this.tubingHeadPressure;
			case 5: return this.liquidFlowrate;
			case 6: return this.maxTVD;
			case 7: return this.minValveInjectionDP;
			case 8: return this.useExistingSpacing;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Each case casts to the exact field type. Position 2 accepts null or an InjectionGas,
		/// positions 3 to 7 need a boxed double and position 8 needs a boxed bool. Any other index
		/// throws AvroRuntimeException.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.productionProfileType = (ProductionProfileType)fieldValue; break;
			case 1: this.calculationMode = (CalculationMode)fieldValue; break;
			case 2: this.injectionGas = (Velroren.Production.EngineService.Simulation.InjectionGas)fieldValue; break;
			case 3: this.reservoirPressure = (System.Double)fieldValue; break;
			case 4: this.tubingHeadPressure = (System.Double)fieldValue; break;
			case 5: this.liquidFlowrate = (System.Double)fieldValue; break;
			case 6: this.maxTVD = (System.Double)fieldValue; break;
			case 7: this.minValveInjectionDP = (System.Double)fieldValue; break;
			case 8: this.useExistingSpacing = (System.Boolean)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
