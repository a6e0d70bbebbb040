using System;

namespace PipesimCSLink
{
    /// <summary>
    /// A viscosity calibration point of a black-oil fluid. A point read from the fluid carries
    /// PropertyChangedSetter, which writes the point back to the fluid when it is changed.
    /// </summary>
    public class ViscosityCalibrationPoint
    {
        private double _temperature;
        private double _viscosity;

        public double Temperature
        {
            get { return _temperature; }
            set { _temperature = value; PropertyChangedSetter?.Invoke(this); }
        }

        public double Viscosity
        {
            get { return _viscosity; }
            set { _viscosity = value; PropertyChangedSetter?.Invoke(this); }
        }

        internal Action<ViscosityCalibrationPoint> PropertyChangedSetter { get; set; }
    }
}
