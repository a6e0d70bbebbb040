/*
 * Shows an element only when a bound collection of controls holds at least two IPrintable items.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class PrintableToVisibleConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var container = value as ObservableCollection<Control>;
            // A null value or any type other than ObservableCollection<Control> also collapses;
            // one IPrintable among three controls gives Collapsed, two give Visible.
            return container == null
                ? Visibility.Collapsed
                : (container.Where(v => v is IPrintable).ToList().Count <= 1
                    ? Visibility.Collapsed
                    : Visibility.Visible);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
