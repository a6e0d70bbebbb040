using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// The profile segments of the flowlines for one result variable, with the smallest and
    /// largest value over all of them (NaN when there is none).
    /// </summary>
    internal class FlowlineProfileResult
    {
        public FlowlineProfileResult(double min, double max, IEnumerable<ProfileResultInfo> segmentResults)
        {
            Min = min;
            Max = max;
            SegmentResults = segmentResults.ToList();
        }

        public double Min { get; }

        public double Max { get; }

        public IReadOnlyList<ProfileResultInfo> SegmentResults { get; }

        public static FlowlineProfileResult Empty()
        {
            return new FlowlineProfileResult(double.NaN, double.NaN, Enumerable.Empty<ProfileResultInfo>());
        }
    }
}
