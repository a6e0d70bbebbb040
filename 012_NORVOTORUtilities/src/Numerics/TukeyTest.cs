using NORVOTOR.Utilities.Numerics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// An outlier detector that removes incompatible data from a sample
    /// based on the box-and-whisker diagram.
    /// </summary>
    public class TukeyTest : StatisticsBasedDetector
    {
        double _intervalConstant;

        public TukeyTest()
            : base()
        {
            _intervalConstant = 1.5;
        }

        /// <summary>
        /// Gets or sets a value to calculate data interval to be analyzed.
        /// </summary>
        public double IntervalConstant
        {
            get
            {
                return _intervalConstant;
            }
            set
            {
                if (this.SetField<double>(ref _intervalConstant, value, "IntervalConstant"))
                {
                    ClearTreatedData();
                }
            }
        }

        /// <summary>
        /// Removes incompatible values from the discussed sample.
        /// </summary>
        /// <param name="isOutlier">A flag applied to each candidate
        ///  whether it is contaminated or not.</param>
        /// <param name="treatedData">A treated data whose contaminated values are removed.</param>
        protected override void TreatDataImpl(out bool[] isOutlier, out double[] treatedData)
        {
            // Outlier contains.
            isOutlier = new bool[SampleData.Length];
            // Find 1st and 3rd Quartiles
            var q1stb = SampleData.Percentile(0.25);
            var q3rdb = SampleData.Percentile(0.75);

            // Get IQR
            var iq = q3rdb - q1stb;
            // Get the modified outer fences
            var mf = IntervalConstant * iq;
            // The fences are Q1 - k*IQR and Q3 + k*IQR, with k defaulting to 1.5. Q1 10 and Q3 20
            // give IQR 10 and fences -5 and 35.
            var q1ste = q1stb - mf;
            var q3rde = q3rdb + mf;

            var candidatesInsideMForm = new List<double>();
            int i = -1;
            foreach (var datum in SampleData)
            {
                i++;
                // The comparison is strict, so a value exactly on a fence is kept. A zero IQR puts
                // the fences on the quartiles, and every value outside [Q1, Q3] is flagged.
                if (datum < Convert.ToDouble(q1ste) || datum > Convert.ToDouble(q3rde))
                {
                    isOutlier[i] = true;
                }
                else
                {
                    // Gets data elements in interval mi=[q1ste,q3rde]
                    candidatesInsideMForm.Add(Convert.ToDouble(datum));
                }
            }

            // Kept values stay in their sample order.
            treatedData = candidatesInsideMForm.ToArray();
        }
    }
}
