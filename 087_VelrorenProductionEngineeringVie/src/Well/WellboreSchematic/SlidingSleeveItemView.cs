/*
 * Draws a sliding sleeve on the wellbore schematic, places it, and creates its model counterpart.
 * The icon is a colored rectangle with a circle whose fill and outline follow IsOpen, and it is
 * rebuilt into Shape whenever IsOpen changes. Docking and creation both limit the sleeve to the
 * tail pipe when the well has two tubing strings, and to tubing or tail pipe depths otherwise.
 * While IsDragging is set, the view measures to almost nothing.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class SlidingSleeveItemView : ExtendedGenericDownholeItem, IDragItem
    {
        /// <summary>
        /// Frame fill chosen at construction, kept so that IsOpen changes can redraw with the same
        /// color.
        /// </summary>
        private readonly ColorCode color;
        private bool isOpen;

        public bool IsOpen
        {
            get => isOpen;
            // Every assignment rebuilds the icon, even when the value is unchanged.
            set
            {
                isOpen = value;
                DrawIcon(color);
            }
        }

        public SlidingSleeveItemView(ColorCode itemColor)
        {
            color = itemColor;
            Name = CoreResourceStrings.EquipmentDataType_SlidingSleeve_SN;
            IsKeepAspectRatio = true;
            DrawIcon(itemColor);
            IsExcludeFromDepthMapping = false;
        }

        /// <summary>
        /// Builds a new DrawingGroup on each call and replaces Shape with it, so the previous
        /// drawing is not edited in place.
        /// </summary>
        private void DrawIcon(ColorCode itemColor)
        {
            var drawingGroup = new DrawingGroup();
            var framePen = isOpen
                               ? new Pen(Brushes.Black, BorderThickness)
                               : new Pen(Brushes.Red, BorderThickness);

            var innerBrush = isOpen ? Brushes.White : Brushes.DarkGray;

            // The circle sits at three quarters of the width: for a 40 by 20 image the radius is
            // 20/4 = 5 and the center is (40/4*3, 20/2) = (30, 10).
            var radius = Math.Min(WellboreItemImageWidth, WellboreItemImageHeight) / 4;
            var center = new Point(WellboreItemImageWidth / 4 * 3, WellboreItemImageHeight / 2);

            GeometryDrawing frameDrawing = null;
            if (itemColor == ColorCode.Default)
            {
                frameDrawing = new GeometryDrawing(Brushes.LightGray, framePen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight))));
            }
            else if (itemColor == ColorCode.Blue)
            {
                frameDrawing = new GeometryDrawing(Brushes.Blue, framePen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight))));
            }
            else if (itemColor == ColorCode.Yellow)
            {
                frameDrawing = new GeometryDrawing(Brushes.Yellow, framePen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight))));
            }
            else if (itemColor == ColorCode.Green)
            {
                frameDrawing = new GeometryDrawing(Brushes.Green, framePen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight))));
            }
            else if (itemColor == ColorCode.Orange)
            {
                frameDrawing = new GeometryDrawing(Brushes.Orange, framePen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight))));
            }
            else if (itemColor == ColorCode.Red)
            {
                frameDrawing = new GeometryDrawing(Brushes.Red, framePen, new RectangleGeometry(new Rect(new Size(WellboreItemImageWidth, WellboreItemImageHeight))));
            }

            // A ColorCode outside the six handled values leaves frameDrawing null, so only the
            // circle is drawn.
            if (frameDrawing != null)
            {
                drawingGroup.Children.Add(frameDrawing);
            }

            var frame = new GeometryDrawing(innerBrush, framePen, new EllipseGeometry(center, radius, radius));
            drawingGroup.Children.Add(frame);
            Shape = new Shape(drawingGroup);
        }

        /// <summary>
        /// With two tubing strings, a sleeve released outside the tail pipe is shrunk to a small
        /// icon and detached from any tubular string instead of docking.
        /// </summary>
        protected override void TryDocking()
        {
            if (WellHead.IsTwoTubingConfiguration() && !WellboreItemsHelper.IsPointInTailPipe(this, DragReferencePoint))
            {
                WellboreItemsHelper.SetItemAsSmallIcon(this);
                WellboreItemsHelper.SetTubularString(this, null);
                return;
            }

            base.TryDocking();
        }

        /// <summary>
        /// While dragging, a near-zero size is reported in place of the normal measurement.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (!IsDragging)
            {
                return base.MeasureOverride(availableSize);
            }

            return new Size(0.001, 0.001);
        }

        public bool IsDragging { get; set; }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem designItem;
            using (var transaction = Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                designItem = wellString.CreateSlidingSleeve(TopDepth);
                transaction.Commit();
            }

            return designItem;
        }

        /// <summary>
        /// Mirrors the docking rule: two-tubing wells accept only tail pipe depths; otherwise the
        /// string must be tubing and TopDepth must lie within tubing or tail pipe.
        /// </summary>
        public override bool CanCreateItem(WellString wellString)
        {
            if (wellString.IsTwoTubingConfiguration)
                return wellString.IsDepthWithinTailPipe(TopDepth);
            else
                return wellString.IsTubingString && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
        }
    }
}
