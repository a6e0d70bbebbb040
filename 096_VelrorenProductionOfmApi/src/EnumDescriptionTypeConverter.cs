using System;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Production.Ofm
{
    /// <summary>
    /// Shows each enum member as the text of its [Description] attribute; members without one show
    /// their own name. It stands in this namespace so that the enums of the Ofm API, the charts and
    /// Ofm.Common all reach it.
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
            {
                var field = EnumType.GetField(Enum.GetName(EnumType, value) ?? string.Empty);
                var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (description != null)
                    return description.Description;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
