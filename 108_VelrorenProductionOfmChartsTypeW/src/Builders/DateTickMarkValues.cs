/*
 * Supplies tick positions for the date X axis: ticks sit on whole multiples of the axis's major
 * interval, covering the span from just below its actual minimum to just above its actual maximum.
 * No ticks are returned when the axis is unset, its actual range or major interval is missing, or
 * the interval is not positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Util;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    public class DateTickMarkValues : NumericTickmarkValues
    {
        #region Constructors

        public DateTickMarkValues()
        {
        }

        /// <summary>
        /// Ticks are computed only when an axis is given.
        /// </summary>
        public DateTickMarkValues(NumericXAxis axis)
        {
            Axis = axis;
        }

        #endregion

        #region Properties
        
        public NumericXAxis Axis { get; set; }

        #endregion

        #region Methods

        public override IEnumerable GetMajorValues()
        {
            return GetValuesForTickmarks(0, (axis, range) => GetRange(axis));
        }

        private TickmarkValuesRange GetRange(Axis axis)
        {
            var newRange = new TickmarkValuesRange(axis.VisibleRange) as INotifyPropertyChanged;
            return newRange as TickmarkValuesRange;
        }

        public override IEnumerable GetValuesForTickmarks(double muliplierIndex, Func<Axis, TickmarkValuesRange, TickmarkValuesRange> getTickmarkValuesRange)
        {
            if (Axis == null)
                return new List<object>();
            if (Axis.ActualMinimumValue == null || Axis.ActualMaximumValue == null)
                return new List<object>();
            var range = new double[]
            {

                Convert.ToDouble(Axis.ActualMinimumValue),
                Convert.ToDouble(Axis.ActualMaximumValue)
            };
            var majorInterval = GetActualMajorInterval();
            if (majorInterval == null)
                return new List<object>();
            double interval = Convert.ToDouble(majorInterval);
            if (interval == double.NaN || interval <= 0 || range[0] == double.NaN || range[1] == double.NaN)
                return new List<object>();
            // Example: an interval of 10 over a range of 3 to 27 gives a first tick of 0 and a
            // last tick of 30, so the ticks are 0, 10, 20 and 30. The epsilon moves each end
            // slightly outward before rounding.
            double firstTick = Math.Floor((range[0] - AxisHelper.TickmarkEpsilon) / interval) * interval;
            double lastTick = Math.Ceiling((range[1] + AxisHelper.TickmarkEpsilon)/ interval) * interval;
            double nextTick = firstTick;
            var values = new List<double>();
            while (nextTick <= lastTick)
            {
                values.Add(nextTick);

                nextTick += interval;
            }
            return new List<double>(values);
        }
        #endregion
    }
}
