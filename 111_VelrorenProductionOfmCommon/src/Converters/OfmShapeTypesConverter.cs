// Written for this build: the first commit uses this converter of the Ofm common inspector but no
// part holds it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Common.Converters
{
    /// <summary>
    /// Turns a list of marker shapes into combo box items that show each shape (None as text),
    /// with the shape in the item's Tag.
    /// </summary>
    public class OfmShapeTypesConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var shapes = value as IEnumerable<OfmPointType>;
            return shapes?.Select(s => new ComboBoxItem { Content = GetShape(s), Tag = s }).ToList();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gives the item a new picture of its shape: a picture shown as the combo box's selection
        /// has moved there and left the item.
        /// </summary>
        public static void UpdateItem(ComboBoxItem item)
        {
            if (item?.Tag is OfmPointType)
            {
                item.Content = GetShape((OfmPointType)item.Tag);
            }
        }

        private static object GetShape(OfmPointType shape)
        {
            if (shape == OfmPointType.None)
            {
                return "None";
            }

            var drawing = new DrawingGroup();
            using (var context = drawing.Open())
            {
                MarkerHelper.AddMarkerVisual(shape.ToMarkerType(), 9, 9, context, new Pen(Brushes.Black, 1), 7, Brushes.White);
            }

            drawing.Freeze();
            return new Image { Source = new DrawingImage(drawing), Width = 18, Height = 18 };
        }
    }
}
