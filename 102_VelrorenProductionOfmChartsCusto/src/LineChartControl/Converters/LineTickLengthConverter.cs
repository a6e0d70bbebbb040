/*
 * Turns a flag, an int length and an optional axis into a tick length for a multi-binding. The int
 * comes back as a double only when three values arrive, the first is a true bool and the second is
 * an int; otherwise the result is 0. Before returning, it refreshes the axis label extent as a
 * side effect.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    [ExcludeFromCodeCoverage]
    public class LineTickLengthConverter : MarkupExtension, IMultiValueConverter
    {
        #region Public Methods and Operators

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length != 3)
            {
                return 0d;
            }

            if (values[0] is not bool)
            {
                return 0d;
            }

            if (values[1] is not int)
            {
                return 0d;
            }

            if (!(bool)values[0])
            {
                return 0d;
            }

            // Writing to frozen label settings would throw, so the extent is recomputed only for
            // unfrozen settings on a straight numeric axis.
            if (values[2] is StraightNumericAxisBase axis &&
                axis.LabelSettings is not null &&
                !axis.LabelSettings.IsFrozen)
            {
                axis.LabelSettings.Extent = axis.GetLineChartAxisExtent(
                    axis.LabelSettings, axis.TitleSettings);
            }

            return (double)(int)values[1];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                // Only the second source is written back, and the cast truncates, so 4.7 becomes
                // 4.
                return new[] { Binding.DoNothing, (int)(double)value };
            }

            return new object[] { Binding.DoNothing, Binding.DoNothing };
        }

        #endregion
    }
}
