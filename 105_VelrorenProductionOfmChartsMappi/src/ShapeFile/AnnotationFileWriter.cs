/*
 * Serializes figures and geo polylines into the line-based annotation command text that
 * AnnotationFileConverter reads back. Each shape is written as style lines (C, OC, LT, LW, LI, or
 * the font lines for text) followed by geometry lines. Every coordinate is multiplied by xyFactor
 * and interpolated numbers use the invariant culture. Public entry points either append to a file
 * or build a string, and all route through the private per-shape writers.
 * ConvertFiguresToAnnotations dispatches Figure objects by their Type string, while the
 * GeoPolyLine methods write a polygon or polyline and optionally a label. Shapes with too few
 * points are skipped without error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Model;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public static class AnnotationFileWriter
    {
        /// <summary>
        /// Writes the figures to file.
        /// </summary>
        /// <param name="figures">The figures.</param>
        /// <param name="filepath">The filepath.</param>
        /// <param name="xyFactor">The xy factor.</param>
        public static void WriteFiguresToFile(IList<Figure> figures, string filepath, double xyFactor)
        {
            // File.AppendText creates the file if absent and otherwise writes at its end, so
            // repeated calls accumulate shapes rather than replacing earlier content.
            using (var sw = File.AppendText(filepath))
            {
                ConvertFiguresToAnnotations(figures, xyFactor, sw);
            }
        }

        public static string WriteFiguresToString(IList<Figure> figures, double xyFactor)
        {
            var annotationContents = string.Empty;
            // The writer fills an in-memory buffer. StreamWriter's default encoding is UTF-8,
            // which is why the bytes are decoded with Encoding.UTF8.
            using (var stream = new MemoryStream())
            {
                using (var sw = new StreamWriter(stream))
                {
                    ConvertFiguresToAnnotations(figures, xyFactor, sw);
                    // Flush must come before ToArray, otherwise text still held in the writer's
                    // buffer would be missing from the result.
                    sw.Flush();
                    annotationContents = Encoding.UTF8.GetString(stream.ToArray());
                }
            }

            // WriteLine ends lines with Environment.NewLine, which is "\r\n" on Windows, so
            // removing "\r" leaves "\n" endings. The reader splits on '\n' and strips '\r' itself,
            // so either form parses.
            return annotationContents.Replace("\r", "");
        }

        public static void ConvertFiguresToAnnotations(IList<Figure> figures, double xyFactor, StreamWriter sw)
        {
            foreach (Figure figure in figures)
            {
                // Types are matched case-sensitively against exact strings; "None" and any
                // unlisted type write nothing.
                switch (figure.Type)
                {
                    case "Arc":
                        WriteFigureArc(sw, figure, xyFactor);
                        break;
                    case "Box":
                        WriteFigureBox(sw, figure, xyFactor);
                        break;
                    case "Line":
                        WriteFigureLine(sw, figure, xyFactor);
                        break;
                    case "Ellipse":
                        WriteFigureEllipse(sw, figure, xyFactor);
                        break;
                    case "Polygon":
                        WriteFigurePolygon(sw, figure, xyFactor);
                        break;
                    case "Polyline":
                        WriteFigurePolyLine(sw, figure, xyFactor);
                        break;
                    case "Text":
                        WriteText(sw, figure, xyFactor);
                        break;
                    case "None":
                        break;
                }
            }
        }

        /// <summary>
        /// Appends one filled polygon per polyline. When showLabels is true, each polygon is
        /// followed by its title label if one can be placed.
        /// </summary>
        public static void WritePolygonsToFile(List<GeoPolyLine> polyLines, string filepath, double xyFactor, bool showLabels)
        {
            using (var sw = File.AppendText(filepath))
            {
                foreach (var polyLine in polyLines)
                {
                    WriteFigurePolygon(sw, polyLine, xyFactor);
                    
                    if (showLabels)
                    {
                        WriteText(sw, polyLine, xyFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Same as WritePolygonsToFile but writes open polylines, with LI 0 and no fill color.
        /// </summary>
        public static void WritePolylinesToFile(List<GeoPolyLine> polyLines, string filepath, double xyFactor, bool showLabels)
        {
            using (var sw = File.AppendText(filepath))
            {
                foreach (var polyLine in polyLines)
                {
                    WriteFigurePolyLine(sw, polyLine, xyFactor);

                    if (showLabels)
                    {
                        WriteText(sw, polyLine, xyFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the text.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteText(StreamWriter sw, Figure figure, double xyFactor)
        {
            // A text figure needs only one point; the first point is the label's anchor.
            if (figure.OfmPoints.Count < 1)
            {
                return;
            }

            // Every C and OC line in this writer carries the constant 99 before the hex color.
            sw.WriteLine("C " + 99 + " " + figure.Font.Color.ToColor().ToHexColor());
            sw.WriteLine(FormattableString.Invariant($"A {figure.Angle}"));
            sw.WriteLine(FormattableString.Invariant($"S {figure.Font.Size}"));
            sw.WriteLine("FW " + (figure.Font.IsBold ? "1" : "0"));
            sw.WriteLine("FS " + (figure.Font.IsItalic ? "1" : "0"));
            // Spaces become underscores because the reader collapses whitespace and splits on
            // single spaces. Otherwise "Times New Roman" would reach the parser as three tokens.
            var fontName = figure.Font.Name.Replace(" ", "_");
            sw.WriteLine("FN " + fontName);

            var textValue = figure.Text.Replace(" ", "_");
            // Numbers are written with the invariant culture, as the reader parses them.
            sw.WriteLine(FormattableString.Invariant($"T {((OfmPoint)figure.OfmPoints[0]).X * xyFactor} {((OfmPoint)figure.OfmPoints[0]).Y * xyFactor} {textValue}"));
        }

        private static void WriteText(StreamWriter sw, GeoPolyLine polyline, double xyFactor)
        {
            // Polyline labels use the shape view model's title; a null, empty or whitespace title
            // writes nothing.
            if(string.IsNullOrWhiteSpace(polyline.ShapeViewModel.Title))
            {
                return;
            }

            double totalX = 0;
            double totalY = 0;
            int count = 0;
            // The label goes at the mean of the points whose X and Y are both numbers; a point
            // with NaN in either coordinate is left out of both sums and the count. Example:
            // (0,0), (4,2) and (NaN,5) give count 2 and mean (2,1). With xyFactor 10 the last line
            // becomes "T 20 10 Title".
            foreach(var point in polyline.Points)
            {
                if (!double.IsNaN(point.X) && !double.IsNaN(point.Y))
                {
                    totalX += point.X;
                    totalY += point.Y;
                    count++;
                }
            }

            // If every point has a NaN coordinate the count stays zero, and returning here avoids
            // a division by zero.
            if (count == 0)
            {
                return;
            }

            double avgX = totalX / count;
            double avgY = totalY / count;

            // Unlike the Figure overload, no "A" angle line is written for polyline labels.
            sw.WriteLine("C " + 99 + " " + polyline.ShapeViewModel.Font.Color.ToColor().ToHexColor());
            sw.WriteLine(FormattableString.Invariant($"S {polyline.ShapeViewModel.Font.Size}"));
            sw.WriteLine("FW " + (polyline.ShapeViewModel.Font.IsBold ? "1" : "0"));
            sw.WriteLine("FS " + (polyline.ShapeViewModel.Font.IsItalic ? "1" : "0"));
            var fontName = polyline.ShapeViewModel.Font.Name.Replace(" ", "_");
            sw.WriteLine("FN " + fontName);

            var textValue = polyline.ShapeViewModel.Title.Replace(" ", "_");
            sw.WriteLine(FormattableString.Invariant($"T {avgX * xyFactor} {avgY * xyFactor} {textValue}"));
        }

        /// <summary>
        /// Writes the figure line.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigureLine(StreamWriter sw, Figure figure, double xyFactor)
        {
            // A line needs two points. Only the first two are written, as one "L x1 y1 x2 y2"
            // command.
            if (figure.OfmPoints.Count < 2)
            {
                return;
            }

            sw.WriteLine("C " + 99 + " " + figure.LineColor.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(figure.LineType));
            sw.WriteLine("LW " + figure.LineThickness);
            // LI 0 is written for lines and polylines, and LI 1 for boxes, ellipses and polygons.
            sw.WriteLine("LI " + 0);
            sw.WriteLine(FormattableString.Invariant($"L {((OfmPoint)figure.OfmPoints[0]).X * xyFactor} {((OfmPoint)figure.OfmPoints[0]).Y * xyFactor} {((OfmPoint)figure.OfmPoints[1]).X * xyFactor} {((OfmPoint)figure.OfmPoints[1]).Y * xyFactor}"));
        }

        /// <summary>
        /// Writes the figure box.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigureBox(StreamWriter sw, Figure figure, double xyFactor)
        {
            if (figure.OfmPoints.Count < 4)
            {
                return;
            }

            // Closed shapes put the fill color on the C line and the border color on the OC line.
            sw.WriteLine("C " + 99 + " " + figure.ShapeColor.ToHexColor());
            sw.WriteLine("OC " + 99 + " " + figure.LineColor.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(figure.LineType));
            sw.WriteLine("LW " + figure.LineThickness);
            sw.WriteLine("LI " + 1);
            // Points 1 and 3 are used as opposite corners, which is why at least four points are
            // required; the other points are not written.
            sw.WriteLine(FormattableString.Invariant($"B {((OfmPoint)figure.OfmPoints[1]).X * xyFactor} {((OfmPoint)figure.OfmPoints[1]).Y * xyFactor} {((OfmPoint)figure.OfmPoints[3]).X * xyFactor} {((OfmPoint)figure.OfmPoints[3]).Y * xyFactor}"));
        }

        /// <summary>
        /// Writes the figure ellipse.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigureEllipse(StreamWriter sw, Figure figure, double xyFactor)
        {
            // Ellipses are written from EditPoints rather than OfmPoints, taking indices 1 and 3
            // as the two corners on the E line.
            if (figure.EditPoints.Count < 4)
            {
                return;
            }

            sw.WriteLine("C " + 99 + " " + figure.ShapeColor.ToHexColor());
            sw.WriteLine("OC " + 99 + " " + figure.LineColor.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(figure.LineType));
            sw.WriteLine("LW " + figure.LineThickness);
            sw.WriteLine("LI " + 1);
            sw.WriteLine(FormattableString.Invariant($"E {((OfmPoint)figure.EditPoints[1]).X * xyFactor} {((OfmPoint)figure.EditPoints[1]).Y * xyFactor} {((OfmPoint)figure.EditPoints[3]).X * xyFactor} {((OfmPoint)figure.EditPoints[3]).Y * xyFactor}"));
        }

        /// <summary>
        /// Writes the figure arc.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigureArc(StreamWriter sw, Figure figure, double xyFactor)
        {
            // The arc is written as an ARC2 line. The center and both radii are scaled by
            // xyFactor, while the start and end angles are written unscaled. The guard counts edit
            // points, although none of them appear on that line.
            if (figure.EditPoints.Count < 4)
            {
                return;
            }

            sw.WriteLine("C " + 99 + " " + figure.LineColor.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(figure.LineType));
            sw.WriteLine("LW " + figure.LineThickness);
            sw.WriteLine(FormattableString.Invariant($"ARC2 {figure.X * xyFactor} {figure.Y * xyFactor} {figure.XRadius * xyFactor} {figure.YRadius * xyFactor} {figure.DegreesStart} {figure.DegreesEnd}"));
        }

        /// <summary>
        /// Writes the figure plolygon.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigurePolygon(StreamWriter sw, Figure figure, double xyFactor)
        {
            if (figure.OfmPoints.Count < 2)
            {
                return;
            }

            sw.WriteLine("C " + 99 + " " + figure.ShapeColor.ToHexColor());
            sw.WriteLine("OC " + 99 + " " + figure.LineColor.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(figure.LineType));
            sw.WriteLine("LW " + figure.LineThickness);
            sw.WriteLine("LI " + 1);

            // The first point becomes an "M" line and every later one a "D" line. Because the
            // reader keeps consecutive "D" lines in one figure, the chain is read back as a single
            // shape. Example: (1,1), (2,1), (2,2) with xyFactor 1 give "M 1 1", "D 2 1", "D 2 2".
            int index = 0;
            foreach (OfmType item in figure.OfmPoints)
            {
                OfmPoint pt = (OfmPoint)item;

                if (index == 0)
                {
                    sw.WriteLine(FormattableString.Invariant($"M {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }
                else
                {
                    sw.WriteLine(FormattableString.Invariant($"D {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }

                index++;
            }
        }

        private static void WriteFigurePolygon(StreamWriter sw, GeoPolyLine polyline, double xyFactor)
        {
            if (polyline.Points.Count < 2)
            {
                return;
            }

            // Geo polylines take their colors, border type and thickness from the shape view
            // model; BorderType and BorderThickness are read through .Value.
            sw.WriteLine("C " + 99 + " " + polyline.ShapeViewModel.ShapeColor.Color.ToHexColor());
            sw.WriteLine("OC " + 99 + " " + polyline.ShapeViewModel.BorderColor.Color.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(polyline.ShapeViewModel.BorderType.Value));               
            sw.WriteLine("LW " + polyline.ShapeViewModel.BorderThickness.Value);
            sw.WriteLine("LI " + 1);


            int index = 0;
            foreach (Point pt in polyline.Points)
            {
                if (index == 0)
                {
                    sw.WriteLine(FormattableString.Invariant($"M {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }
                else
                {
                    sw.WriteLine(FormattableString.Invariant($"D {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }

                index++;
            }
        }

  
        /// <summary>
        /// Writes the polyline.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="figure">The figure.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigurePolyLine(StreamWriter sw, Figure figure, double xyFactor)
        {
            if (figure.OfmPoints.Count < 2)
            {
                return;
            }

            sw.WriteLine("C " + 99 + " " + figure.LineColor.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(figure.LineType));
            sw.WriteLine("LW " + figure.LineThickness);
            sw.WriteLine("LI " + 0);

            int index = 0;
            foreach (OfmType item in figure.OfmPoints)
            {
                OfmPoint pt = (OfmPoint)item;

                if (index == 0)
                {
                    sw.WriteLine(FormattableString.Invariant($"M {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }
                else
                {
                    sw.WriteLine(FormattableString.Invariant($"D {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }

                index++;
            }
        }        

        /// <summary>
        /// Writes the polyline.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="polyline">The polyline.</param>
        /// <param name="xyFactor">The xy factor.</param>
        private static void WriteFigurePolyLine(StreamWriter sw, GeoPolyLine polyline, double xyFactor)
        {
            if (polyline.Points.Count < 2)
            {
                return;
            }

            // Polylines have no fill, so the border color goes on the C line and no OC line is
            // written.
            sw.WriteLine("C " + 99 + " " + polyline.ShapeViewModel.BorderColor.Color.ToHexColor());
            sw.WriteLine("LT " + LineTypeToIndex(polyline.ShapeViewModel.BorderType.Value));
            sw.WriteLine("LW " + polyline.ShapeViewModel.BorderThickness.Value);
            sw.WriteLine("LI " + 0);

            int index = 0;
            foreach (Point pt in polyline.Points)
            {
                if (index == 0)
                {
                    sw.WriteLine(FormattableString.Invariant($"M {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }
                else
                {
                    sw.WriteLine(FormattableString.Invariant($"D {pt.X * xyFactor} {pt.Y * xyFactor}"));
                }

                index++;
            }
        }

        /// <summary>
        /// Converts line type string to index.
        /// </summary>
        /// <param name="lineType">Type of the line.</param>
        /// <returns></returns>
        private static int LineTypeToIndex(string lineType)
        {
            // Maps style names to the index written after LT. Solid gives 1; Dash, Dashed and
            // LongDashed give 2; Dot and Dotted give 3; DashDot, DashedDotted and DashDotDot give
            // 4. Comparison is exact and case-sensitive, and any other value, including null,
            // falls back to 1.
            if (lineType == "Solid")
            {
                return 1;
            }

            if (lineType == "Dash")
            {
                return 2;
            }

            if (lineType == "LongDashed")
            {
                return 2;
            }

            if (lineType == "Dashed")
            {
                return 2;
            }

            if (lineType == "Dotted")
            {
                return 3;
            }

            if (lineType == "Dot")
            {
                return 3;
            }

            if (lineType == "DashedDotted")
            {
                return 4;
            }

            if (lineType == "DashDot")
            {
                return 4;
            }

            if (lineType == "DashDotDot")
            {
                return 4;
            }

            return 1;
        }
    }
}
