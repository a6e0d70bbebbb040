using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    /// <summary>
    /// What the views of a well calibration's results share: whether the normalized results are
    /// shown, and the event raised when that changes (WellCalibrationNormalizedVisibilitySubscription
    /// subscribes to it).
    /// </summary>
    public interface IWellCalibrationResultsHelper
    {
        /// <summary>Whether there are enough results to show the normalized ones.</summary>
        bool Visible { get; }

        event EventHandler<EventArgs> NormalizedVisibilityChanged;
    }
}
