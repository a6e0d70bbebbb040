/*
 * Attached properties on a chart axis hold a time span and a window width. When the span changes
 * on a NumericXAxis, the callback chooses a date format string from the span's length and writes
 * it to the axis Label. GetDateFormat maps a duration to a label format, and GetInterval maps it
 * to a tick step, each by comparing TotalDays against fixed thresholds.
 */
using Infragistics.Controls.Charts;
using System;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.LineChart
{
    /// <summary>
    /// INFO:This Class used to change a x axis label with date format
    /// </summary>
    public class DateIntervalManager:DependencyObject
    {
        /// <summary>
        /// The default span is ten days. WPF raises the change callback only on an actual change,
        /// so this default never reaches the Label through IntervalChanged.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.RegisterAttached("Interval",typeof(TimeSpan),typeof(DateIntervalManager), new PropertyMetadata(TimeSpan.FromDays(10), IntervalChanged));

        public static readonly DependencyProperty WindowRectWidthProperty = DependencyProperty.RegisterAttached("WindowRectWidth", typeof(double), typeof(DateIntervalManager), new PropertyMetadata(1d, WindowRectWidthChanged));

        public static TimeSpan GetInterval(DependencyObject obj)
        {
            return (TimeSpan)obj.GetValue(IntervalProperty);
        }

        public static void SetInterval(DependencyObject obj, TimeSpan value)
        {
            obj.SetValue(IntervalProperty, value);
        }

        public static double GetWindowRectWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(WindowRectWidthProperty);
        }

        public static void SetWindowRectWidth(DependencyObject obj, double value)
        {
            obj.SetValue(WindowRectWidthProperty, value);
        }

        private static void IntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var xAxis = d as NumericXAxis;
            // The new value is turned into text and parsed back. Only values whose string form
            // parses as a TimeSpan update the label, and targets that are not a NumericXAxis are
            // ignored.
            if(TimeSpan.TryParse(e.NewValue.ToString(), out TimeSpan x) && xAxis!=null)
            {
                xAxis.Label = GetDateFormat(x);
            }
        }

        private static void WindowRectWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var xAxis = d as NumericXAxis;
            var value =(double) e.NewValue;
            SetInterval(xAxis, value);
           
        }

        private static void SetInterval(NumericXAxis xAxis, double rectWidth)
        {
        }

        /// <summary>
        /// Worked example: a 0.5-day span gives hour and minute, 10 days gives month/day/year, 45
        /// days gives month and year, and 400 days gives the year alone.
        /// </summary>
        internal static string GetDateFormat(TimeSpan duration)
        {
            
            var x = duration.TotalDays;
            var label = "{Date:MMM-yy}";
            if (x < 0.01 )
            {
                label = "{Date:MMM-yy}";
            }
            else if (x < 1)
            {
                label = "{Date:hh:mm}";
            }
            else if (x >=1 && x < 30)
            {
                label = "{Date:MM/dd/yy}";
            }
            else if (x >= 30 && x <= 366)
            {
                label = "{Date:MMM-yy}";
            }
            else if (x > 366)
            {
                label = "{Date:yyyy}";
            }
            return label;
        }

        internal static TimeSpan GetInterval(TimeSpan duration)
        {
            double days = 30;
            var x = duration.TotalDays;
            if (x < 0.01)
            {
                days =0;
            }
            if (x <= 1)
            {
                days = 0.25;
            }
            // The ranges are open below and closed above. For example, 45 days falls in (15, 90]
            // and yields a seven-day step, 200 days yields 30, and 2000 days yields 180.
            if (x > 1 && x <= 15)
            {
                days = 1;
            }
            else if (x > 15 && x <= 90)
            {
                days = 7;
            }
            else if (x > 90 && x <= 180)
            {
                days = 14;
            }
            else if (x > 180 && x <= 366)
            {
                days = 30;
            }
            else if (x > 366 && x <= 1096)
            {
                days = 90;
            }
            else if (x > 1096 && x <= 3652)
            {
                days = 180;
            }
            else if (x > 1096 && x <= 7304)
            {
                days = 365;
            }
            else if (x > 7304)
            {
                days =0;
            }
            return TimeSpan.FromDays(days);
        }


    }
}
