/*
 * Draws a small legend marker as a WPF element. Setting MyBrush rebuilds a single DrawingVisual
 * holding the shape named by Marker, filled and outlined with that brush, and the visual-child
 * overrides expose that visual for rendering. Marker is read only while the visual is built, so it
 * must be set before MyBrush, and changing Marker alone does not redraw.
 */
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    public class LegendBadge : FrameworkElement
    {
        /// <summary>
        /// Passing this as the owner makes the badge the visual parent of every visual added to the
        /// collection.
        /// </summary>
        private readonly VisualCollection children;

        public LegendBadge()
        {
            this.children = new VisualCollection(this);
        }

        public static readonly DependencyProperty MarkerProperty =
            DependencyProperty.Register("Marker",
                                        typeof(MarkerType),
                                        typeof(LegendBadge));

        public MarkerType Marker
        {
            get { return (MarkerType)this.GetValue(MarkerProperty); }
            set { this.SetValue(MarkerProperty, value); }
        }

        public static readonly DependencyProperty MyBrushProperty =
            DependencyProperty.Register("MyBrush",
                                        typeof(Brush),
                                        typeof(LegendBadge),
                                        new PropertyMetadata(null, (sender, e) =>
                                        {
                                            // Every brush change, including a change to null,
                                            // replaces the old visual, so the collection holds at
                                            // most one child.
                                            var badge = (LegendBadge)sender;
                                            badge.children.Clear();
                                            badge.children.Add(badge.CreateDrawingVisualRectangle(e.NewValue as Brush));

                                        }));

        public Brush MyBrush
        {
            get { return (Brush)this.GetValue(MyBrushProperty); }
            set { this.SetValue(MyBrushProperty, value); }
        }


        /// <summary>
        /// Создание объекта DrawingVisual
        /// </summary>
        private DrawingVisual CreateDrawingVisualRectangle(Brush brush)
        {
            // The outline is 0.5 units wide and uses the same brush as the fill.
            Pen borderPen = new Pen(brush, 0.5);

            borderPen.Freeze();

            var drawingVisual = new DrawingVisual();
            var drawingContext = drawingVisual.RenderOpen();

            MarkerHelper.AddMarkerVisual(this.Marker,
                                         x: 3,
                                         y: 3,
                                         dc: drawingContext,
                                         pen: borderPen,
                                         radius: 3,
                                         fill: brush);
            // Close commits the drawn content to the DrawingVisual, and nothing drawn shows before
            // it is called.
            drawingContext.Close();

            return drawingVisual;
        }

        /// <summary>
        /// WPF walks the children through this count and GetVisualChild, and without both overrides
        /// the DrawingVisual would not be rendered.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return children.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            return children[index];
        }
    }
}
