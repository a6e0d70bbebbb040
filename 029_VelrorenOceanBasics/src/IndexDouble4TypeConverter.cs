/*
 * Turns text into IndexDouble4 values for component-model conversion, accepting "Zero" or four
 * colon-separated numbers, with malformed text falling back to the zero value.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Ocean.Basics
{
	class IndexDouble4TypeConverter : TypeConverter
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
			if (value is string)
			{
				var stringValue = value as string;
				// Case is ignored, so "zero" also matches.
				if (string.Compare(stringValue, "Zero", true, CultureInfo.InvariantCulture) == 0)
				{
					return IndexDouble4.Zero();
				}
				var doubles = stringValue.Split(':');
				// A wrong part count, such as "1:2:3", yields Zero instead of throwing.
				if (doubles.Length != 4)
				{
					return IndexDouble4.Zero();
				}
				double a, b, c, d;
				// Invariant culture makes "1.5:2:3:4" parse the same on any locale; one unparsable
				// part makes the whole result Zero.
				if (double.TryParse(doubles[0], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
					&& double.TryParse(doubles[1], NumberStyles.Float, CultureInfo.InvariantCulture, out b)
					&& double.TryParse(doubles[2], NumberStyles.Float, CultureInfo.InvariantCulture, out c)
					&& double.TryParse(doubles[3], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				{
					return new IndexDouble4(a, b, c, d);
				}
				// Default to zero vector
				return IndexDouble4.Zero();
			}
			// Non-string values go to the base converter.
			return base.ConvertFrom(context, culture, value);
		}
	}
}
