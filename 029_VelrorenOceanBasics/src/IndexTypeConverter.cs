/*
 * Three type converters turn strings into Index2, Index3 and Index4 values. Each accepts the word
 * "Zero" in any letter case, or exactly as many colon-separated integers as the type has
 * components. Any other string gives the type's Zero() value instead of an exception. Inputs that
 * are not strings go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Velroren.Ocean.Basics
{
    internal class Index2TypeConverter : TypeConverter
    {
        /// <summary>
        /// Strings are added to the base set of source types, so the string branch of ConvertFrom
        /// is the only custom path.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string sVal = value as string;
            if (sVal != null)
            {
                // The compare ignores case and uses the invariant culture, so "zero" and "ZERO"
                // also match.
                if (String.Compare(sVal, "Zero", true, CultureInfo.InvariantCulture) == 0)
                {
                    return Index2.Zero();
                }

                // Example: "3:-7" splits into {"3", "-7"} and gives Index2(3, -7), while "3:7:1"
                // has three parts and falls back to Zero. Split keeps empty parts, so "3:" has two
                // parts but fails the parse below.
                string[] subVals = sVal.Split(':');
                if (subVals.Length != 2)
                {
                    return Index2.Zero();
                }

                int i1, i2;
                // NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 4:
                // +5" parses. A value outside the int range fails TryParse and returns Zero.
                if (int.TryParse(subVals[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out i1) &&
                    int.TryParse(subVals[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out i2))
                {
                    return new Index2(i1, i2);
                }
                else
                {
                    return Index2.Zero();
                }
            }
            // Non-string values, including null, go to the base class, which reports them as
            // unsupported.
            return base.ConvertFrom(context, culture, value);
        }
    }

    internal class Index3TypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string sVal = value as string;
            if (sVal != null)
            {
                if (String.Compare(sVal, "Zero", true, CultureInfo.InvariantCulture) == 0)
                {
                    return Index3.Zero();
                }

                string[] subVals = sVal.Split(':');
                // This uses the same scheme as Index2 but needs exactly three parts, so "1:2:3"
                // gives Index3(1, 2, 3).
                if (subVals.Length != 3)
                {
                    return Index3.Zero();
                }

                int i1, i2, i3;
                // The && chain stops at the first part that fails, and any bad part returns Zero.
                if (int.TryParse(subVals[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out i1) &&
                    int.TryParse(subVals[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out i2) &&
                    int.TryParse(subVals[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out i3))
                {
                    return new Index3(i1, i2, i3);
                }
                else
                {
                    return Index3.Zero();
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    internal class Index4TypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string sVal = value as string;
            if (sVal != null)
            {
                if (String.Compare(sVal, "Zero", true, CultureInfo.InvariantCulture) == 0)
                {
                    return Index4.Zero();
                }

                string[] subVals = sVal.Split(':');
                // Four parts are required; for example "1:2" returns Index4.Zero() rather than
                // throwing.
                if (subVals.Length != 4)
                {
                    return Index4.Zero();
                }

                int i1, i2, i3, i4;
                if (int.TryParse(subVals[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out i1) &&
                    int.TryParse(subVals[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out i2) &&
                    int.TryParse(subVals[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out i3) &&
                    int.TryParse(subVals[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out i4))
                {
                    return new Index4(i1, i2, i3, i4);
                }
                else
                {
                    return Index4.Zero();
                }
            }
            // As for the other converters, values that are not strings are left to the base class.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
