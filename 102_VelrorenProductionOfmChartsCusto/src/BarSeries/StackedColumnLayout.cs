using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    /// <summary>
    /// How the values of one stacked column lie on top of each other.
    /// </summary>
    public static class StackedColumnLayout
    {
        /// <summary>
        /// Where each value of a column starts and ends, in the order given: positive values stack
        /// upwards from zero, negative ones downwards; NaN values take no room (and start and end
        /// at NaN).
        /// </summary>
        public static IList<Tuple<double, double>> Stack(IEnumerable<double> values)
        {
            double top = 0;
            double bottom = 0;
            var result = new List<Tuple<double, double>>();
            foreach (var value in values)
            {
                if (double.IsNaN(value))
                {
                    result.Add(Tuple.Create(double.NaN, double.NaN));
                }
                else if (value >= 0)
                {
                    result.Add(Tuple.Create(top, top + value));
                    top += value;
                }
                else
                {
                    result.Add(Tuple.Create(bottom, bottom + value));
                    bottom += value;
                }
            }

            return result;
        }
    }
}
