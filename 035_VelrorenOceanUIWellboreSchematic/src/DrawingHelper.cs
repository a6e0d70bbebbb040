/*
 * Static WPF drawing helpers for the schematic. TransformDrawingGroup walks a drawing tree,
 * applies a transform and can swap one main colour for a new brush, writing its results into
 * output groups the caller supplies. GetSkeletonGeometry flattens a drawing into plain geometry
 * and shares results through DrawingCache.Instance, so a drawing seen before returns the same
 * geometry object. The line-intersection and triangle-transform methods do point and matrix maths.
 * ChangeColor, SameBaseColor, RgbToHsl and HslToRgb recolour gradient stops, and
 * TransformDrawingGroup calls ChangeColor for gradient fills.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    static internal class DrawingHelper
    {
        /// <summary>
        /// Recursive: results are added to transformedDrawingGroup, and split-off fills go to the
        /// chosen parent group, so the caller must pass real output groups for any non-null input.
        /// When newBrush is null, colours are left as they are.
        /// </summary>
        public static void TransformDrawingGroup(DrawingGroup drawingGroupToTransform, Transform transform,
            DrawingGroup transformedDrawingGroup, DrawingGroup fillDrawingGroup, SolidColorBrush newBrush, Color mainColor)
        {
            if (drawingGroupToTransform == null)
            {
                transformedDrawingGroup = null;
                return;
            }

            // A TransformGroup applies its children in order, so the group's own transform runs
            // first and the inherited one second; nested groups keep adding their transforms this
            // way on the way down.
            if (drawingGroupToTransform.Transform != null)
            {
                transform = new TransformGroup { Children = { drawingGroupToTransform.Transform, transform } };
            }

            // Inside a group titled "Fill", split-off fills and untouched drawings go to
            // fillDrawingGroup. Nested groups get this parent as their output, so a whole Fill
            // subtree ends up there.
            var parentDrawingGroup = transformedDrawingGroup; // default to existing group
            if (Shape.GetTitle(drawingGroupToTransform) == "Fill")
            {
                parentDrawingGroup = fillDrawingGroup;
            }

            foreach (var drawing in drawingGroupToTransform.Children)
            {
                // Transform geometry
                var geometryDrawing = drawing as GeometryDrawing;
                if (geometryDrawing == null)
                {
                    if (drawing is DrawingGroup)
                    {
                        TransformDrawingGroup(drawing as DrawingGroup, transform, parentDrawingGroup, fillDrawingGroup, newBrush, mainColor);
                    }
                    else
                    {
                        // Drawings other than geometry and groups, such as image or glyph-run
                        // drawings, are kept unchanged inside a group that carries the transform.
                        transformedDrawingGroup.Children.Add(new DrawingGroup { Transform = transform, Children = { drawing } });
                    }
                    continue;
                }

                // Nothing here needs recolouring: there is no pen, and either no fill or no
                // replacement brush. The drawing is kept whole under a group transform.
                if (geometryDrawing.Pen == null && ((geometryDrawing.Brush == null) || (newBrush == null)))
                {
                    parentDrawingGroup.Children.Add(new DrawingGroup { Transform = transform, Children = { geometryDrawing } });
                    continue;
                }

                // A transform on the geometry moves the shape, but unlike a group transform it
                // does not scale the pen, so outlines keep their stroke width.
                var transformedGeometry = new GeometryGroup { Transform = transform };
                transformedGeometry.Children.Add(geometryDrawing.Geometry);

                Brush brush = geometryDrawing.Brush;
                // Safe means the fill can stay on the transformed geometry. With no replacement
                // brush it stays true, and any non-solid brush is unsafe unless the gradient check
                // below clears it.
                bool isSafeBrush = true;
                if (newBrush != null)
                {
                    var solidcolorBrush = brush as SolidColorBrush;
                    isSafeBrush = (solidcolorBrush != null);
                    if (solidcolorBrush != null && solidcolorBrush.Color == mainColor)
                    {
                        brush = newBrush;
                    }
                    // take care of gradient brush
                    var linearGradientBrush = brush as LinearGradientBrush;
                    // Gradients are recoloured stop by stop. They stay safe only when mapped to
                    // the bounding box, with no transform of their own and a start point at (0,0).
                    if (linearGradientBrush != null)
                    {
                        var linearGradientBrushTemp = ChangeColor(linearGradientBrush, mainColor, newBrush.Color);
                        brush = linearGradientBrushTemp;
                        isSafeBrush = (linearGradientBrushTemp.MappingMode == BrushMappingMode.RelativeToBoundingBox &&
                            (linearGradientBrushTemp.Transform == null || linearGradientBrushTemp.Transform == Transform.Identity) &&
                            linearGradientBrushTemp.StartPoint == new Point(0, 0));
                    }
                }

                var newPen = geometryDrawing.Pen;
                if (newBrush != null && newPen != null && newPen.Brush is SolidColorBrush && ((SolidColorBrush)newPen.Brush).Color == mainColor)
                {
                    // The pen brush is replaced only on an exact colour match, and the thickness
                    // and other pen settings are kept.
                    newPen = newPen.Clone();
                    newPen.Brush = newBrush;
                }

                var matrix = transform.Value;
                // A non-zero M12 or M21 means rotation or skew, and a negative M11 or M22 means a
                // flip. For example, a 90° rotation gives M12 = 1 and M21 = -1. In these cases the
                // fill is drawn by a DrawingGroup, whose transform carries the brush along with
                // the shape.
                if (!isSafeBrush || matrix.M12 != 0 || matrix.M21 != 0 || matrix.M11 < 0 || matrix.M22 < 0)
                {
                    // the fill goes into its own transformed drawing group; only the outline stays on the transformed geometry
                    parentDrawingGroup.Children.Add(new DrawingGroup
                    {
                        Transform = transform,
                        Children = { new GeometryDrawing(brush, null, geometryDrawing.Geometry) }
                    });

                    brush = null;
                }

                // The transformed geometry keeps the pen, and keeps the fill only when it was not
                // split off above.
                transformedDrawingGroup.Children.Add(new GeometryDrawing(brush, newPen, transformedGeometry));
            }
        }

        /// <summary>
        /// Returns geometry that traces the drawing's shapes without brushes or pens. Results are
        /// stored per drawing, so later calls return the cached GeometryGroup.
        /// </summary>
        public static Geometry GetSkeletonGeometry(Drawing drawing)
        {
            var skeletonGeometry = new GeometryGroup();

            GeometryGroup cachedGeometry = null;
            if (DrawingCache.Instance.TryGetValue(drawing, out cachedGeometry))
            {
                skeletonGeometry = cachedGeometry;
                return skeletonGeometry;
            }

            var drawingGroup = drawing as DrawingGroup;
            if (drawingGroup != null)
            {
                var transform = drawingGroup.Transform;
                foreach (var item in drawingGroup.Children)
                {
                    var geometry = GetSkeletonGeometry(item);
                    // Each child is wrapped with this group's transform, so transforms compose
                    // through nested groups just as they do when drawn.
                    skeletonGeometry.Children.Add(new GeometryGroup { Transform = transform, Children = { geometry } });
                }
            }
            else
            {
                var geometryDrawing = drawing as GeometryDrawing;
                if (geometryDrawing != null)
                {
                    skeletonGeometry.Children.Add(geometryDrawing.Geometry);
                    }
                else if (drawing != null)
                {
                    // Other drawing kinds have no geometry, so their bounding rectangle is used
                    // instead.
                    skeletonGeometry.Children.Add(new RectangleGeometry(drawing.Bounds));
                }
            }

            DrawingCache.Instance.Add(drawing, skeletonGeometry);

            return skeletonGeometry;
        }

        /// <summary>
        /// Each line's own transform is applied first, using identity when it is null. Then the
        /// infinite lines through the endpoints are intersected, so the point may lie outside both
        /// segments.
        /// </summary>
        public static Point CalculateLineIntersection(LineGeometry l1, LineGeometry l2)
        {
            var transform1 = l1.Transform == null ? new MatrixTransform() : l1.Transform;
            var transform2 = l2.Transform == null ? new MatrixTransform() : l2.Transform;

            var l1_p1 = transform1.Transform(l1.StartPoint);
            var l1_p2 = transform1.Transform(l1.EndPoint);

            var l2_p1 = transform2.Transform(l2.StartPoint);
            var l2_p2 = transform2.Transform(l2.EndPoint);

            return CalculateLineIntersection(l1_p1.X, l1_p1.Y, l1_p2.X, l1_p2.Y, l2_p1.X, l2_p1.Y, l2_p2.X, l2_p2.Y);
        }

        private static Point CalculateLineIntersection(double x0, double y0, double x1, double y1,
            double x2, double y2, double x3, double y3)
        {
            // Assumes Lines are not perpendicular or parallel -> edges are skewed and each side is not parallel to the others
            var m0 = x1 - x0 == 0 ? 10000000000.0 : (y1 - y0) / (x1 - x0);
            var m1 = x3 - x2 == 0 ? 10000000000.0 : (y3 - y2) / (x3 - x2);
            // A vertical line gets a slope of 1e10 instead of infinity. Each line is treated as
            // m·x − y + c = 0, with c as its y-intercept, and Cramer's rule solves the pair.
            var a0 = m0;
            var b0 = m1;
            var a1 = -1;
            var b1 = -1;
            var c0 = y0 - m0 * x0;
            var c1 = y2 - m1 * x2;

            // Example: (0,0)-(1,1) gives m0 = 1, c0 = 0, and (0,2)-(1,1) gives m1 = -1, c1 = 2.
            // Then denom = 1/(-1 - 1) = -0.5, x = (-2 - 0)·-0.5 = 1 and y = (0 - 2)·-0.5 = 1,
            // which is the point (1,1). Equal slopes make the divisor zero, and the result is not
            // finite.
            double denom = 1 / (a0 * b1 - b0 * a1);
            double x = (a1 * c1 - b1 * c0) * denom;
            double y = (b0 * c0 - a0 * c1) * denom;

            return new Point(x, y);
        }

        /// <summary>
        /// Builds the affine matrix that maps p1, p2 and p3 onto p1t, p2t and p3t. It aligns the
        /// p1-p2 edge first, then fixes p3 with a vertical scale and a skew.
        /// </summary>
        public static Matrix CalculateTriangleTransform(Point p1, Point p2, Point p3, Point p1t, Point p2t, Point p3t)
        {
            // When the target base edge is vertical, the points are reordered so that a
            // non-vertical target edge becomes the base. If all three targets share one X, no
            // reorder is made and the method carries on.
            if (DoubleUtil.AreClose(p2t.X, p1t.X))
            {
                if (!DoubleUtil.AreClose(p1t.X, p3t.X))
                {
                    return CalculateTriangleTransform(p1, p3, p2, p1t, p3t, p2t);
                }
                if (!DoubleUtil.AreClose(p2t.X, p3t.X))
                {
                    return CalculateTriangleTransform(p2, p3, p1, p2t, p3t, p1t);
                }
            }

            var matrix = Matrix.Identity;
            var v1 = p2 - p1;
            var v2 = p2t - p1t;
            // Both angles are in degrees, because the Matrix rotate methods take degrees.
            var theta1 = 360.0 * Math.Atan2(v2.Y, v2.X) / (2 * Math.PI);
            var theta2 = 360.0 * Math.Atan2(v1.Y, v1.X) / (2 * Math.PI);

            var scaleFactor = v1.Length;

            // Rotate to match p1p2-line
            matrix.RotateAt(-theta2, p1.X, p1.Y);

            // Scale to match p1p2-line
            if (!DoubleUtil.AreClose(scaleFactor, 0))
            {
                // Only the x axis is scaled, since the source edge now lies along it. For example,
                // source and target lengths of 2 and 4 give an x-scale of 2. A zero-length source
                // edge skips this step.
                matrix.ScaleAt(v2.Length / v1.Length, 1, p1.X, p1.Y);
            }

            // Translate to match points 1
            matrix.Translate(p1t.X - p1.X, p1t.Y - p1.Y);

            // The two triangles should now have a common line
            // but may be skewed. Find the skewing transform by
            // comparing the two transformed p3's:

            var matrix2 = Matrix.Identity;

            // The target points are turned the same way, so the target base also lies along the x
            // axis from p1t and both triangles can be compared in that frame.
            matrix2.RotateAt(-theta1, p1t.X, p1t.Y);
            p3t = matrix2.Transform(p3t);

            p1 = matrix.Transform(p1);
            p3 = matrix.Transform(p3);

            // calc skewAngle, and make sure p3 maps to p3t
            var dy = p3t.Y - p1t.Y;
            // The vertical scale makes p3's height above the base match the rotated p3t. When p3
            // already lies on the base, the scale stays at 1.
            var scale = DoubleUtil.AreClose(p3.Y - p1.Y, 0) ? 1.0 : dy / (p3.Y - p1.Y);
            // Skewing about p1t moves x by tan(angle)·height. With angle = atan2(dx, dy), the
            // shift at height dy is exactly dx = p3t.X − p3.X, so p3 lands on the rotated p3t.
            var skewAngle = Math.Atan2(p3t.X - p3.X, dy) * 180.0 / Math.PI;
            matrix.ScaleAt(1.0, scale, p1t.X, p1t.Y);
            matrix.Translate(-p1t.X, -p1t.Y);
            matrix.Skew(skewAngle, 0);
            matrix.Translate(p1t.X, p1t.Y);

            // Finally exclude the part of the transform aligning the p3's
            matrix2.Invert();
            // Matrix.Append applies matrix2's inverse last, which turns the result back from the
            // aligned frame to the real target orientation.
            matrix.Append(matrix2);

            return matrix;
        }

        /// <summary>
        /// Returns a recoloured copy of the gradient. Stops that exactly match mainColor become
        /// newColor, and stops in the same 10° hue bucket take the new hue and saturation.
        /// </summary>
        public static LinearGradientBrush ChangeColor(LinearGradientBrush brush, Color mainColor, Color newColor)
        {
            // Clone makes a modifiable deep copy, so the caller's brush and its stops are never
            // changed, even if the original is frozen.
            var linearGradientBrushTemp = brush.Clone();
            foreach (var gradientStop in linearGradientBrushTemp.GradientStops)
            {
                if (gradientStop.Color == mainColor)
                {
                    gradientStop.Color = newColor;
                }
                else if (SameBaseColor(gradientStop.Color, mainColor))
                {
                    // Related shades keep their own lightness and take newColor's hue and
                    // saturation, so a light-to-dark gradient keeps its shading in the new colour.
                    double H, S, L;
                    RgbToHsl(gradientStop.Color, out H, out S, out L);

                    double newH, newS, newL;
                    RgbToHsl(newColor, out newH, out newS, out newL);
                    double sourceH, sourceS, sourceL;
                    RgbToHsl(mainColor, out sourceH, out sourceS, out sourceL);

                    gradientStop.Color = HslToRgb(newH, newS, L);
                    RgbToHsl(gradientStop.Color, out H, out S, out L);
                }
            }

            return linearGradientBrushTemp;
        }

        /// <summary>
        /// Hues are compared in rounded 10° buckets. For example, hues of 6° and 14° both round to
        /// 1 and match, while 16° rounds to 2 and does not.
        /// </summary>
        private static bool SameBaseColor(Color a, Color b)
        {
            //convert RGB to HSL 
            double h1, s1, l1, h2, s2, l2;
            RgbToHsl(a, out h1, out s1, out l1);
            RgbToHsl(b, out h2, out s2, out l2);

            return Math.Round(h1/10.0) == Math.Round(h2/10.0);
        }

        /// <summary>
        /// Gives H in degrees from 0 up to 360, and S and L from 0 to 1. For example, pure red
        /// (255,0,0) gives H = 0, S = 1 and L = 0.5.
        /// </summary>
        public static void RgbToHsl(Color c, out double H, out double S, out double L)
        {
            // compute hue
           
            float r = c.R / 255.0f;
            float g = c.G / 255.0f;
            float b = c.B / 255.0f;

            float high = r;
            float low = r;

            if (g > high)
            {
                high = g;
            }

            if (b > high)
            {
                high = b;
            }

            if (g < low)
            {
                low = g;
            }

            if (b < low)
            {
                low = b;
            }

            L = ((double)high + low) / 2;

            // When all three channels are equal, L is set to 0, and HslToRgb maps that to black.
            if ((c.R == c.G) && (c.G == c.B))
            {
                L = 0;
            }

            r = c.R / 255.0f;
            g = c.G / 255.0f;
            b = c.B / 255.0f;

            float h = 0.0f;
            float max = r;

            float min = r;

            if (g > max)
            {
                max = g;
            }

            if (b > max)
            {
                max = b;
            }

            if (g < min)
            {
                min = g;
            }

            if (b < min)
            {
                min = b;
            }

            float diff = max - min;
            // The hue sector depends on which channel is highest. For example, pure green has g as
            // the highest channel, so h = 2 + (0 − 0)/1 = 2, which is 120°.
            if (r == max)
            {
                h = (g - b) / diff;
            }
            else if (g == max)
            {
                h = (float) (2 + ((double) b - r) / diff);
            }
            else if (b == max)
            {
                h = (float) (4 + ((double) r - g) / diff);
            }

            // Each sector unit is 60°, and a negative red-sector result is wrapped up by 360.
            float degrees = h * 60;
            if (degrees < 0)
            {
                degrees += 360;
            }

            H = degrees;

            // compute saturation

            r = c.R / 255.0f;
            g = c.G / 255.0f;
            b = c.B / 255.0f;

            float s = 0.0f;

            max = r;

            min = r;

            if (g > max)
            {
                max = g;
            }

            if (b > max)
            {
                max = b;
            }

            if (g < min)
            {
                min = g;
            }

            if (b < min)
            {
                min = b;
            }

            if (max == min)
            {
                S = s;
                return;
            }

            // Saturation divides the range by the lightness on whichever side of 0.5 it falls. For
            // example, pure red has max + min = 1, an average of 0.5, so S = (1 − 0)/(1 + 0) = 1.
            if (((double) max + min) / 2 <= 0.5)
            {
                S = ( (double) max - min ) /  ( (double) max + min );
                return;
            }

            S = ( (double) max - min ) / ( 2.0 - max - min );
        }

        /// <summary>
        /// Expects H in degrees and S, L from 0 to 1. It returns an opaque Color.
        /// </summary>
        public static Color HslToRgb(double H, double S, double L)
        {
            // normalize the hue to the range 0..1
            H /= 360;

            // find the R G B values based on H S and L
            double r, g, b;
            // A lightness of exactly 0 gives black, whatever the hue or saturation.
            if (L == 0)
            {
                r = g = b = 0;
            }
            else
            {
                if (S == 0)
                {
                    r = g = b = L;
                }
                else
                {
                    var tempArray = new double[3];

                    // temp2 and temp1 are the upper and lower channel levels for this lightness
                    // and saturation, and each channel is chosen between them from its hue
                    // position.
                    double temp2 = L <= 0.5 ? L * (1.0 + S) : L + S - L * S;

                    var temp1 = 2.0 * L - temp2;


                    // calculate color based on Hue
                    tempArray[0] = H + 1.0 / 3.0;
                    // Red, green and blue read the hue shifted by +1/3, 0 and −1/3 of a turn. For
                    // example, H = 120° gives positions 2/3, 1/3 and 0, which become 0, 255 and 0.
                    tempArray[1] = H;
                    tempArray[2] = H - 1.0 / 3.0;

                    for (var i = 0; i < 3; i++)
                    {
                        //normalize
                        if (tempArray[i] < 0)
                        {
                            tempArray[i] += 1.0;
                        }

                        if (tempArray[i] > 1)
                        {
                            tempArray[i] -= 1.0;
                        }

                        // The piecewise ramp rises over the first sixth, stays at temp2 up to one
                        // half, falls until two thirds, and is temp1 after that.
                        if (6.0 * tempArray[i] < 1)
                        {
                            tempArray[i] = temp1 + (temp2 - temp1) * tempArray[i] * 6.0;
                        }
                        else
                        {
                            if (2.0 * tempArray[i] < 1)
                            {
                                tempArray[i] = temp2;
                            }
                            else
                            {
                                tempArray[i] = 3.0 * tempArray[i] < 2.0 ? temp1 + (temp2 - temp1) * ( 2.0 / 3.0 - tempArray[i]) * 6.0 : temp1;
                            }
                        }
                    }

                    r = tempArray[0];
                    g = tempArray[1];
                    b = tempArray[2];
                }
            }

            // Casting to byte truncates, so a channel of 0.999 becomes 254 rather than 255.
            return Color.FromRgb((byte) (255.0 * r), (byte) (255.0 * g), (byte) (255.0 * b));
        }
    }
}
