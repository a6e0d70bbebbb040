using System;
using System.Globalization;
using System.ComponentModel;

using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A type converter to convert a <c>LatticeInfo</c> from a string.
    /// </summary>
    /// <remarks>
    /// This type does not support any other conversions, and only supports
    /// conversion from the string "Null".
    /// </remarks>
    class LatticeInfoTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            var svalue = value as string;
            if (svalue != null)
            {
                // Matches "Null" in any letter case, using invariant culture rules. Any other
                // string throws NotSupportedException instead of falling back to the base
                // converter.
                if (String.Compare(svalue, "Null", true, CultureInfo.InvariantCulture) == 0)
                {
                    return LatticeInfo.Null;
                }
                else
                {
                    throw new NotSupportedException(Resources.ExceptionLatticeInfoTypeConverterDoesNotSupportString);
                }

            }
            // Non-string values go to the base TypeConverter, which throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
