/*
 * Maps a string to an OfmSeriesType for bindings, falling back to TimeDepth for null, non-string
 * or whitespace-only input and passing TimeDepth to ParseEnum as its default. ConvertBack writes
 * the value's ToString text back and leaves the source untouched when it is null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    /// <summary>Converter to convert a string into an OfmSeriesType value.</summary>
    [ExcludeFromCodeCoverage]
    public class SeriesTypeConverter : MarkupExtension, IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string, such as an already boxed enum, also falls back to
            // TimeDepth, because value as string yields null.
            return string.IsNullOrWhiteSpace(value as string)
                       ? OfmSeriesType.TimeDepth
                       : ((string)value).ParseEnum(OfmSeriesType.TimeDepth);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null ? value.ToString() : Binding.DoNothing;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion
    }
}
