// Written for this build: the first commit's charts (099, 100, 102, 105, 107, 108) derive their
// tooltip behaviours from this class of the chart common library but no part holds it. Only the
// members that they call. Partial, so a chart part may add what only it needs in its own file.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Behaviors
{
    /// <summary>
    /// Shows a chart's tooltip: a popup over the chart whose content lists the rows of SeriesInfo
    /// (a title, then one row per series). Derived behaviours hook the chart's mouse events in
    /// OnAttachCore and fill SeriesInfo.
    /// </summary>
    public abstract partial class CursorToolTipBehaviorBase
    {
        /// <summary>Gap between the mouse and the popup, so the popup never sits under the cursor.</summary>
        private const double CursorOffset = 12;

        protected CursorToolTipBehaviorBase()
        {
            SeriesInfo = new SeriesInfo();
            Content = new ContentControl { Content = SeriesInfo, ContentTemplate = CreateTemplate() };
            Popup = new Popup { Child = Content, AllowsTransparency = true, IsHitTestVisible = false };
        }

        /// <summary>The rows the tooltip shows.</summary>
        public SeriesInfo SeriesInfo { get; }

        /// <summary>The popup's content: SeriesInfo through a border holding the rows.</summary>
        protected ContentControl Content { get; }

        protected Popup Popup { get; }

        /// <summary>True while a mouse button is held over the chart (tooltips stay closed then).</summary>
        protected bool IsMouseDown { get; private set; }

        public void OnAttach(SeriesViewer chart)
        {
            chart.PreviewMouseDown += ChartOnMouseDown;
            chart.PreviewMouseUp += ChartOnMouseUp;
            OnAttachCore(chart);
        }

        public void OnDetach(SeriesViewer chart)
        {
            chart.PreviewMouseDown -= ChartOnMouseDown;
            chart.PreviewMouseUp -= ChartOnMouseUp;
            OnDetachCore(chart);
            HideToolTip();
        }

        protected abstract void OnAttachCore(SeriesViewer chart);

        protected abstract void OnDetachCore(SeriesViewer chart);

        private void ChartOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseDown = true;
            HideToolTip();
        }

        private void ChartOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsMouseDown = false;
        }

        public void ShowToolTip()
        {
            Popup.IsOpen = true;
        }

        public void HideToolTip()
        {
            Popup.IsOpen = false;
        }

        /// <summary>
        /// Puts the popup beside the point (in the coordinates of the popup's placement).
        /// </summary>
        protected void SetCanvasPosition(Point position)
        {
            Popup.HorizontalOffset = position.X + CursorOffset;
            Popup.VerticalOffset = position.Y + CursorOffset;
        }

        /// <summary>
        /// Blanks the titles; with clearRows the rows of every series go too.
        /// </summary>
        protected void ClearSeriesInfo(bool clearRows)
        {
            SeriesInfo.Title = string.Empty;
            SeriesInfo.FillTitle = string.Empty;
            SeriesInfo.ShapeTitle = string.Empty;
            SeriesInfo.SizeTitle = string.Empty;
            SeriesInfo.CategoryTitle = string.Empty;
            if (clearRows)
            {
                SeriesInfo.InfoList.Clear();
            }
        }

        /// <summary>
        /// Adds the point's colour, shape and size values to its row, and names the dimensions in
        /// the titles: a colour-by variable gives the point's colour value with its unit (a
        /// colour-by category gives the name of the point's category value), a shape-by category
        /// the name of its shape, a size-by variable its size value with its unit.
        /// </summary>
        protected void AddDimensionsToTooltip(DimensionsViewModel dimensions, TooltipInfo tooltip, IDimensionsItem item, XAxisViewModel xAxis)
        {
            if (dimensions == null || tooltip == null || item == null)
            {
                return;
            }

            if (dimensions.IsColorByVariableEnabled)
            {
                SeriesInfo.FillTitle = dimensions.ColorByVariable.FullDisplayName;
                tooltip.FillValue = double.IsNaN(item.ColorByValue) ? string.Empty : item.ColorByValue.ToString("0.####");
                tooltip.FillUnit = dimensions.ColorByVariable.DisplayUnitsWithMultiplierName;
            }
            else if (dimensions.IsColorByEntityEnabled)
            {
                SeriesInfo.FillTitle = dimensions.ColorByCategory.CategoryValueName;
                tooltip.FillValue = item.ColorByName;
            }

            if (dimensions.IsShapeByEntityEnabled)
            {
                SeriesInfo.ShapeTitle = dimensions.ShapeByCategory.CategoryValueName;
                tooltip.ShapeValue = item.ShapeByName;
            }

            if (dimensions.IsSizeByVariableEnabled)
            {
                SeriesInfo.SizeTitle = dimensions.SizeByVariable.FullDisplayName;
                tooltip.SizeValue = item.RadiusValue;
                tooltip.SizeUnit = dimensions.SizeByVariable.DisplayUnitsWithMultiplierName;
            }
        }

        /// <summary>
        /// A border with the title above the rows; each row shows its curve name and X and Y values.
        /// </summary>
        private static DataTemplate CreateTemplate()
        {
            var row = new FrameworkElementFactory(typeof(TextBlock));
            row.SetBinding(TextBlock.TextProperty, new MultiBinding
            {
                StringFormat = "{0}: {1} {2}, {3} {4}",
                Bindings =
                {
                    new Binding(nameof(TooltipInfo.CurveName)), new Binding(nameof(TooltipInfo.XValue)),
                    new Binding(nameof(TooltipInfo.XUnit)), new Binding(nameof(TooltipInfo.YValue)),
                    new Binding(nameof(TooltipInfo.YUnit))
                }
            });

            var title = new FrameworkElementFactory(typeof(TextBlock));
            title.SetBinding(TextBlock.TextProperty, new Binding(nameof(SeriesInfo.Title)));
            var rows = new FrameworkElementFactory(typeof(ItemsControl));
            rows.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(SeriesInfo.InfoList)));
            rows.SetValue(ItemsControl.ItemTemplateProperty, new DataTemplate { VisualTree = row });

            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.AppendChild(title);
            panel.AppendChild(rows);

            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, Brushes.WhiteSmoke);
            border.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.SetValue(Border.PaddingProperty, new Thickness(4));
            border.AppendChild(panel);
            return new DataTemplate { VisualTree = border };
        }
    }
}
