namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Written for the build: the progress of a results query, handed to the result service with the
    /// query (the system-performance progress status is one); a result store (081) that reads the
    /// results moves the progress on.
    /// </summary>
    public interface IResultsProgressBarData
    {
        /// <summary>The reading's progress (in percent): its increase, and where it stands.</summary>
        void IncreaseProgress(double increment);
        double CurrentReadingProgress();
    }
}
