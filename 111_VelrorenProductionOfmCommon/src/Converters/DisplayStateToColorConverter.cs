/*
 * Maps an annotation display state to the brush that paints it, for use inline in XAML bindings.
 * Full, Half and Off each get a fully opaque SolidColorBrush, with Off being white, and anything
 * that is not a display state gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Common.Converters
{
    public class DisplayStateToColorConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is AnnotationDisplayState))
            {
                return null;
            }
            var displayState = (AnnotationDisplayState)value;
            // A new brush is made on every conversion, so bound elements never share a brush
            // instance.
            switch (displayState)
            {
                case AnnotationDisplayState.Full:
                    return new SolidColorBrush(Color.FromArgb(255, 222, 170, 0));
                case AnnotationDisplayState.Half:
                    return new SolidColorBrush(Color.FromArgb(255, 238, 212, 128));
                case AnnotationDisplayState.Off:
                    return new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                default:
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
