using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    /// <summary>
    /// Downhole separator item, drawn as a frame in its colour code split by a line across; an
    /// inactive separator has a red outline. Dropped on tubing, it creates a separator.
    /// </summary>
    public class DownholeSeparator : ExtendedGenericDownholeItem
    {
        public DownholeSeparator(ColorCode itemColor, bool active)
        {
            Name = CoreResourceStrings.EquipmentDataType_Separator_SN;
            IsKeepAspectRatio = true;
            DrawIcon(itemColor, active);
        }

        private void DrawIcon(ColorCode itemColor, bool active)
        {
            var pen = new Pen(active ? Brushes.Black : Brushes.Red, BorderThickness);
            Brush frameBrush;
            switch (itemColor)
            {
                case ColorCode.Red: frameBrush = Brushes.Red; break;
                case ColorCode.Green: frameBrush = Brushes.Green; break;
                case ColorCode.Blue: frameBrush = Brushes.Blue; break;
                case ColorCode.Yellow: frameBrush = Brushes.Yellow; break;
                case ColorCode.Orange: frameBrush = Brushes.Orange; break;
                default: frameBrush = Brushes.LightGray; break;
            }

            var drawingGroup = new DrawingGroup();
            drawingGroup.Children.Add(new GeometryDrawing(frameBrush, pen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight)))));
            drawingGroup.Children.Add(new GeometryDrawing(null, pen, new LineGeometry(new Point(0, WellboreItemImageHeight / 2), new Point(WellboreItemImageWidth, WellboreItemImageHeight / 2))));
            Shape = new Shape(drawingGroup);
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem designItem;
            using (var transaction = NuDataManager.NewTransaction())
            {
                designItem = wellString.CreateSinglephaseSeparator(TopDepth);
                transaction.Commit();
            }

            return designItem;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            // Valid only on a tubing string at a depth within the tubing or the tail pipe.
            return wellString.IsTubingString && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
        }
    }
}
