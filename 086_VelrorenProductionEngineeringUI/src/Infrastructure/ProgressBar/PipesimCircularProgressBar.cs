using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Velroren.Production.Engineering.UI.Infrastructure.ProgressBar
{
    /// <summary>
    /// The ring of the circular progress bar: an arc from the top, clockwise, over the given
    /// percentage of the circle, drawn as a pie or as an open arc.
    /// </summary>
    public class PipesimCircularProgressBar : Shape
    {
        public static readonly DependencyProperty ProgressProperty =
            DependencyProperty.Register("Progress", typeof(double), typeof(PipesimCircularProgressBar),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ArcTypeProperty =
            DependencyProperty.Register("ArcType", typeof(ArcTypes), typeof(PipesimCircularProgressBar),
                new FrameworkPropertyMetadata(ArcTypes.Shape, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The percentage of the circle drawn, 0 to 100.</summary>
        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public ArcTypes ArcType
        {
            get { return (ArcTypes)GetValue(ArcTypeProperty); }
            set { SetValue(ArcTypeProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                double radius = Math.Max(0, Math.Min(ActualWidth, ActualHeight) / 2 - StrokeThickness / 2);
                var center = new Point(ActualWidth / 2, ActualHeight / 2);
                // A full circle would start and end at one point, which draws nothing.
                double angle = Math.Max(0, Math.Min(Progress, 99.999)) / 100 * 2 * Math.PI;
                var start = new Point(center.X, center.Y - radius);
                var end = new Point(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
                var figure = new PathFigure { StartPoint = ArcType == ArcTypes.Pie ? center : start, IsClosed = ArcType != ArcTypes.Shape };
                if (ArcType == ArcTypes.Pie)
                    figure.Segments.Add(new LineSegment(start, true));
                figure.Segments.Add(new ArcSegment(end, new Size(radius, radius), 0, angle > Math.PI, SweepDirection.Clockwise, true));
                return new PathGeometry(new[] { figure });
            }
        }
    }
}
