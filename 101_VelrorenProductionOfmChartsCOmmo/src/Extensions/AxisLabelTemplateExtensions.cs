// Written for this build: the first commit's charts (099, 100, 102, 103, 108) give their value
// axes labels through this extension of the chart common library but no part holds it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.Common.Extensions
{
    public static class AxisLabelTemplateExtensions
    {
        /// <summary>
        /// The labels of a value axis: TextBlocks showing each tick value in the format of the
        /// axis's view model (its Tag), in the font, visibility and colour of its Label.
        /// </summary>
        public static DataTemplate GetLabelDataTemplate(this Axis axis)
        {
            var factory = new FrameworkElementFactory(typeof(TextBlock));
            var text = new MultiBinding { Converter = new DoubleStringConverter() };
            text.Bindings.Add(new Binding("Item"));
            text.Bindings.Add(new Binding("Tag.FormatString.Text") { Source = axis });
            factory.SetBinding(TextBlock.TextProperty, text);
            factory.SetBinding(TextBlock.FontFamilyProperty, new Binding("Tag.Label.Font.Name") { Source = axis, Converter = new FontNameToFontFamilyConverter() });
            factory.SetBinding(TextBlock.FontSizeProperty, new Binding("Tag.Label.Font.Size") { Source = axis });
            factory.SetBinding(TextBlock.FontWeightProperty, new Binding("Tag.Label.Font.IsBold") { Source = axis, Converter = new BoolToBoldConverter() });
            factory.SetBinding(TextBlock.FontStyleProperty, new Binding("Tag.Label.Font.IsItalic") { Source = axis, Converter = new BoolToItalicConverter() });
            factory.SetBinding(UIElement.VisibilityProperty, new Binding("Tag.Label.IsVisible") { Source = axis, Converter = new BoolToVisibilityConverter() });
            factory.SetBinding(TextBlock.ForegroundProperty, new Binding("Tag.Color") { Source = axis, Converter = new ColorToSolidColorBrushValueConverter() });
            return new DataTemplate { VisualTree = factory };
        }
    }
}
