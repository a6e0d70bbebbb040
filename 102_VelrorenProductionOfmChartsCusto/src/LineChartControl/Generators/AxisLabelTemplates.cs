using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators
{
    public static class AxisLabelTemplates
    {
        /// <summary>
        /// The template of a Y axis's labels: each value in the number format of the axis view
        /// model (its Tag), in the font and colour of its label.
        /// </summary>
        public static DataTemplate GetLabelDataTemplate(this NumericYAxis yAxis)
        {
            var factory = new FrameworkElementFactory(typeof(TextBlock));
            var text = new MultiBinding { Converter = new DoubleStringConverter() };
            text.Bindings.Add(new Binding("Item"));
            text.Bindings.Add(new Binding("Tag.FormatString.Text") { Source = yAxis });
            factory.SetBinding(TextBlock.TextProperty, text);
            factory.SetBinding(TextBlock.FontFamilyProperty, new Binding("Tag.Label.Font.Name") { Source = yAxis, Converter = new FontNameToFontFamilyConverter() });
            factory.SetBinding(TextBlock.FontSizeProperty, new Binding("Tag.Label.Font.Size") { Source = yAxis });
            factory.SetBinding(TextBlock.FontWeightProperty, new Binding("Tag.Label.Font.IsBold") { Source = yAxis, Converter = new BoolToBoldConverter() });
            factory.SetBinding(TextBlock.FontStyleProperty, new Binding("Tag.Label.Font.IsItalic") { Source = yAxis, Converter = new BoolToItalicConverter() });
            factory.SetBinding(UIElement.VisibilityProperty, new Binding("Tag.Label.IsVisible") { Source = yAxis, Converter = new BoolToVisibilityConverter() });
            factory.SetBinding(TextBlock.ForegroundProperty, new Binding("Tag.Color") { Source = yAxis, Converter = new ColorToSolidColorBrushValueConverter() });
            return new DataTemplate { VisualTree = factory };
        }
    }
}
