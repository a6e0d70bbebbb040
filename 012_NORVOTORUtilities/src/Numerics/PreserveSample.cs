using NORVOTOR.Utilities.Numerics;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// A sample without any anomalies.
    /// </summary>
    public class PreserveSample : OutlierDetector
    {
        /// <summary>
        /// Treats a sample without marking any point as an outlier.
        /// </summary>
        protected override void TreatData(out bool[] isOutlier, out double[] treatedData)
        {
            // Outlier contains.
            isOutlier = new bool[SampleData.Length];
            // Since data preserves, no points are treated
            treatedData = SampleData;
        }
    }
}
