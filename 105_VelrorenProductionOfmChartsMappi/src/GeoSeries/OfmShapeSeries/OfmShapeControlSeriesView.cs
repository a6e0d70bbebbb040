/*
 * Draws each shape as a ShapeControl element held in a pool rather than as a plain Path. The
 * pool's callbacks create a control whose DataContext names the series and add it to the root
 * canvas. They show a control on activation, collapse it on deactivation, and on destruction clear
 * its item and remove it from the canvas. Geometry is built closed and set as the control's Data.
 * Styling fills in background and border from the series' actual brush and outline only where they
 * are unset. A new template clears active controls' geometry and triggers a re-render.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmShapeControlSeriesView : OfmShapeSeriesViewBase
    {
        public OfmShapeControlSeriesView(OfmShapeControlSeries model) : base(model)
        {
        }

        protected override void ApplyData(FrameworkElement element, PathGeometry data)
        {
            // Only ShapeControl elements receive geometry; any other element is left unchanged.
            if (element is ShapeControl shapeControl)
            {
                shapeControl.Data = data;
            }
        }

        protected override void ApplyStyling(FrameworkElement shape, object item)
        {
            base.ApplyStyling(shape, item);
            if (shape is ShapeControl shapeControl)
            {
                // Only values that are still null are filled in, so a background or border brush
                // already set on the control is kept, and the series' actual brush and outline
                // serve as fallbacks.
                if (shapeControl.Background == null)
                {
                    shapeControl.Background = Model.ActualBrush;
                }
                if (shapeControl.BorderBrush == null)
                {
                    shapeControl.BorderBrush = Model.ActualOutline;
                }
            }
        }
        
        protected override void ClearValues(FrameworkElement element)
        {
            base.ClearValues(element);
            if (element is ShapeControl shapeControl)
            {
                // Border thickness is cleared as well as the two brushes, since a style can set it
                // and ApplyStyling fills the brushes only when they are null.
                shapeControl.ClearValue(Control.BorderBrushProperty);
                shapeControl.ClearValue(Control.BorderThicknessProperty);
                shapeControl.ClearValue(Control.BackgroundProperty);
            }
        }

        protected override Pool<FrameworkElement> CreateElementsPool()
        {
            var result = new Pool<FrameworkElement>
            {
                Create = ShapeControlCreate,
                Activate = ShapeControlActivate,
                Disactivate = ShapeControlDeactivate,
                Destroy = ShapeControlDestroy
            };

            return result;
        }

        protected override PathGeometry GetShapeGeometry(int i, List<PointCollection> points)
        {
            return GetShapeGeometry(i, points, true);
        }

        protected override void OnTemplateProvided()
        {
            base.OnTemplateProvided();

            foreach (FrameworkElement item in Elements.Active)
            {
                ((ShapeControl)item).Data = null;
            }

            Model.RenderSeries(false);
        }

        internal void ShapeControlActivate(FrameworkElement path)
        {
            path.Visibility = Visibility.Visible;
        }

        internal FrameworkElement ShapeControlCreate()
        {
            OfmShapeSeriesBase series = ShapeModel;
            var shape = new ShapeControl
            {
                DataContext = new DataContext { Series = series }
            };
            // The control joins the root canvas as soon as it is created, and it stays there
            // through every activation and deactivation until it is destroyed.
            RootCanvas.Children.Add(shape);
            return shape;
        }

        internal void ShapeControlDeactivate(FrameworkElement path)
        {
            // The element is collapsed rather than removed, so it stays on the canvas ready for
            // reuse; only ShapeControlDestroy takes it off.
            path.Visibility = Visibility.Collapsed;
        }

        internal void ShapeControlDestroy(FrameworkElement path)
        {
            if (path.DataContext is DataContext context)
            {
                context.Item = null;
            }

            RootCanvas.Children.Remove(path);
        }

        internal override void UpdateClipRect()
        {
            var viewport = Viewport;
            // A throwaway control is built only to read the border thickness the current
            // ShapeStyle produces; it is never added to the canvas.
            var shapeControl = new ShapeControl
            {
                Style = ShapeStyle
            };
            // The viewport is widened by that thickness so the borders of shapes at the viewport
            // edge still fall inside the clip rectangle.
            ShapeModel.ClipRect = RectUtil.Inflate(viewport, shapeControl.BorderThickness);
        }
    }
}
