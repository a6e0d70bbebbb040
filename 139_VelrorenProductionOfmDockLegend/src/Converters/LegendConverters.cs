// Written for this build: the dock legend lays itself out through these converters, which part
// 114 specifies, but no part of the first commit holds them. Each is also a markup extension that
// gives itself, so XAML can use it inline.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.DockLegend.Converters
{
    public abstract class LegendConverterBase : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Reads the five values of a side column or row: its stored size, whether the legend is
        /// shown, the side's position, the legend's position and the legend. True when all are
        /// present with their types and the legend is shown docked on that side.
        /// </summary>
        protected static bool IsShownOnSide(object[] values, out double size, out DockLegendPosition side, out DockLegend legend)
        {
            size = 0;
            side = DockLegendPosition.Right;
            legend = null;
            if (values == null || values.Length != 5 || !(values[0] is double) || !(values[1] is bool)
                || !(values[2] is DockLegendPosition) || !(values[3] is DockLegendPosition) || !(values[4] is DockLegend))
            {
                return false;
            }

            size = (double)values[0];
            side = (DockLegendPosition)values[2];
            legend = (DockLegend)values[4];
            return (bool)values[1] && side == (DockLegendPosition)values[3];
        }

        protected static object[] Nothing(int count)
        {
            var result = new object[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = Binding.DoNothing;
            }

            return result;
        }
    }

    /// <summary>
    /// The minimum size of a side column or row: 30 while the legend is shown docked on that side.
    /// </summary>
    public class ColumnMinSizeConverter : LegendConverterBase, IMultiValueConverter
    {
        public const double MinimumSize = 30.0;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double size;
            DockLegendPosition side;
            DockLegend legend;
            if (IsShownOnSide(values, out size, out side, out legend))
            {
                return MinimumSize;
            }

            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return Nothing(4);
        }
    }

    /// <summary>
    /// The size of a side column or row: the legend's stored size for that side while it is shown
    /// docked there, else 0. A size the user drags back is stored on the side last converted.
    /// </summary>
    public class ColumnSizeConverter : LegendConverterBase, IMultiValueConverter
    {
        private DockLegendPosition lastSide;

        private DockLegend lastLegend;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double size;
            DockLegendPosition side;
            DockLegend legend;
            if (IsShownOnSide(values, out size, out side, out legend))
            {
                lastSide = side;
                lastLegend = legend;
                return new GridLength(size, GridUnitType.Pixel);
            }

            return new GridLength(0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (value is GridLength && lastLegend != null)
            {
                double size = ((GridLength)value).Value;
                switch (lastSide)
                {
                    case DockLegendPosition.Left:
                        lastLegend.LeftWidth = size;
                        break;
                    case DockLegendPosition.Right:
                        lastLegend.RightWidth = size;
                        break;
                    case DockLegendPosition.Top:
                        lastLegend.TopHeight = size;
                        break;
                    case DockLegendPosition.Bottom:
                        lastLegend.BottomHeight = size;
                        break;
                }
            }

            return Nothing(4);
        }
    }

    /// <summary>
    /// Shows a side panel while the legend is shown (first value) and docked at the panel's side
    /// (second value equal to the third).
    /// </summary>
    public class LegendPanelVisibilityConverter : LegendConverterBase, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length == 3 && values[0] is bool && (bool)values[0]
                && values[1] is DockLegendPosition && values[2] is DockLegendPosition
                && (DockLegendPosition)values[1] == (DockLegendPosition)values[2])
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Between a position's name (as saved with the analysis) and the position; Right for anything
    /// else.
    /// </summary>
    public class LegendPositionConverter : LegendConverterBase, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DockLegendPosition position;
            return value is string && Enum.TryParse((string)value, out position) && Enum.IsDefined(typeof(DockLegendPosition), position)
                ? position
                : DockLegendPosition.Right;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is DockLegendPosition ? (DockLegendPosition)value : DockLegendPosition.Right).ToString();
        }
    }

    /// <summary>
    /// Shows an element (a drop arrow) while the legend's position is the one given as parameter.
    /// </summary>
    public class PositionToVisibilityConverter : LegendConverterBase, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DockLegendPosition && parameter is DockLegendPosition && (DockLegendPosition)value == (DockLegendPosition)parameter
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Places a drop arrow along one axis of the chart: 50 from the near edge, or 100 short of the
    /// far edge (the side named by the parameter) when the length allows.
    /// </summary>
    public abstract class ArrowConverterBase : LegendConverterBase, IValueConverter
    {
        public const double Offset = 50.0;

        public const double FarOffset = 100.0;

        protected abstract string FarSide { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double) || !(parameter is string))
            {
                return Binding.DoNothing;
            }

            if ((string)parameter != FarSide)
            {
                return Offset;
            }

            double length = (double)value;
            return length < FarOffset ? Binding.DoNothing : (object)(length - FarOffset);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>The left of the top and bottom arrows, from the chart's width.</summary>
    public class XArrowConverter : ArrowConverterBase
    {
        protected override string FarSide => "Right";
    }

    /// <summary>The top of the left and right arrows, from the chart's height.</summary>
    public class YArrowConverter : ArrowConverterBase
    {
        protected override string FarSide => "Bottom";
    }
}
