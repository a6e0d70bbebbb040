namespace NORVOTOR.Utilities.Numerics
{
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
