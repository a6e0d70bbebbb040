/*
 * Builds the display text for a WMS layer picker: the titles of the selected layers joined with
 * semicolons. A value that is not a layer list, or a list with nothing selected, yields a "Select
 * Layer" prompt. The conversion is one-way.
 */
using System;
using System.Text;
using System.Windows.Data;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Wms;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    public class LayersToSelectedConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is OfmList<WmsLayer> layerList))
            {
                return "Select Layer";
            }

            // Each selected title is followed by ";", so selected layers A and B give "A;B;"
            // before the trailing separator is cut, leaving "A;B".
            StringBuilder builder = new StringBuilder();
            foreach (WmsLayer wmsLayer in layerList)
            {
                if (!wmsLayer.IsSelected)
                {
                    continue;
                }
                builder.Append(wmsLayer.Title);
                builder.Append(";");
            }
            // A single selected layer with an empty title adds only ";" (length 1), which falls
            // through to the prompt.
            if (builder.Length >= 2)
            {
                return builder.Remove(builder.Length - 1, 1).ToString();
            }
            return "Select Layer";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
