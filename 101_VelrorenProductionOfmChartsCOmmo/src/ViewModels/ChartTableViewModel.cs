// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A table of label rows placed on a chart over its stored ChartTableBox.
    /// </summary>
    public class ChartTableViewModel : TablePositionableItem
    {
        public ChartTableViewModel(ChartTableBox model, bool canEdit = true)
        {
            Model = model;
            TableModel = model;
            CanEdit = canEdit;
        }

        public ChartTableBox TableModel { get; }

        public OfmFont Font => TableModel.Font;

        /// <summary>
        /// Shows the model's rows, their calculated texts read again.
        /// </summary>
        public void SetContent()
        {
            foreach (CustomLabelItem item in TableModel.Items)
            {
                item.UpdateCalculatedText();
            }

            Content = TableModel.Items;
        }

        /// <summary>
        /// Places the table with its top left corner at the point, sized to hold its widest row and
        /// all its rows in the table font.
        /// </summary>
        public void SetTableViewModelDesiredSize(Point topLeft)
        {
            double width = 0;
            double height = 0;
            foreach (CustomLabelItem item in TableModel.Items)
            {
                var text = (item.AllText ?? string.Empty).ToFormattedText(Font);
                width = Math.Max(width, text.WidthIncludingTrailingWhitespace);
                height += text.Height;
            }

            PercentageX = PixelToXAxisPercent(topLeft.X);
            PercentageY = PixelToYAxisPercent(topLeft.Y);
            PercentageX2 = PixelToXAxisPercent(X + width);
            PercentageY2 = PixelToYAxisPercent(Y + height);
        }
    }
}
