using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.TemplateManager.Converters
{
    /// <summary>
    /// Shows the field whose name matches the chosen StartRateType. values[1] set to true hides it
    /// whatever the type; the ConverterParameter must be the enum member's exact name.
    /// </summary>
    public class StartRateOptionsToVisibility : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Visibility.Collapsed;
            if (values.Length != 2)
                return Visibility.Collapsed;

            if (!(values[0] is StartRateType))
                return Visibility.Collapsed;

            if (!(values[1] is bool))
                return Visibility.Collapsed;

            if ((bool)values[1])
                return Visibility.Collapsed;

            // Comparison is ordinal and case-sensitive against ToString(), so renaming an enum
            // member silently hides the field.
            return ((StartRateType)values[0]).ToString() == (string)parameter ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
