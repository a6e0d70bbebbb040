using System;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    /// <summary>
    /// Interface providing basic binding operations for the Combobox/Factor/Min/Max on a Calibration Chart
    /// </summary>
    public interface ICalibrationCorrelationFactors : IDisposable
    {
        /// <summary>
        /// Gets the name of the calibration property.
        /// <para>
        /// Used to check that the column definition matches the correlation
        /// </para>
        /// </summary>
        string CalibrationProperty { get; }

        /// <summary>
        /// Gets or sets the selected calibration correlation.
        /// </summary>
        object SelectedCorrelation { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the allowed calibration range.
        /// </summary>
        double Min { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the allowed calibration range.
        /// </summary>
        double Max { get; set; }

        /// <summary>
        /// Gets or sets the calibration factor.
        /// </summary>
        double Factor { get; set; }

        /// <summary>
        /// Refreshes the correlation
        /// </summary>
        void RefreshCorrelation();
    }
}
