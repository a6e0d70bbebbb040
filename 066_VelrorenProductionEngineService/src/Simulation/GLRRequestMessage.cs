/*
 * Holds one request for a gas-lift response calculation as an Avro specific record, so Avro's
 * specific reader and writer can fill and read it through Put and Get by field position. The
 * parsed schema in _SCHEMA fixes that order: mode, value, alpha, beta, injection gas temperature
 * and gravity, withFriction, reservoir and tubing head pressures, maxTVD and useExistingSpacing.
 * The switch cases in Get and Put must follow the same positions. The properties are plain get and
 * set over private fields with no checks.
 */
namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using System.Collections.Generic;
	using Avro;
	using Avro.Specific;

	public class GLRRequestMessage : ISpecificRecord
	{
		/// <summary>
		/// Parsed once when the type is first used; if parsing fails, the type initializer throws
		/// and every later use of the class fails. The mode enum lists CHPvsQinj and DPvsQinj, and
		/// alpha and beta are both arrays of doubles.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse(@"{""type"":""record"",""name"":""GLRRequestMessage"",""namespace"":""Velroren.Production.EngineService.Simulation"",""fields"":[{""name"":""mode"",""type"":{""type"":""enum"",""name"":""GLResponseMode"",""namespace"":""Velroren.Production.EngineService.Simulation"",""symbols"":[""CHPvsQinj"",""DPvsQinj""]}},{""name"":""value"",""type"":""double""},{""name"":""alpha"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""beta"",""type"":{""type"":""array"",""items"":""double""}},{""name"":""injectionGasTemperatureAtSurface"",""type"":""double""},{""name"":""injectionGasSpecificGravity"",""type"":""double""},{""name"":""withFriction"",""type"":""boolean""},{""name"":""reservoirPressure"",""type"":""double""},{""name"":""tubingHeadPressure"",""type"":""double""},{""name"":""maxTVD"",""type"":""double""},{""name"":""useExistingSpacing"",""type"":""boolean""}]}");
		private GLResponseMode _mode;
		private double _value;
		/// <summary>
		/// Nothing checks alpha's length against beta, and nothing sets either list, so a new
		/// instance holds null for both until a caller or the reader assigns them.
		/// </summary>
		private IList<double> _alpha;
		private IList<double> _beta;
		private double _injectionGasTemperatureAtSurface;
		private double _injectionGasSpecificGravity;
		private bool _withFriction;
		private double _reservoirPressure;
		private double _tubingHeadPressure;
		private double _maxTVD;
		private bool _useExistingSpacing;
		public virtual Schema Schema
		{
			get
			{
				return GLRRequestMessage._SCHEMA;
			}
		}
		/// <summary>
		/// A new instance holds default(GLResponseMode), the enum member with underlying value 0,
		/// until it is set.
		/// </summary>
		public GLResponseMode mode
		{
			get
			{
				return this._mode;
			}
			set
			{
				this._mode = value;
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
		public IList<double> alpha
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
		public IList<double> beta
		{
			get
			{
				return this._beta;
			}
			set
			{
				this._beta = value;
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
		/// Boxes the field at the schema position. For example, Get(1) returns value as a boxed
		/// double, and Get(11) throws AvroRuntimeException with "Bad index 11 in Get()".
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
				case 0: return this.mode;
				case 1: return this.value;
				case 2: return this.alpha;
				case 3: return this.beta;
				case 4: return this.injectionGasTemperatureAtSurface;
				case 5: return this.injectionGasSpecificGravity;
				case 6: return this.withFriction;
				case 7: return this.reservoirPressure;
				case 8: return this.tubingHeadPressure;
				case 9: return this.maxTVD;
				case 10: return this.useExistingSpacing;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Unboxes by a direct cast, so the object must be the exact type. A boxed int at position
		/// 1 throws InvalidCastException instead of converting, and null at any double or bool
		/// position throws NullReferenceException. Lists are stored by reference.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
				case 0: this.mode = (GLResponseMode)fieldValue; break;
				case 1: this.value = (System.Double)fieldValue; break;
				case 2: this.alpha = (IList<System.Double>)fieldValue; break;
				case 3: this.beta = (IList<System.Double>)fieldValue; break;
				case 4: this.injectionGasTemperatureAtSurface = (System.Double)fieldValue; break;
				case 5: this.injectionGasSpecificGravity = (System.Double)fieldValue; break;
				case 6: this.withFriction = (System.Boolean)fieldValue; break;
				case 7: this.reservoirPressure = (System.Double)fieldValue; break;
				case 8: this.tubingHeadPressure = (System.Double)fieldValue; break;
				case 9: this.maxTVD = (System.Double)fieldValue; break;
				case 10: this.useExistingSpacing = (System.Boolean)fieldValue; break;
				default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
