using NORVOTOR.Utilities.Numerics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// Finds outliers in a sample after calculating Z-score of
    /// the sample.
    /// </summary>
    public class ModifiedZScoreTest : StatisticsBasedDetector
    {
        double _rejectionLevel;

        public ModifiedZScoreTest()
            : base()
        {
            _rejectionLevel = 3.5;
        }

        /// <summary>
        /// Gets or sets rejection level.
        /// The default value is 3.5.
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
        /// Finds outliers in a sample using Z-score - based test.
        /// </summary>
        /// <param name="isOutlier"></param>
        /// <param name="treatedData"></param>
        protected override void TreatDataImpl(out bool[] isOutlier, out double[] treatedData)
        {
            // Outlier contains.
            isOutlier = new bool[SampleData.Length];
            var median = Statistics.Median;
            var mad = Statistics.MedianAbsoluteDeviation;
            var dx = new List<double>();

            // A zero or near-zero MAD would make the division blow up. In that case the loop is
            // skipped and no point is flagged.
            if (Math.Abs(mad) > Precision.DOUBLE_EPSILON)
            {
                int i = -1;
                foreach (var x in this.SampleData)
                {
                    i++;
                    // 0.6745 scales the MAD to be comparable with a standard deviation for normal
                    // data. With median 10 and MAD 1, x = 15 gives 3.37 and is kept; x = 16 gives
                    // 4.05 and is flagged under the default 3.5.
                    var t = Math.Abs(0.6745 * (x - median) / mad);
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
