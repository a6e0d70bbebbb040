using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Shows enum values by their display text and reads them back. The key of a value is
    /// "EnumType_Value"; this assembly ships no translated texts, so the text of a value is its name.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        /// <summary>
        /// Keys of the texts handed out so far, so that a text shown in a list maps back to its value.
        /// </summary>
        private static readonly Dictionary<string, string> _keysByText = new Dictionary<string, string>();

        public ResourceEnumConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum)
            {
                return GetLocalizedEnumValueText((Enum)value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return EnumValueFromLocalizedText((string)value, EnumType);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public static string GetLocalizedEnumValueText(Enum value)
        {
            string text = value.ToString();
            lock (_keysByText)
            {
                _keysByText[text] = value.GetType().Name + "_" + text;
            }
            return text;
        }

        /// <summary>
        /// The key of a text handed out by GetLocalizedEnumValueText; an unknown text is its own key.
        /// </summary>
        public static string GetResourceKey(string localizedText)
        {
            string key;
            lock (_keysByText)
            {
                if (localizedText != null && _keysByText.TryGetValue(localizedText, out key))
                {
                    return key;
                }
            }
            return localizedText;
        }

        /// <summary>
        /// The enum value name that a key stands for.
        /// </summary>
        public static string GetResoucefromResouceKey(string key)
        {
            if (key == null)
            {
                return null;
            }
            return key.Substring(key.LastIndexOf('_') + 1);
        }

        /// <summary>
        /// The value of enumType whose text is the given one; throws ArgumentException for a text
        /// of no value.
        /// </summary>
        public static object EnumValueFromLocalizedText(string localizedText, Type enumType)
        {
            foreach (Enum value in Enum.GetValues(enumType))
            {
                if (GetLocalizedEnumValueText(value) == localizedText)
                {
                    return value;
                }
            }
            throw new ArgumentException("No " + enumType.Name + " value has the text " + localizedText);
        }
    }
}
