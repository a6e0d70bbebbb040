using System;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Ocean.Basics
{
    internal class IndexDouble3TypeConverter : TypeConverter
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
                    return IndexDouble3.Zero();
                }

                string[] inputs = targetString.Split(new char[] { ':' });

                if (inputs.Length != 3)
                {
                    return IndexDouble3.Zero();
                }

                double i, j, k;
                if (double.TryParse(inputs[0], NumberStyles.Float, CultureInfo.InvariantCulture, out i) &&
                    double.TryParse(inputs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out j) &&
                    double.TryParse(inputs[2], NumberStyles.Float, CultureInfo.InvariantCulture, out k))
                {
                    return new IndexDouble3(i, j, k);
                }

                return IndexDouble3.Zero();
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
