using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Desktop.Converters
{
    /// <summary>
    /// Converts a plugin type to its display text
    /// </summary>
    public class PluginTypeEnumToStringConverter : IValueConverter
    {
        #region -- IValueConverter Members -- 

        /// <summary>
        /// Convert the value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string PluginTypeString = string.Empty;
            if (value is PluginType)
            {
                if (value.Equals(PluginType.Tool))
                    PluginTypeString = "Tool";
                else if (value.Equals(PluginType.Service))
                    PluginTypeString = "Service";
                else if (value.Equals(PluginType.Widget))
                    PluginTypeString = "Widget";
                else
                    PluginTypeString = "NA";
            }

            return PluginTypeString;
        }

        /// <summary>
        /// Convert the value back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (System.Windows.DependencyProperty.UnsetValue);
        }

        #endregion
    }
}
