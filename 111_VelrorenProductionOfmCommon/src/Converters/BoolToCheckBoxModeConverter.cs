/*
 * Holds two XAML value converters that also act as markup extensions, so a binding can create one
 * inline; ProvideValue hands back the same instance rather than a new one. The first turns a bool
 * into the tree check-box mode, and the second turns a bool into visibility and back again. Any
 * non-bool input falls to the off state, Manual or Collapsed.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Controls.Menus;

namespace Velroren.Production.Ofm.Common.Converters
{
    public class BoolToCheckBoxModeConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and boxed non-bool values, such as a nullable bool with no value, land here and
            // get Manual, the same as false.
            if (!(value is bool))
            {
                return TreeCheckBoxMode.Manual;
            }
            bool isVisible = (bool)value;

            return isVisible ? TreeCheckBoxMode.Auto : TreeCheckBoxMode.Manual;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

    public class BoolToVisibilityDebugConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool))
            {
                return System.Windows.Visibility.Collapsed;
            }
            bool isVisible = (bool)value;

            return isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visible maps back to true, so Hidden and Collapsed both read back as false.
            if (!(value is System.Windows.Visibility))
            {
                return false;
            }
            var visibility = (System.Windows.Visibility)value;

            return visibility == System.Windows.Visibility.Visible;
        }
    }
}
