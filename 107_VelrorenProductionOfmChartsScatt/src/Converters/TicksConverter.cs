using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Globalization;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Converters
{
    /// <summary>
    /// BubbleAxis ViewModel To Label text.
    /// </summary>
    public class TicksConverter : MarkupExtension, System.Windows.Data.IMultiValueConverter
    {
        #region Markup methods

        /// <summary>
        /// Markups the extension for binding evaluation
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <returns>The converter</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion Markup methods

        #region Convert functions

        /// <summary>
        /// Ticks to Converter.
        /// </summary>
        /// <param name="values"> Values to convert - Tick value and Axis ViewModel.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Information about culture.</param>
        /// <returns>Value converted.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any failure yields an empty label rather than an exception, so a bad tick value or a
            // partly built axis view model leaves that tick blank instead of breaking the binding.
            try
            {
                if (values == null)
                {
                    return string.Empty;
                }

                if (values.Length < 2)
                {
                    return string.Empty;
                }

                // Only a boxed double passes; an int or decimal tick gives an empty label rather
                // than being converted.
                if (!(values[0] is double))
                {
                    return string.Empty;
                }

                var value = System.Convert.ToDouble(values[0]);

                // values[1] may be an X axis or a scatter Y axis view model; a date variable is
                // formatted as a date, with the axis range choosing the precision.
                var xAxis = values[1] as XAxisViewModel;
                if (xAxis != null && xAxis.VariableViewModel.IsVariableTypeDate)
                {
                    return GetDateTimeFromDouble(value, xAxis.AxisScale.MinValue, xAxis.AxisScale.MaxValue);
                }

                var yAxis = values[1] as ScatterYAxisViewModel;
                if (yAxis != null && yAxis.Curve.VariableViewModel.IsVariableTypeDate)
                {
                    return GetDateTimeFromDouble(value, yAxis.AxisScale.MinValue, yAxis.AxisScale.MaxValue);
                }

                if (xAxis != null)
                {
                    return ValueConverters.ToDisplayText(value, xAxis.FormatString.Text);
                }

                // When values[1] is neither view model, yAxis is null and a null format string is
                // passed.
                return ValueConverters.ToDisplayText(value, yAxis?.FormatString.Text);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Ticks Converter Back.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="targetTypes">Target types.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Information about culture.</param>
        /// <returns>Value converted.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the date time string from a double.
        /// </summary>
        /// <param name="value">A double that represents an OADate.</param>
        /// <param name="min">A double that represents a minimum axis value.</param>
        /// <param name="max">A double that represents a maximum axis value.</param>
        /// <returns>A string that represents a date in a specific format.</returns>
        public static string GetDateTimeFromDouble(double value, double min, double max)
        {
            string myDate;

            // Values below 190000 are read as OADates; larger ones go through
            // DateUtilities.OfmDateToDateTime.
            if (value < 190000)
            {
                // OADate backwards compatibility hack
                if (MathUtility.IsEqual(value, 0))
                {
                    // Zero is not passed to FromOADate; it shows the same fixed date used for
                    // out-of-range values.
                    var specialDate = new DateTime(1900, 1, 1);
                    myDate = specialDate.ToString(ToDateTimeFormat(specialDate, min, max));
                }
                else
                {
                    myDate = DateTime.FromOADate(value).ToString(ToDateTimeFormat(DateTime.FromOADate(value), min, max));
                }
            }
            else
            {
                // Values at or above 9.9999999999e+10 also fall back to that fixed date instead of
                // being converted.
                if (MathUtility.IsMoreOrEqual(value, 9.9999999999e+10))
                {
                    var specialDate = new DateTime(1900, 1, 1);
                    myDate = specialDate.ToString(ToDateTimeFormat(specialDate, min, max));
                }
                else
                {
                    myDate = DateUtilities.OfmDateToDateTime(value).ToString(ToDateTimeFormat(DateUtilities.OfmDateToDateTime(value), min, max));
                }
            }

            return myDate;
        }

        /// <summary>
        /// Adds the finest non-zero time part only when the axis span max - min is at most 1; wider
        /// axes always get the date alone. Example: 14:30:00 with a span of 0.5 gives "M/d/yyyy
        /// H:mm", but with a span of 2 gives "M/d/yyyy". The "/" becomes the current culture's date
        /// separator.
        /// </summary>
        public static string ToDateTimeFormat(DateTime datetime, double min, double max)
        {
            var diff = max - min;
            if (datetime.Second > 0 && diff <= 1)
            {
                return "M/d/yyyy H:mm:ss";
            }

            if (datetime.Minute > 0 && diff <= 1)
            {
                return "M/d/yyyy H:mm";
            }

            if (datetime.Hour > 0 && diff <= 1)
            {
                return "M/d/yyyy H";
            }

            return "M/d/yyyy";
        }

        #endregion Convert functions
    }
}
