using NORVOTOR.Utilities.Numerics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// Finds outliers in a sample after calculating standard deviation
    /// of the sample. This outlier detector is based on three-sigma rule.
    /// </summary>
    public class StdDeviationTest : StatisticsBasedDetector
    {
        /// <summary>
        /// Defaults to 3.0. Changing it through the property discards the treated data.
        /// </summary>
        double _rejectionLevel;

        public StdDeviationTest()
            : base()
        {
            _rejectionLevel = 3.0;
        }

        /// <summary>
        /// Gets or sets rejection level.
        /// The default value is 3.0.
        /// </summary>
        public double RejectionLevel
        {
            get
            {
                return _rejectionLevel;
            }

            set
            {
                if (this.SetField<double>(ref _rejectionLevel, value, "RejectionLevel"))
                {
                    ClearTreatedData();
                }
            }
        }

        /// <summary>
        /// Finds outliers in a sample. This outlier detector is based on
        /// three-sigma rule.
        /// </summary>
        /// <param name="isOutlier"></param>
        /// <param name="treatedData"></param>
        protected override void TreatDataImpl(out bool[] isOutlier, out double[] treatedData)
        {
            // Outlier contains.
            isOutlier = new bool[SampleData.Length];
            var average = Statistics.Average;
            var sd = Statistics.StandardDeviation;
            var dx = new List<double>();
            // A zero or near-zero deviation would make the division blow up. In that case the loop
            // is skipped and no point is flagged.
            if (Math.Abs(sd) > Precision.DOUBLE_EPSILON)
            {
                int i = -1;
                foreach (var x in this.SampleData)
                {
                    i++;
                    // The comparison is strict. With average 10 and sd 2, x = 17 gives 3.5 and is
                    // flagged, while x = 16 gives exactly 3.0 and is kept.
                    var t = Math.Abs((x - average) / sd);
                    if (t > RejectionLevel)
                    {
                        isOutlier[i] = true;
                    }
                    else
                    {
                        dx.Add(x);
                    }
                }
            }
            else
            {
                dx.AddRange(this.SampleData);
            }
            treatedData = dx.ToArray();
        }
    }
}
