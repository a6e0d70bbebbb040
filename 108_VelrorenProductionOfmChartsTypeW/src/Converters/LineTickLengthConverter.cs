/*
 * Yields the axis tick length as a double from a display flag and an integer length, or 0.0 when
 * ticks are hidden or the inputs have the wrong types. When ticks are shown and the third value is
 * a StraightNumericAxisBase with non-frozen label settings, it also recomputes their Extent.
 * ConvertBack writes only the length back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    /// <summary>
    /// Converter to take care of check boxes to calculate the value of the axis tick length
    /// </summary>
    public class LineTickLengthConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects exactly [display flag, tick length, axis].
            if (values.Length != 3)
            {
                return 0.0;
            }

            if (!(values[0] is bool))
            {
                return 0.0;
            }

            if (!(values[1] is int))
            {
                return 0.0;
            }

            var tickLength = (int)values[1];
            var display = (bool)values[0];

            if (!display)
            {
                return 0.0;
            }

            var axis = values[2] as StraightNumericAxisBase;
            // A frozen Freezable cannot be modified, so the extent is only recomputed on unfrozen
            // label settings.
            if (axis?.LabelSettings != null && !axis.LabelSettings.IsFrozen)
            {
                axis.LabelSettings.Extent = axis.GetChartAxisExtent(axis.LabelSettings, axis.TitleSettings);
            }

            // For example, display true and length 5 gives 5.0.
            return (double)tickLength;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                // The display flag is left untouched; the double is truncated, so 7.9 writes 7
                // back to the length source.
                return new object[] { Binding.DoNothing, (int)((double)value) };
            }

            return new object[] { Binding.DoNothing, Binding.DoNothing };
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
