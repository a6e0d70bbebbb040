/*
 * Wraps a native fluid-stream structure in two ways. PsFluidStream is a writable stream
 * specification whose setters write into the wrapped structure. PsFluidStreamResult wraps a
 * structure filled by native calls and rebuilds a fluid object around the handle stored in it.
 * Temperature and enthalpy exclude each other: a mode flag chooses which one goes into the
 * structure, and the other gets the -1e+31 sentinel. Both classes keep a FluidWithHandle, hand out
 * fresh fluid copies from their getters, and dispose their own fluid in Dispose.
 */
namespace PipesimCSLink
{
	internal class PsFluidStream : NativeStructureWrapper<fman_stream_type>, IPsFluidStream
	{
		#region privates
		private double _temperature;
		private double _enthalpy;
		/// <summary>
		/// Owned copy whose handle and model type are mirrored into the native structure.
		/// </summary>
		private FluidWithHandle _fluid; 
		#endregion

		/// <summary>
		/// True means itemp carries the specification and ienth the sentinel; false is the reverse.
		/// </summary>
		private bool _isTemperatureSpecified = true;

		#region Temperature/Enthalpy selection - interface


		/// <summary>
		/// The read-only and the writable interface views both route to the same private Native*
		/// properties.
		/// </summary>
		bool IPsFluidStreamCommonNoFluid.IsNegativePressureHandlingEnabled { get { return NativeIsNegativePressureHandlingEnabled; } }
		double IPsFluidStreamCommonNoFluid.Pressure { get { return NativePressure; } }
		double IPsFluidStreamCommonNoFluid.Temperature { get { return NativeTemperature; } }
		double IPsFluidStreamCommonNoFluid.Flowrate { get { return NativeFlowrate; } }
		double IPsFluidStreamCommonNoFluid.Enthalpy { get { return NativeEnthalpy; } }
		FlowrateTypes IPsFluidStreamCommonNoFluid.FlowrateType { get { return NativeFlowrateType; } }
		bool IPsFluidStreamCommonNoFluid.IsTemperatureSpecified { get { return NativeIsTemperatureSpecified; } }
		IPsFluid IPsFluidStreamCommon.Fluid { get { return NativeFluid; } }
		public FluidModelTypes MaterialBalanceType { get { return _fluid != null? _fluid.FluidType:FluidModelTypes.Unset; } }
		#endregion

		#region Temperature/Enthalpy selection - implementation
		private double NativeTemperature
		{
			get { return _isTemperatureSpecified ? _temperature : -1e+31; }

			set
			{
				_temperature = value;
				// Only a real value (above -9e+30) switches to temperature mode; a sentinel is
				// cached but changes neither the mode nor the structure.
				if (value > -9e+30)
					NativeIsTemperatureSpecified = true;
			}
		}
		private double NativeFlowrate
		{
			get { return NativeStructure.irate; }
			set { NativeStructure.irate = value; }
		}
		private FlowrateTypes NativeFlowrateType
		{
			// The structure holds the flow-rate type as characters; the enum's description string
			// is written and parsed back.
			get { return EnumHelper.FromStringDescription<FlowrateTypes>(PsUtilities.CharArrayToString(NativeStructure.irtype)); }
			set { PsUtilities.StringToCharArray(EnumHelper.GetDescription(value), NativeStructure.irtype); }
		}

		/// <summary>
		/// Ethalpy of the inlet stream, the value is expected in KJ/Kg.
		/// </summary>
		private double NativeEnthalpy
		{
			// Example: after Enthalpy = 250 this returns 250 and Temperature returns -1e+31; a
			// later Temperature = 60 flips both.
			get { return _isTemperatureSpecified ? -1e+31 : _enthalpy; }

			set
			{
				_enthalpy = value;
				if (value > -9e+30)
					NativeIsTemperatureSpecified = false;
			}
		}


		private bool NativeIsTemperatureSpecified
		{
			get { return _isTemperatureSpecified; }

			// The native fields are written only here, from the cached values, so the value for
			// the new mode must be cached first.
			set
			{
				_isTemperatureSpecified = value;

				if (_isTemperatureSpecified) // Using temperature specification; ignore enthalpy specification
				{
					NativeStructure.itemp = _temperature;
					NativeStructure.ienth = -1e+31;
				}
				else // Using enthalpy specification; ignore temperature specification
				{
					NativeStructure.itemp = -1e+31;
					NativeStructure.ienth = _enthalpy;
				}
			}
		}

		private IPsFluid NativeFluid
		{
			get { 
				if(_fluid == null)
					return null;

				// Each call builds a new copy for the fluid's model type, which callers here
				// dispose with using.
				var cpy = PsLink.GetPsFluidFactory(_fluid.FluidType).CreatePsFluid((IPsFluid)_fluid);
				return cpy;
			}

			set
			{
				// Null keeps the current fluid; otherwise the old copy is disposed before being
				// replaced.
				if (value == null)
					return;

				if(_fluid != null)
				{
					_fluid.Dispose();
					_fluid = null;
				}

				// The stored copy's handle and model type go into the native structure.
				_fluid = PsLink.GetPsFluidFactory(value.FluidType).CreatePsFluid(value);
				
				PsUtilities.StringToCharArray(EnumHelper.GetDescription(_fluid.FluidType), NativeStructure.imbaltype);
				NativeStructure.ihandle = _fluid.HandleValue;
			}
		}
		#endregion

