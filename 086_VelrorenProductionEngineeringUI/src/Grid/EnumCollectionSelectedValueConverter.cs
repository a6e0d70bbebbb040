/*
 * Value converter for a selected-value binding: an enum value is wrapped in EnumResource for the
 * view, and ConvertBack unwraps it to the binding's source type. Values that are not enums pass
 * through both ways, and a null value yields Binding.DoNothing.
 */
using System;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class EnumCollectionSelectedValueConverter : IValueConverter
    {
        #region Members

        private bool _useShortDisplayName;

        #endregion //Members

        #region Constructor

        public EnumCollectionSelectedValueConverter() : this(useShortDisplayName: false)
        {
        }

        public EnumCollectionSelectedValueConverter(bool useShortDisplayName)
        {
            _useShortDisplayName = useShortDisplayName;
        }
        #endregion //Constructor

        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null)
            {
                // Only enum values are wrapped; anything else is returned as it is.
                if (value.GetType().IsEnum)
                {
                    return new Velroren.Production.Engineering.UI.Converters.EnumResource(value as Enum, _useShortDisplayName);
                }
                else
                {
                    return value;
                }
            }

            if (value != null)
            {
                return value;
            }

            // Null input leaves the target untouched.
            return Binding.DoNothing;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is EnumResource)
            {
                EnumResource instance = value as EnumResource;
                // Convert.ChangeType turns the wrapped Value into targetType and throws if that
                // conversion is not possible.
                return System.Convert.ChangeType(instance.Value, targetType);
            }
            else
            {
                return value;
            }
        }


        #endregion //Public Methods
    }
}
