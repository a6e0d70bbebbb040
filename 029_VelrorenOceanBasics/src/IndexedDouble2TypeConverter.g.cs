using System;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Ocean.Basics
{
    internal class IndexDouble2TypeConverter : TypeConverter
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
            string targetString = value as string;

            if (targetString != null)
            {
                if (String.Compare(targetString, "Zero", true, CultureInfo.InvariantCulture) == 0)
                {
                    return IndexDouble2.Zero();
                }

                string[] inputs = targetString.Split(new char[] { ':' });

                if (inputs.Length != 2)
                {
                    return IndexDouble2.Zero();
                }

                double i, j;
                if (double.TryParse(inputs[0], NumberStyles.Float, CultureInfo.InvariantCulture, out i) &&
                    double.TryParse(inputs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out j))
                {
                    return new IndexDouble2(i, j);
                }

                return IndexDouble2.Zero();
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
