/*
 * Maps a colour interpolation name to the chart's colour scale interpolation mode and back, for
 * two-way binding. Convert maps the Band name to HSV, and any other string or a non-string to RGB.
 * ConvertBack reverses this: HSV gives the Band name, and anything else the Linear name.
 */
using System;
using System.Windows.Data;
using Velroren.Production.Ofm.Charts.Common;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    public class InterpolationToInterpolationModeConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is string))
            {
                return Infragistics.Controls.Charts.ColorScaleInterpolationMode.InterpolateRGB;
            }
            // String equality is ordinal and case-sensitive, so "band" in lower case gives RGB,
            // not HSV.
            return (string)value == ColorInterpolation.Band.ToString() ?
                Infragistics.Controls.Charts.ColorScaleInterpolationMode.InterpolateHSV :
                Infragistics.Controls.Charts.ColorScaleInterpolationMode.InterpolateRGB;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Infragistics.Controls.Charts.ColorScaleInterpolationMode))
            {
                // A value that is not an interpolation mode falls back to Linear, matching the RGB
                // default of Convert.
                return ColorInterpolation.Linear.ToString();
            }
            return (Infragistics.Controls.Charts.ColorScaleInterpolationMode)value ==
                Infragistics.Controls.Charts.ColorScaleInterpolationMode.InterpolateHSV ?
                ColorInterpolation.Band.ToString() : ColorInterpolation.Linear.ToString();
        }
    }
}
