/*
 * Computes the offset that places a map label around its anchor point. Convert takes a label model
 * and the label series view model from a multi-binding. It measures the label's variable name in
 * the series' label font and centres the text on the point by shifting it back half its width and
 * height. It then moves the text by the series' LabelShift toward the side named by the label's
 * Position string and returns the result as a TranslateTransform. Missing or mistyped inputs give
 * null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    /// <summary>
    /// Converter to convert GeoLabelSeriesViewModel to TranslateTransform object.
    /// </summary>
    public class LabelItemToTransformConverter : System.Windows.Markup.MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Provides markup converter.
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Converts GeoLabelSeriesViewModel to TranslateTransform object.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Every unusable input returns null rather than UnsetValue, so the target receives no
            // transform.
            if (values == null)
            {
                return null;
            }
            if (values.Length < 2)
            {
                return null;
            }
            if (!(values[0] is GeoLabelModel label))
            {
                return null;
            }
            if (!(values[1] is GeoLabelSeriesViewModel geoLabelSeriesViewModel))
            {
                return null;
            }
            // The text is measured with the series' label font so that the offset matches the size
            // of the drawn label.
            FormattedText labelElement =
                   label.ContainerVariable.VariableName.ToFormattedText(geoLabelSeriesViewModel.Label.Font);

            // A variable named "None" is measured as an empty string instead of the word itself,
            // so its centring offset is based on empty text.
            if (labelElement.Text == "None")
            {
                labelElement = "".ToFormattedText(geoLabelSeriesViewModel.Label.Font);
            }

            // Worked example: text 40 wide and 12 high gives shiftX -20 and shiftY -6, centring
            // the text on the anchor.
            double shiftX = 0 - labelElement.Width / 2;
            double shiftY = 0 - labelElement.Height / 2;

            // Positions are compared as strings against the enum names. With LabelShift 5, TopLeft
            // turns (-20, -6) into (-25, -11); negative Y moves up on screen. A Position matching
            // no name leaves the text centred, as Center does.
            if (label.Position == GeoLabelPosition.TopLeft.ToString())
            {
                shiftX -= geoLabelSeriesViewModel.LabelShift;
                shiftY -= geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.Top.ToString())
            {
                shiftY -= geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.TopRight.ToString())
            {
                shiftX += geoLabelSeriesViewModel.LabelShift;
                shiftY -= geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.Left.ToString())
            {
                shiftX -= geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.Center.ToString())
            {
            }
            else if (label.Position == GeoLabelPosition.Right.ToString())
            {
                shiftX += geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.BottomLeft.ToString())
            {
                shiftX -= geoLabelSeriesViewModel.LabelShift;
                shiftY += geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.Bottom.ToString())
            {
                shiftY += geoLabelSeriesViewModel.LabelShift;
            }
            else if (label.Position == GeoLabelPosition.BottomRight.ToString())
            {
                // Continuing the example, BottomRight gives (-15, -1), moving the text down and to
                // the right of the anchor.
                shiftX += geoLabelSeriesViewModel.LabelShift;
                shiftY += geoLabelSeriesViewModel.LabelShift;
            }
            // The transform only offsets the text relative to its layout position; it does not
            // rotate or scale it.
            return new TranslateTransform(shiftX, shiftY);
        }

        /// <summary>
        /// Back conversion is not supported.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The offset is derived one way only; it cannot be turned back into a label model.
            throw new NotSupportedException();
        }
    }
}
