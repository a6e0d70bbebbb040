/*
 * Formats an axis tick value as label text from a double and an optional y-axis view model.
 * Without an axis, it uses the default display text. With an axis, it applies the axis format
 * string, or converts the number through GetDateTimeFromDouble when the first curve container is
 * an XY container whose variable is a date. Any exception gives an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class TicksConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null)
                    return String.Empty;

                if (values.Length < 2)
                    return String.Empty;

                // Only a boxed double passes, so an int or string value gives an empty label.
                if (!(values[0] is double))
                    return String.Empty;

                var number = System.Convert.ToDouble(values[0]);

                var axis = values[1] as IYAxisViewModel;

                if (axis == null)
                    return number.ToDisplayText();

                // Only the first container is checked; an axis with no containers falls through to
                // the format string.
                var container = axis.CurveContainers.FirstOrDefault() as ICurveContainer;

                if (container != null && container.ContainerType == CurveContainerType.XYContainer)
                    return container.ContainerVariable.IsVariableTypeDate ? WPFUtility.GetDateTimeFromDouble(number) : number.ToDisplayText(axis.FormatString.Text);

                return number.ToDisplayText(axis.FormatString.Text);
            }
            catch
            {
                return String.Empty;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
