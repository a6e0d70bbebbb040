namespace NORVOTOR.Utilities.Numerics
{
    // Another version of the enum in StatisticsBasedDetector.cs, which is built.
#if OTHER_VERSION
    public enum AcceptableRangeSource
    {
        None,
        Specified,
        Average,
        Median
    }
#endif


    /// <summary>
    /// SampleData is the settable input. IsOutlier and TreatedData are read-only results.
    /// </summary>
    public interface IOutlierDetector
    {
        double[] SampleData { get; set; }

        bool[] IsOutlier
        {
            get;
        }

        double[] TreatedData
        {
            get;
        }
    }
}
