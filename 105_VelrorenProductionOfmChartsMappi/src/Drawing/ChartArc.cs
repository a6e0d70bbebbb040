// Written for this build: the first commit draws, reads and edits arcs through this figure but no
// part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// An arc: the part of the ellipse in the figure's bounding box (its edit points) from its
    /// start degree to its end degree. It is drawn with the mouse as an ellipse is, and is an open
    /// line, not a shape.
    /// </summary>
    public class ChartArc : ChartEllipse
    {
        public ChartArc(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
            : base(viewModel, figure, info)
        {
        }

        public override bool IsShape => false;

        protected override FigureType DrawingType => FigureType.Arc;

        /// <summary>
        /// The arc's points, in the units of the figure's edit points: a point every 6 degrees
        /// from DegreesStart to DegreesEnd (and the end itself) on the ellipse that fills the box
        /// of the edit points.
        /// </summary>
        public static List<Point> GetArcPoints(Figure figure)
        {
            var box = figure.EditPoints.OfType<OfmPoint>().ToList();
            var points = new List<Point>();
            if (box.Count == 0)
            {
                return points;
            }

            var left = box.Min(p => p.X);
            var right = box.Max(p => p.X);
            var bottom = box.Min(p => p.Y);
            var top = box.Max(p => p.Y);
            var a = (right - left) / 2;
            var b = (top - bottom) / 2;
            var centreX = left + a;
            var centreY = bottom + b;
            var end = figure.DegreesEnd < figure.DegreesStart ? figure.DegreesEnd + 360 : figure.DegreesEnd;
            for (var degree = (double)figure.DegreesStart; degree < end; degree += 6)
            {
                points.Add(new Point(centreX + a * Math.Cos(degree * Math.PI / 180), centreY + b * Math.Sin(degree * Math.PI / 180)));
            }

            points.Add(new Point(centreX + a * Math.Cos(end * Math.PI / 180), centreY + b * Math.Sin(end * Math.PI / 180)));
            return points;
        }
    }
}
