/*
 * Converts enum values to and from display text held in the assembly's resources, keyed by the
 * enum type name, an underscore and the member name, and falls back to the key itself when no
 * entry exists. For enums marked with FlagsAttribute, a combined value is shown as the texts of
 * its set single-bit members joined by comma-space. Such text is parsed back by splitting on the
 * same separator and OR-ing the members. Text that matches no member is handed to the base
 * EnumConverter. The static helpers get an enum's registered converter through TypeDescriptor to
 * produce display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Velroren.Production.Ofm.UI.Converters
{
    public class ResourceEnumConverter : EnumConverter
    {
        /// <summary>
        /// Set once in the constructor; _flagValues is filled only for flags enums and stays null
        /// otherwise.
        /// </summary>
        private bool _isFlagEnum = false;
        private System.Array _flagValues;

        /// <summary>
        /// Example: member Red of an enum named Color gives key Color_Red, and if the resources
        /// lack that key the text is Color_Red itself. The lookup uses
        /// Properties.Resources.Culture, not a culture passed to ConvertTo.
        /// </summary>
        public string GetValueText(object value)
        {
            Type type = value.GetType();

            string key = string.Format("{0}_{1}", type.Name, value.ToString());
            string text = Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
            if (text == null)
                text = key;
            return text;
        }

        /// <summary>
        /// Tests for a power of two: value &amp; (value - 1) clears the lowest set bit and leaves
        /// zero only when one bit was set, e.g. 4 &amp; 3 = 0 but 6 &amp; 5 = 4. Zero is excluded
        /// explicitly, because 0 &amp; (0 - 1) is also zero.
        /// </summary>
        private bool IsSingleBitValue(UInt64 value)
        {
            switch (value)
            {
                case 0:
                    return false;
                case 1:
                    return true;
                default:
                    UInt64 before = value - 1;
                    UInt64 and = value & before;
                    return and == 0;
            }
        }

        private string GetFlagValueText(object value)
        {
            // A value that is itself a declared member, including a named combination, shows its
            // own text rather than being split into bits.
            if (Enum.IsDefined(value.GetType(), value))
                return GetValueText(value);

            // Values pass through UInt32, so an underlying value outside that range makes
            // Convert.ToUInt32 throw OverflowException.
            UInt64 mask = System.Convert.ToUInt32(value);
            string text = null;

            // Appends each single-bit member wholly contained in the mask, in Enum.GetValues
            // order. For example, mask 5 with members 1, 2 and 4 yields the texts for 1 and 4
            // joined by comma-space; set bits that no single-bit member covers are dropped.
            foreach (object enumValue in _flagValues)
            {
                UInt64 v = System.Convert.ToUInt32(enumValue);
                if (IsSingleBitValue(v)
                    && (v & mask) == v)
                {
                    string s = GetValueText(enumValue);

                    if (text == null)
                        text = s;
                    else
                        text = string.Format("{0}, {1}", text, s);
                }
            }
            // Null when no single-bit member matched, e.g. an undeclared zero.
            return text;
        }

        /// <summary>
        /// Checks for FlagsAttribute once and caches the member list, so flag formatting does not
        /// fetch it on every call.
        /// </summary>
        public ResourceEnumConverter(Type type)
            : base(type)
        {
            Type flagAttrType = typeof(System.FlagsAttribute);
            object[] atts = type.GetCustomAttributes(flagAttrType, true);
            _isFlagEnum = atts.Length > 0;

            if (_isFlagEnum)
                _flagValues = Enum.GetValues(type);
        }

        /// <summary>
        /// Reverse lookup that compares display text against each member; the first match wins if
        /// two members share a text, and null means no match.
        /// </summary>
        private object GetValue(string text)
        {
            foreach (object enumValue in Enum.GetValues(EnumType))
            {
                if (GetValueText(enumValue) == text)
                    return enumValue;
            }
            return null;
        }

        private object GetFlagValue(string text)
        {
            // Trying the whole string first keeps a named combination, or a text that contains
            // comma-space, from being split.
            object whole = GetValue(text);
            if (whole != null)
                return whole;

            UInt64 mask = 0;
            // Any part that matches no member aborts with null, so ConvertFrom falls back to the
            // base parser. For example, the joined texts for 1 and 4 build mask 1 | 4 = 5.
            foreach (string part in text.Split(new string[] { ", " }, StringSplitOptions.None))
            {
                object enumValue = GetValue(part);
                if (enumValue == null)
                    return null;
                mask |= System.Convert.ToUInt32(enumValue);
            }
            return Enum.ToObject(EnumType, mask);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                object result = _isFlagEnum
                    ? GetFlagValue((string)value) : GetValue((string)value);
                // The base EnumConverter then parses the raw member names and throws if the text
                // is not valid there either.
                if (result == null)
                    result = base.ConvertFrom(context, culture, value);

                return result;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only string targets with a non-null value use resource text; every other case goes
            // to the base converter.
            if (destinationType == typeof(String)
                && value != null)
            {
                if (_isFlagEnum == false)
                    return GetValueText(value);
                else
                    return GetFlagValueText(value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        /// <summary>
        /// Goes through TypeDescriptor, so it uses whatever converter is registered for the enum's
        /// type, not necessarily this class.
        /// </summary>
        public static string ConvertToString(Enum value)
        {
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToString(value);
        }


        // http://stackoverflow.com/questions/972307/can-you-loop-through-all-enum-values
        public static List<KeyValuePair<Enum, string>> GetValues(Type enumType,
            CultureInfo culture)
        {
            var keyValues = new List<KeyValuePair<Enum, string>>();

            var typeConverter = TypeDescriptor.GetConverter(enumType);

            // One pair per declared member in Enum.GetValues order; a non-enum type makes
            // Enum.GetValues throw ArgumentException.
            foreach (var value in Enum.GetValues(enumType))
            {
                var keyValue = new KeyValuePair<Enum, string>(
                    (Enum)value,
                    typeConverter.ConvertToString(null, culture, value));

                keyValues.Add(keyValue);
            }

            return keyValues;
        }

        public static List<KeyValuePair<Enum, string>> GetValues(Type enumType)
        {
            // Defaults to the current UI culture, the culture resource lookups normally follow.
            CultureInfo culture = CultureInfo.CurrentUICulture;

            return GetValues(enumType, culture);
        }

    }
}
