/*
 * Gives a tick length for an axis from three bound values: a show flag, an integer length and the
 * axis. When ticks are shown, it also recomputes the axis label extent as a side effect, through
 * ChartHelper.GetAxisExtent.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class TickLengthConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other input shape or a false flag gives a length of 0.
            if (values.Length != 3) return 0d;
            if (!(values[0] is bool)) return 0d;
            if (!(values[1] is int)) return 0d;
            if (!(bool)values[0]) return 0d;
            var axis = values[2] as StraightNumericAxisBase;
            // Frozen Freezables cannot be modified, so the extent is only written to unfrozen
            // label settings.
            if (axis != null && axis.LabelSettings != null && axis.LabelSettings.IsFrozen == false)
            {
                var extent = ChartHelper.GetAxisExtent(axis, axis.LabelSettings, axis.TitleSettings);
                axis.LabelSettings.Extent = extent;
            }
            // For example, values true, 5 and an axis give 5.0.
            return (double)((int)values[1]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double val = (double)value;
                // Writes the double back to the second binding as an int by truncation, so 4.7
                // becomes 4; the first binding is left as it is.
                return new object[] { Binding.DoNothing, (int)val };
            }
            return new object[] { Binding.DoNothing, Binding.DoNothing };
        }
    }
}