		#region implements IPsFluidStream

		double IPsFluidStream.Temperature
		{
			get { return NativeTemperature; }
			set { NativeTemperature = value; }
		}


		double IPsFluidStream.Flowrate
		{
			get { return NativeFlowrate; }
			set { NativeFlowrate = value; }
		}


		double IPsFluidStream.Enthalpy
		{
			get { return NativeEnthalpy; }
			set { NativeEnthalpy = value; }
		}


		FlowrateTypes IPsFluidStream.FlowrateType
		{
			get { return NativeFlowrateType; }
			set { NativeFlowrateType = value; }
		}


		bool IPsFluidStream.IsTemperatureSpecified
		{
			get { return NativeIsTemperatureSpecified; }
			set { NativeIsTemperatureSpecified = value; }
		}


		IPsFluid IPsFluidStream.Fluid
		{
			get { return NativeFluid; }
			set { NativeFluid = value; }
		}
		#endregion


		#region implements IPsFluidStream
		bool IPsFluidStream.IsNegativePressureHandlingEnabled
		{
			get { return NativeIsNegativePressureHandlingEnabled; }
			set { NativeIsNegativePressureHandlingEnabled = value; }
		}

		double IPsFluidStream.Pressure
		{
			get { return NativePressure; }
			set { NativePressure = value; }
		}
		#endregion


		#region DISPOSABLE 
		public void Dispose()
		{
			if(_fluid != null) _fluid.Dispose();
		}
		#endregion DISPOSABLE 

		internal override fman_stream_type ToNativeStructure()
		{
			// Hands out Copy() instead of the wrapped structure; the flash methods give that
			// object to native code and wrap it as the result.
			return NativeStructure.Copy();
		}

		public PsFluidStream() : base(new fman_stream_type())
		{
			_temperature = NativeStructure.itemp;
			_enthalpy = NativeStructure.ienth;
		}

		public PsFluidStream(IPsFluidStreamCommon streamResult) : base(new fman_stream_type())
		{
			// Cached values are set before the mode so the next line writes the right one into
			// itemp or ienth.
			_temperature = streamResult.Temperature;
			_enthalpy = streamResult.Enthalpy;
			NativeIsTemperatureSpecified = streamResult.IsTemperatureSpecified;
			NativeIsNegativePressureHandlingEnabled = streamResult.IsNegativePressureHandlingEnabled;
			NativePressure = streamResult.Pressure;
			NativeFlowrate = streamResult.Flowrate;
			NativeFlowrateType = streamResult.FlowrateType;
			

			// The source getter yields a temporary that is disposed here once NativeFluid has made
			// its own copy; a null fluid is skipped.
			using (var flu = (IPsFluid)streamResult.Fluid)
			{
				NativeFluid = flu;
			}
		}

		private bool NativeIsNegativePressureHandlingEnabled
		{
			get { return NativeStructure.negative_pressure; }
			set { NativeStructure.negative_pressure = value; }
		}
		private double NativePressure
		{
			get { return NativeStructure.ipres; }
			set { NativeStructure.ipres = value; }
		}
		
	}


	internal class PsFluidStreamResult : PsFluidStreamSimpleResult, IPsFluidStreamResult
	{
		private FluidWithHandle _fluid;
		#region constructor and implementation
		public PsFluidStreamResult(fman_stream_type nativeStream)
			: base(nativeStream)
		{
			// The model type is parsed from the imbaltype text, and an empty fluid of that type is
			// attached to the structure's handle.
			var fluidType = EnumHelper.FromStringDescription<FluidModelTypes>(PsUtilities.CharArrayToString(nativeStream.imbaltype));
			_fluid = PsLink.GetPsFluidFactory(fluidType).CreatePsFluid();
			_fluid.HandleValue = NativeStructure.ihandle;
		}

		public IPsFluid Fluid
		{
			get 
			{
				if(_fluid == null)
					return null;

				return PsLink.GetPsFluidFactory(_fluid.FluidType).CreatePsFluid(_fluid);
			}
		}

		#endregion constructor and implementation

		#region DISPOSABLE 
		private void DisposeFluid()
		{
			if (_fluid == null) return;

			_fluid.Dispose();
			_fluid = null;
		}
		#endregion DISPOSABLE 

		internal override fman_stream_type ToNativeStructure()
		{
			return NativeStructure.Copy();
		}

		public void Dispose()
		{
			DisposeFluid();
		}

		#region Bubble point pressure
		/// <summary>
		/// Calculates the bubble point pressure for the outgoing fluid.
		/// </summary>
		public void CalculateBubblePointPressure()
		{
			// Only compositional fluids get a bubble point; other types return with the structure
			// unchanged.
			if (MaterialBalanceType != FluidModelTypes.Compositional)
				return;

			double calc_bpp;
			using (var flu = Fluid)
			{
				// Uses the stream's temperature and the default tolerance of fmanc_get_bppt on a
				// temporary fluid copy.
				PsLink.CreateFluidManComponent().fmanc_get_bppt(flu, Temperature, out calc_bpp);
			}
			// A sentinel result leaves the previous ptpbub in place.
			if (calc_bpp > -9e+30)
				NativeStructure.ptpbub = calc_bpp;
		} 
		#endregion Bubble point pressure
	}
}
