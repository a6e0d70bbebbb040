/*
 * Holds one sample of a series: its date, value and elapsed time, plus a cumulative value that
 * starts at zero.
 */
using System;
using Velroren.Production.Ofm.Common.Testing.Attributes;

namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    public class TimeValue
    {
        public TimeValue(DateTime date, double value, double elapsedTime)
        {
            Date = date;
            ElapsedTime = elapsedTime;
            Value = value;
            // CumulativeValue is the only property with a setter, so it alone can change after
            // construction.
            CumulativeValue = 0;
        }

        [DefaultSetup(Default = typeof(DateTime), HasPropertyChanged = false)]
        public DateTime Date { get; }

        /// <summary>
        /// May be NaN; TypeWell builds NaN samples when data is missing.
        /// </summary>
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double Value { get; }

        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double ElapsedTime { get; }

        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double CumulativeValue { get; set; }
    }
}
