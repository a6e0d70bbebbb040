/*
 * Immutable holder pairing a minimum and a maximum value with the index each was found at.
 */
namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Holds minimum and maximum values with their indexes
    /// </summary>
    public class ResultsInfo
    {
        public readonly double MinIndex;
        public readonly double Max;
        public readonly double MaxIndex;
        /// <summary>
        /// The initial 100 stays only when the private constructor runs; the public constructor
        /// sets every field.
        /// </summary>
        public readonly double Min = 100d;

        private ResultsInfo()
        {
        }

        public ResultsInfo(double min, double minIndex, double max, double maxIndex)
        {
            Min = min;
            MinIndex = minIndex;
            Max = max;
            MaxIndex = maxIndex;
        }
    }
}
