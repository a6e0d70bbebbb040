/*
 * Groups a segment's minimum and maximum values with its profile results; the setters are private,
 * so the values are fixed once constructed.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    internal class SegmentSummary
    {
		private double max;
		private double min;
		private IEnumerable<ProfileResultInfo> segmentResults;
  /// <summary>
  /// The parameter order is minimum, then maximum.
  /// </summary>
  public SegmentSummary(double minValue, double maxValue, IEnumerable<ProfileResultInfo> segmentResults)
		{
			SegmentResults = segmentResults;
			Min = minValue;
			Max = maxValue;
		}

		public double Max
		{
			get
			{
				return max;
			}
private set
			{
				max = value;
			}
		}

		public double Min
		{
			get
			{
				return min;
			}
private set
			{
				min = value;
			}
		}

		public IEnumerable<ProfileResultInfo> SegmentResults
		{
			get
			{
				return segmentResults;
			}
private set
			{
				segmentResults = value;
			}
		}

		public static SegmentSummary Empty()
		{
			// The empty summary has NaN bounds, so every comparison against them is false; check
			// them with double.IsNaN.
			return new SegmentSummary(double.NaN, double.NaN, Enumerable.Empty<ProfileResultInfo>());
		}
    }
}
