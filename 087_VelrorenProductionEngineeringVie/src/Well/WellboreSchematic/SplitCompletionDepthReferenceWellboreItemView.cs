/*
 * Shows a fixed, non-draggable depth marker for a split completion on the wellbore schematic. Its
 * outer diameter is taken from the tubular item at its depth, and it is drawn stretched three
 * times vertically. Once docked, all its pens and brushes are transparent, whether the string is
 * tubing or casing.
 */
namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System.Windows;
    using System.Windows.Media;
    using Ocean.UI.WellboreSchematic;

    public sealed class SplitCompletionDepthReferenceWellboreItemView : DepthReference
    {
        /// <summary>
        /// Static and shared by every instance; scales y by 3 and leaves x unchanged.
        /// </summary>
        private static readonly ScaleTransform ScaleTransform = new ScaleTransform(1, 3);

        private readonly Pen casingBorderPen = new Pen(Brushes.Transparent, 1);
        private readonly Pen tubingBorderPen = new Pen(Brushes.Transparent, 1);
        private readonly Brush tubingBorderBrush = Brushes.Transparent;
        private readonly Brush casingBorderBrush = Brushes.Transparent;

        /// <summary>
        /// OD starts at 0 until InitDockingDiameters reads it from the string. A null or blank name
        /// leaves the inherited Name untouched; any other name is trimmed.
        /// </summary>
        public SplitCompletionDepthReferenceWellboreItemView(string name, bool showName)
        {
            OD = 0;
            RenderTransform = ScaleTransform;
            IsLabelVisible = showName;
            IsDraggable = false;
            LabelTrackIndex = 0;

            if (!string.IsNullOrWhiteSpace(name))
            {
                Name = name.Trim();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Items under 0.1 units high are not drawn at all.
            if (Bounds.Height < 0.1)
            {
                return;
            }

            // Use the current transformation to correct any graphic issues.
            if (SnapsToDevicePixels)
            {
                this.AddGuidelineSet(drawingContext);
            }

            drawingContext.DrawDrawing(RenderedDrawing);
        }

        protected override void InitDockingDiameters()
        {
            if (TubularString == null)
            {
                return;
            }

            // The item below the depth wins, and the one above is used only when nothing is below;
            // ID is forced to 0 in both cases. With neither item, the diameters stay as they were.
            TubularString.TubularItems.GetItemAtDepth(TopDepth, out var itemAbove, out var itemBelow);

            if (itemBelow != null)
            {
                OD = itemBelow.OD;
                ID = 0;
            }
            else if (itemAbove != null)
            {
                OD = itemAbove.OD;
                ID = 0;
            }
        }

        protected override void CalculateLocation()
        {
            if (IsDocked)
            {
                if (TubularString.IsTubing)
                {
                    BorderPen = tubingBorderPen;
                    Background = tubingBorderBrush;
                    Foreground = tubingBorderBrush;
                    DynamicBrush = tubingBorderBrush;
                }
                else
                {
                    BorderPen = casingBorderPen;
                    Background = casingBorderBrush;
                    Foreground = casingBorderBrush;
                    DynamicBrush = casingBorderBrush;
                }
            }

            base.CalculateLocation();
        }
    }
}
