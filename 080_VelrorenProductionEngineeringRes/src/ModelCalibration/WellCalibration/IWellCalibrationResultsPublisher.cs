namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>Results of a well calibration that can be written back to the model (the operation's "update model" step).</summary>
    public interface IWellCalibrationResultsPublisher
    {
        bool CanPublish { get; }

        void Publish();
    }
}
