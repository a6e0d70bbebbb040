using System;
using System.Collections.Generic;

namespace PipesimCSLink
{
    /// <summary>
    /// Base of the fluids that live in the engine's storage under an integer handle. Setting the
    /// handle marks it precious in the engine through a pointer that PsLink tracks; disposing the
    /// fluid releases that pointer. Flashing builds a stream of this fluid and flashes it with the
    /// fluid manager.
    /// </summary>
    internal abstract class FluidWithHandle : IPsFluid
    {
        private int _handleValue;
        private IntPtr _handlePtr;

        protected FluidWithHandle(IPsFluidMan fluidMan)
        {
            FluidMan = fluidMan;
        }

        /// <summary>
        /// The copy refers to the same engine fluid and marks it precious for itself.
        /// </summary>
        protected FluidWithHandle(FluidWithHandle fluid)
            : this(fluid.FluidMan)
        {
            HandleValue = fluid.HandleValue;
        }

        protected IPsFluidMan FluidMan { get; }

        internal int HandleValue
        {
            get { return _handleValue; }
            set
            {
                PsLink.ReleaseFluidHandlePtr(ref _handlePtr, FluidType);
                _handleValue = value;
                if (value == 0) return;
                _handlePtr = PsLink.AllocateFluidHandlePtr(value, FluidType);
                FluidMan.fmanc_precious_mark(_handlePtr, FluidType);
            }
        }

        public abstract FluidModelTypes FluidType { get; }
        public abstract EmulsionOptions EmulsionOption { get; set; }
        public abstract double EmulsionWatercutBoundary { get; set; }
        public abstract IEnumerable<EmulsionViscosity> EmulsionViscosityTable { get; set; }
        public abstract double RichardsonCoefficientForOilInWater { get; set; }
        public abstract double RichardsonCoefficientForWaterInOil { get; set; }
        public abstract double VandCoefficientA { get; set; }
        public abstract double VandCoefficientB { get; set; }

        public virtual IPsFluidStreamResult Flash(double pressure = 14.7, double temperature = 60.0, double enthalpy = -1e+31, double flowrate = 0.0,
            FlowrateTypes flowrateType = FlowrateTypes.Mass, bool forceCalculateBubblePointPressure = false)
        {
            using (var stream = CreateStream(pressure, temperature, enthalpy, flowrate, flowrateType))
            {
                var result = FluidMan.FlashStream(stream);
                if (forceCalculateBubblePointPressure) result.CalculateBubblePointPressure();
                return result;
            }
        }

        public virtual IPsFluidStreamSimpleResult FlashToSimpleResult(double pressure = 14.7, double temperature = 60.0, double enthalpy = -1e+31, double flowrate = 0.0,
            FlowrateTypes flowrateType = FlowrateTypes.Mass, bool forceCalculateBubblePointPressure = false)
        {
            using (var stream = CreateStream(pressure, temperature, enthalpy, flowrate, flowrateType))
            {
                return FluidMan.FlashStreamToSimpleResult(stream);
            }
        }

        /// <summary>
        /// Temperature is set before enthalpy, so a given enthalpy (above -9e+30) drives the flash.
        /// </summary>
        private IPsFluidStream CreateStream(double pressure, double temperature, double enthalpy, double flowrate, FlowrateTypes flowrateType)
        {
            IPsFluidStream stream = new PsFluidStream();
            stream.Pressure = pressure;
            stream.Temperature = temperature;
            stream.Enthalpy = enthalpy;
            stream.Flowrate = flowrate;
            stream.FlowrateType = flowrateType;
            stream.Fluid = this;
            return stream;
        }

        public bool Equals(IPsFluid other)
        {
            var fluid = other as FluidWithHandle;
            return fluid != null && fluid.FluidType == FluidType && fluid.HandleValue == HandleValue;
        }

        public void Dispose()
        {
            PsLink.ReleaseFluidHandlePtr(ref _handlePtr, FluidType);
        }
    }
}
