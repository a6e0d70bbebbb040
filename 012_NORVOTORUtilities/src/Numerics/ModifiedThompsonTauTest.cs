/*
 * Detects outliers one at a time with a modified Thompson tau test. The sample is sorted, and the
 * extreme point farther from the mean is rejected when its deviation exceeds tau times the
 * standard deviation. The mean, deviation and tau are then recomputed on the points that remain.
 */
using NORVOTOR.Utilities.Numerics;
using System;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// An outlier detector based on the Tau probability distribution.
    /// </summary>
    public class ModifiedThompsonTauTest : StatisticsBasedDetector
    {
        public ModifiedThompsonTauTest()
            : base()
        {
        }

        /// <summary>
        /// Finds outliers in a sample.
        /// </summary>
        /// <param name="isOutlier"></param>
        /// <param name="treatedData"></param>
        protected override void TreatDataImpl(out bool[] isOutlier, out double[] treatedData)
        {
            // Outlier contains.
            isOutlier = new bool[SampleData.Length];
            // indices stays parallel to sample, so a removed position still maps back to its
            // original slot in isOutlier; as a result, treatedData comes out in ascending order.
            var indices = Enumerable.Range(0, this.SampleData.Length).OrderBy(i => SampleData[i]).ToList();
            var sample = indices.Select(i => SampleData[i]).ToList();

            // The loop stops at three points or when neither extreme is rejected, which also keeps
            // the degrees of freedom, n - 2, above zero in GetTau.
            while (sample.Count > 3)
            {
                var avg = sample.Average();
                var sd = sample.StandardDeviation();

                var tmpRange = GetTau(sample.Count) * sd;

                var minIndex = 0;
                var maxIndex = sample.Count - 1;

                var cmin = Math.Abs(sample[minIndex] - avg);
                var cmax = Math.Abs(sample[maxIndex] - avg);

                var rejectIndex = -1;
                // On a tie, the maximum is the one tested.
                if (cmax >= cmin)
                {
                    if (cmax > tmpRange)
                        rejectIndex = maxIndex;
                }
                else
                {
                    if (cmin > tmpRange)
                        rejectIndex = minIndex;
                }

                if (rejectIndex < 0)
                    break;

                sample.RemoveAt(rejectIndex);
                var index = indices[rejectIndex];
                isOutlier[index] = true;
                indices.RemoveAt(rejectIndex);
            }

            treatedData = sample.ToArray();
        }

        protected double GetTau(int numPoints)
        {
            var idt = Distributions.InverseT(0.05, numPoints - 2);
            
            return (idt * (numPoints - 1)) / Math.Sqrt(numPoints) / Math.Sqrt(numPoints - 2 + idt * idt);
        }
    }
}
