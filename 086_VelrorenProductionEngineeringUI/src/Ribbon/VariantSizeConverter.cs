/*
 * A WPF value converter that maps the ribbon model's ButtonSize onto Actipro's VariantSize for
 * binding.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    internal class VariantSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null values, values that are not ButtonSize, and any ButtonSize outside the three
            // listed cases all fall back to Medium.
            if (value != null && value is ButtonSize)
            {
                switch((ButtonSize)value)
                {
                    case ButtonSize.Large:
                        return VariantSize.Large;
                    case ButtonSize.Medium:
                        return VariantSize.Medium;
                    case ButtonSize.Small:
                        return VariantSize.Small;
                }
            }
            return VariantSize.Medium;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The reverse direction returns the incoming value unchanged, with no mapping back to
            // ButtonSize.
            return value;
        }
    }
}
