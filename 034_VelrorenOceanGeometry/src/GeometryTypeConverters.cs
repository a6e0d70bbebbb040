using System;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Converts the string "Null", in any letter case, and the text that <see cref="Point2.ToString"/>
    /// gives, such as "(1;2)", to a <see cref="Point2"/>.
    /// </summary>
    internal class Point2TypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var svalue = value as string;
            if (svalue == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            if (String.Compare(svalue, "Null", true, CultureInfo.InvariantCulture) == 0)
            {
                return Point2.Null;
            }

            string[] parts = Misc.Splitter(svalue.Trim());
            if (parts.Length != 2)
            {
                throw new FormatException(svalue);
            }

            return new Point2(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Converts only the string "Empty", in any letter case, to the empty value of a geometry
    /// collection; any other string is not supported.
    /// </summary>
    internal abstract class EmptyOnlyTypeConverter : TypeConverter
    {
        private readonly object empty;
        private readonly string notSupportedMessage;

        protected EmptyOnlyTypeConverter(object empty, string notSupportedMessage)
        {
            this.empty = empty;
            this.notSupportedMessage = notSupportedMessage;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var svalue = value as string;
            if (svalue == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            if (String.Compare(svalue, "Empty", true, CultureInfo.InvariantCulture) == 0)
            {
                return empty;
            }

            throw new NotSupportedException(notSupportedMessage);
        }
    }

    internal class Point2SetTypeConverter : EmptyOnlyTypeConverter
    {
        public Point2SetTypeConverter() : base(Point2Set.Empty, Resources.ExceptionPoint2SetTypeConverterDoesNotSupportString) { }
    }

    internal class Point3SetTypeConverter : EmptyOnlyTypeConverter
    {
        public Point3SetTypeConverter() : base(Point3Set.Empty, Resources.ExceptionPoint3SetTypeConverterDoesNotSupportString) { }
    }

    internal class Polyline2TypeConverter : EmptyOnlyTypeConverter
    {
        public Polyline2TypeConverter() : base(Polyline2.Empty, Resources.ExceptionPolyline2TypeConverterDoesNotSupportString) { }
    }

    internal class Polyline3TypeConverter : EmptyOnlyTypeConverter
    {
        public Polyline3TypeConverter() : base(Polyline3.Empty, Resources.ExceptionPolyline3TypeConverterDoesNotSupportString) { }
    }

    internal class Polyline2SetTypeConverter : EmptyOnlyTypeConverter
    {
        public Polyline2SetTypeConverter() : base(Polyline2Set.Empty, Resources.ExceptionPolyline2SetTypeConverterDoesNotSupportString) { }
    }

    internal class Polyline3SetTypeConverter : EmptyOnlyTypeConverter
    {
        public Polyline3SetTypeConverter() : base(Polyline3Set.Empty, Resources.ExceptionPolyline3SetTypeConverterDoesNotSupportString) { }
    }
}
