/*
 * Computes descriptive statistics over a list of samples: count, min, max, mean, sample standard
 * deviation and P10/P50/P90. It also gives moment-based lognormal parameters (Mu, Sigma) and beta
 * parameters (Alpha, Beta) scaled to the range Min to Max. Every property is recalculated on each
 * read, but the constructor takes a single rounded snapshot of them into Contents.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.CdfChart.SeriesBuilder
{
    /// <summary>
    /// Statistic values computed from a set of samples
    /// </summary>
    public class StatisticData
    {
        #region Private methods

        /// <summary>
        /// Maps display labels to values rounded to two decimals. Dictionary.Add throws on a
        /// repeated key, so InitializeContent can run only once per instance.
        /// </summary>
        private readonly Dictionary<string, double> _contents = new Dictionary<string, double>();

        private void InitializeContent()
        {
            _contents.Add("Samples", Samples);
            _contents.Add("P90", System.Math.Round(P90, 2));
            _contents.Add("P50", System.Math.Round(P50, 2));
            _contents.Add("P10", System.Math.Round(P10, 2));
            _contents.Add("Min", System.Math.Round(Min, 2));
            _contents.Add("Max", System.Math.Round(Max, 2));
            // The ratio is stored as 0 when there are no samples or P90 is 0, which avoids
            // dividing by zero.
            if (Values.Any() && P90 != 0)
            {
                _contents.Add("P10/P90", System.Math.Round(P10 / P90, 2));
            }
            else
            {
                _contents.Add("P10/P90", 0);
            }
            _contents.Add("Mean", System.Math.Round(Mean, 2));
            _contents.Add("St. Dev.", System.Math.Round(Dev, 2));
            _contents.Add("Mu", System.Math.Round(Mu,2));
            _contents.Add("Sigma", System.Math.Round(Sigma, 2));
            _contents.Add("Alpha", System.Math.Round(Alpha, 2));
            _contents.Add("Beta", System.Math.Round(Beta, 2));
        }
        #endregion

        public StatisticData(IEnumerable<double> values)
        {
            Values = values.ToList();
            InitializeContent();
        }
        /// <summary>
        /// Values has a public setter. Replacing it changes every computed property but leaves
        /// Contents as it was built in the constructor.
        /// </summary>
        public IList<double> Values { get; set; }


        public int Samples
        {
            get { return Values.Count; }

        }
        public double Min
        {
            get
            {
                return Values.Any() ? Values.Min() : 0;
            }

        }
        public double Max
        {
            get
            {
                return Values.Any() ? Values.Max() : 0;
            }
        }
        /// <summary>
        /// Sample standard deviation with an n-1 divisor. For example, values 2 and 4 give an
        /// average of 3, a squared sum of 2, and a result of sqrt(2), about 1.41.
        /// </summary>
        public double Dev
        {
            get
            {
                if (Values.Count < 2)
                {
                    return 0;
                }
                double avg = Values.Average();
                return System.Math.Sqrt(Values.Sum(d => System.Math.Pow(d - avg, 2)) / (Values.Count - 1));
            }

        }
        public double Mean
        {
            get
            {
                return Values.Any() ? Values.Average() : 0;
            }
        }

        

        /// <summary>
        /// Only an empty list is guarded. A Mean of zero goes through double division and gives NaN
        /// or an infinity instead of throwing.
        /// </summary>
        public double Mu
        {
            get
            {
                if (!Values.Any())
                {
                    return 0;
                }

                double c = Dev * Dev; //S.D. ^2
                return System.Math.Log(Mean / System.Math.Sqrt(1 + c / Mean / Mean));
            }
        }
        public double Sigma
        {
            get
            {
                if (!Values.Any())
                {
                    return 0;
                }

                double c = Dev * Dev; //S.D. ^2
                return System.Math.Sqrt(System.Math.Log(1 + c / Mean / Mean));
            }

        }
        /// <summary>
        /// Normalizes the mean and variance to the range 0 to 1. For example, values 0 and 1 give m
        /// = 0.5 and variance 0.5, so Alpha = (0.25/0.5 - 1) * 0.5 = -0.25.
        /// </summary>
        public double Alpha
        {
            get
            {
                if (Min == Max)
                {
                    return 0;
                }

                double c = Dev * Dev; //S.D. ^2
                double mean = (Mean - Min) / (Max - Min);
                double std = c / System.Math.Pow(Max - Min, 2);
                if (std == 1)
                {
                    return 0;
                }
                else
                {
                    return (mean * (1 - mean) / std - 1) * mean;
                }
            }
        }
        /// <summary>
        /// Uses the same normalization as Alpha but multiplies by (1 - m) instead of m. The Min ==
        /// Max and std == 1 guards likewise return 0.
        /// </summary>
        public double Beta
        {
            get
            {
                if (Min == Max)
                {
                    return 0;
                }

                double c = Dev * Dev; //S.D. ^2
                double mean = (Mean - Min) / (Max - Min);
                double std = c / System.Math.Pow(Max - Min, 2);
                if (std == 1)
                {
                    return 0;
                }
                else
                {
                    return (mean * (1 - mean) / std - 1) * (1 - mean);
                }
            }
        }

        public double P10=> GetPValue(10);

        public double P50 => GetPValue(50);

        public double P90 => GetPValue(90);

        public Dictionary<string, double> Contents => _contents;
        /// <summary>
        /// Interpolates between neighbours in the given order and does no sorting. With ascending
        /// input, P10 falls near the top and P90 near the bottom.
        /// </summary>
        private double GetPValue(int p)
        {
            if (!Values.Any())
            {
                return 0;
            }
            else if (Values.Count == 1)
            {
                return Values[0];
            }
            // Example with 5 values and p = 90: index = 0.1 * 4 + 1 = 1.4, so the result is
            // Values[0] + 0.4 * (Values[1] - Values[0]). For 1..5 that gives 1.4, and P10 gives
            // 4.6.
            double index = (100 - p)/100.0*(Values.Count - 1) + 1;

            // Take the integer part and find the samples on either side
            int lowIndex = (int)index;
            double weight = index - lowIndex;

            // Find the values that sandwich the requested percentile value
            double lowPick = Values[lowIndex - 1]; // -1 to convert 1 based index to 0 based
            // When index lands exactly on the count, the high pick is clamped to the last element.
            double highPick = Values[System.Math.Min(lowIndex, Values.Count - 1)]; // min is to protect the overflow

            // Use weighting to calculate the final value
            double percentile = lowPick + weight * (highPick - lowPick);
            return percentile;


        }

    }
}
