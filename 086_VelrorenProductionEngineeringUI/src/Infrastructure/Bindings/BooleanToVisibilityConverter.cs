using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.UI.Infrastructure.Bindings
{
    /// <summary>The boolean-to-visibility converter written in XAML as a markup extension: true shows, false collapses.</summary>
    public class BooleanToVisibilityConverter : MarkupExtension, IValueConverter
    {
        private static readonly BoolToVisibilityConverter Converter = new BoolToVisibilityConverter();

        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Converter.Convert(value, targetType, parameter, culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Converter.ConvertBack(value, targetType, parameter, culture);
    }
}
