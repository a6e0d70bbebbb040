// Written for this build: the first commit uses this class of the chart common library (well
// symbols of completions) but no part holds it. It reads the drawing commands of an annotation
// file, as the map's annotation file reader does, and draws the shapes a well symbol is made of.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Velroren.Production.Ofm.Charts.Common.Utilities
{
    public static class HandlerWellAnnotation
    {
        /// <summary>
        /// Draws the well symbol of an annotation file, in the given colour, scaled to fit a square
        /// of twice the given size. The commands read are "m x y" and "d x y" (a line, or a filled
        /// outline when the fill "li" is on), "l x1 y1 x2 y2", "b" and "e" with the corners of a
        /// box or ellipse, "arc x y radius start end" (degrees) and the line width "lw"; the others
        /// (colours, texts, fonts) are skipped. A missing or unreadable file gives an empty canvas.
        /// </summary>
        public static Canvas ConvertWellAnnotationFile(string path, int size, Color color)
        {
            var side = Math.Max(1, 2 * size);
            var canvas = new Canvas { Width = side, Height = side };
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return canvas;
            }

            List<Figure> figures;
            try
            {
                figures = ReadFigures(File.ReadAllLines(path));
            }
            catch (IOException)
            {
                return canvas;
            }

            var points = figures.SelectMany(f => f.Points).ToList();
            if (points.Count == 0)
            {
                return canvas;
            }

            // One scale for both directions keeps the symbol's proportions; the file's y axis
            // points up, the canvas's down.
            var minX = points.Min(p => p.X);
            var maxX = points.Max(p => p.X);
            var minY = points.Min(p => p.Y);
            var maxY = points.Max(p => p.Y);
            var extent = Math.Max(maxX - minX, maxY - minY);
            var scale = extent > 0 ? side / extent : 1;
            Func<Point, Point> toCanvas = p => new Point((p.X - minX) * scale, (maxY - p.Y) * scale);

            var brush = new SolidColorBrush(color);
            foreach (var figure in figures)
            {
                var shapePoints = new PointCollection(figure.Points.Select(toCanvas));
                Shape shape;
                if (figure.IsEllipse)
                {
                    var bounds = new Rect(shapePoints[0], shapePoints[1]);
                    shape = new Ellipse { Width = bounds.Width, Height = bounds.Height };
                    Canvas.SetLeft(shape, bounds.Left);
                    Canvas.SetTop(shape, bounds.Top);
                }
                else if (figure.IsFilled)
                {
                    shape = new Polygon { Points = shapePoints };
                }
                else
                {
                    shape = new Polyline { Points = shapePoints };
                }

                shape.Stroke = brush;
                shape.StrokeThickness = figure.LineWidth;
                if (figure.IsFilled)
                {
                    shape.Fill = brush;
                }

                canvas.Children.Add(shape);
            }

            return canvas;
        }

        private static List<Figure> ReadFigures(IEnumerable<string> lines)
        {
            var figures = new List<Figure>();
            Figure path = null;
            var filled = false;
            var lineWidth = 1;
            foreach (var line in lines)
            {
                var parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }

                var values = parts.Skip(1).Select(ParseNumber).ToArray();
                switch (parts[0].ToLowerInvariant())
                {
                    case "li":
                        filled = values.Length > 0 && values[0] != 0;
                        break;
                    case "lw":
                        lineWidth = values.Length > 0 ? Math.Max(1, (int)values[0]) : 1;
                        break;
                    case "m":
                        if (values.Length >= 2)
                        {
                            path = new Figure(filled, lineWidth);
                            path.Points.Add(new Point(values[0], values[1]));
                            figures.Add(path);
                        }

                        break;
                    case "d":
                        if (values.Length >= 2 && path != null)
                        {
                            path.Points.Add(new Point(values[0], values[1]));
                        }

                        break;
                    case "l":
                        if (values.Length >= 4)
                        {
                            var lineFigure = new Figure(false, lineWidth);
                            lineFigure.Points.Add(new Point(values[0], values[1]));
                            lineFigure.Points.Add(new Point(values[2], values[3]));
                            figures.Add(lineFigure);
                        }

                        break;
                    case "b":
                        if (values.Length >= 4)
                        {
                            var box = new Figure(filled, lineWidth);
                            box.Points.Add(new Point(values[0], values[1]));
                            box.Points.Add(new Point(values[2], values[1]));
                            box.Points.Add(new Point(values[2], values[3]));
                            box.Points.Add(new Point(values[0], values[3]));
                            box.Points.Add(new Point(values[0], values[1]));
                            figures.Add(box);
                        }

                        break;
                    case "e":
                        if (values.Length >= 4)
                        {
                            var ellipse = new Figure(filled, lineWidth) { IsEllipse = true };
                            ellipse.Points.Add(new Point(values[0], values[1]));
                            ellipse.Points.Add(new Point(values[2], values[3]));
                            figures.Add(ellipse);
                        }

                        break;
                    case "arc":
                        if (values.Length >= 5)
                        {
                            figures.Add(ArcFigure(values[0], values[1], values[2], values[3], values[4], filled, lineWidth));
                        }

                        break;
                }
            }

            return figures.Where(f => f.Points.Count > 1).ToList();
        }

        /// <summary>
        /// The arc as a line through a point every 10 degrees (a whole circle when start and end
        /// meet).
        /// </summary>
        private static Figure ArcFigure(double x, double y, double radius, double start, double end, bool filled, int lineWidth)
        {
            var figure = new Figure(filled, lineWidth);
            var sweep = end - start;
            if (sweep <= 0)
            {
                sweep += 360;
            }

            var steps = Math.Max(2, (int)Math.Ceiling(sweep / 10));
            for (var i = 0; i <= steps; i++)
            {
                var angle = (start + sweep * i / steps) * Math.PI / 180;
                figure.Points.Add(new Point(x + radius * Math.Cos(angle), y + radius * Math.Sin(angle)));
            }

            return figure;
        }

        private static double ParseNumber(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private sealed class Figure
        {
            public Figure(bool isFilled, int lineWidth)
            {
                IsFilled = isFilled;
                LineWidth = lineWidth;
            }

            public List<Point> Points { get; } = new List<Point>();

            public bool IsFilled { get; }

            public int LineWidth { get; }

            public bool IsEllipse { get; set; }
        }
    }
}
