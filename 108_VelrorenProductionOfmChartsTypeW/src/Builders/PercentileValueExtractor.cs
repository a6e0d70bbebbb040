/*
 * Reduces values that share one time point to a single statistic. The constructor keeps the first
 * item's date and elapsed time and sorts the values, and GetValue returns their mean or an
 * interpolated percentile stamped with that date and time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.TypeWell.Model;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    internal class PercentileValueExtractor
    {
        private readonly double[] dataSet;
        private readonly DateTime Date;
        private readonly double ElapsedTime;
        private readonly int lengthN;

        public PercentileValueExtractor(IReadOnlyCollection<TimeValue> dataList)
        {
            // An empty collection throws here, since First needs an element.
            Date = dataList.First().Date;
            ElapsedTime = dataList.First().ElapsedTime;
            var dataValues = dataList.Select(x => x.Value).ToList();
            lengthN = dataValues.Count;
            dataSet = dataValues.OrderBy(x => x).ToArray();
        }

        public TimeValue GetValue(int p)
        {
            if (p == -1)
            {
                List<double> valueList = new List<double>(dataSet);
                return new TimeValue(this.Date, valueList.Sum() / this.lengthN, this.ElapsedTime);
            }
            else
            {
                if (lengthN == 1)
                {
                    return new TimeValue(Date, dataSet[0], ElapsedTime);
                }

                // One-based rank: n=5 and p=30 give 2.2, so the result lies 20% of the way from
                // the second to the third sorted value.
                double index = (p / 100.0) * (lengthN - 1) + 1;

                int intPart = (int)index;
                double fractionalPart = index - intPart;

                double lowerValue = dataSet[intPart - 1];
                // At p=100 the rank equals n, so Math.Min keeps both bounds on the last value.
                double upperValue = dataSet[Math.Min(intPart, dataSet.Length - 1)];

                double valueAtPosition = lowerValue + fractionalPart * (upperValue - lowerValue);

                return new TimeValue(Date, valueAtPosition, ElapsedTime);
            }

        }
    }
}
