/*
 * Builds an editor value constraint from a bound date, using the converter parameter to decide
 * which side the date bounds. With "StartDate" the date becomes the inclusive maximum, and with
 * "EndDate" it becomes the inclusive minimum; the other end is left open at the DateTime limit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Windows.Editors;

namespace Velroren.Production.Ofm.Common.Converters
{
    public class DateValueConstraintConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var valueConstraint = new ValueConstraint();

            var param = parameter as string;

            // A non-date value, a missing parameter or any other text yields an unrestricted
            // constraint; the list match is case-sensitive, so "startdate" fails.
            if (!(value is DateTime) || param == null || !ParameterFlags.Contains(param))
            {
                return valueConstraint;
            }

            if (param.Equals("StartDate"))
            {
                valueConstraint.MinInclusive = DateTime.MinValue;
                valueConstraint.MaxInclusive = (DateTime)value;
            }
            else
            {
                valueConstraint.MinInclusive = (DateTime)value;
                valueConstraint.MaxInclusive = DateTime.MaxValue;
            }

            return valueConstraint;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static readonly List<string> ParameterFlags = new List<string> { "StartDate", "EndDate" };
    }
}
