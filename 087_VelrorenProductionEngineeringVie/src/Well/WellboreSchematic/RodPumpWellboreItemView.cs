namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    using Velroren.Ocean.UI.WellboreSchematic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Wellbore view of a rod pump.
    /// </summary>
    public class RodPumpWellboreItemView : ExtendedGenericDownholeItem
    {
        private readonly Drawing _pumpDrawing;
        private readonly Rect _pumpShapeBounds;
        private readonly Drawing _rodDrawing;
        private readonly Rect _rodShapeBounds;

        private Geometry _selectionGeometry;

        /// <summary>
        /// Initializes a new instance of the <see cref="RodPumpWellboreItemView"/> class.
        /// </summary>
        /// <param name="view">Indicates the view of rod pump.</param>
        /// <param name="active">If true, the rod pump drawn with an active color.</param>
        public RodPumpWellboreItemView(WellboreItemView view = WellboreItemView.Simple, bool active = true)
        {
            // Background must be set before the drawings are recoloured, because the recolouring
            // reads it. A null or non-solid Background leaves the original colours.
            if (!active)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }

            this.View = view;

            var pumpSha = this.GetShape("Tubing", "Flush Connection Pup Joint", WellboreItemView.Extended);
            this._pumpShapeBounds = pumpSha.GetGeometryBounds();

            this._pumpDrawing = pumpSha.Drawing.Clone();
            DrawingHelper.ReplaceGeometryDrawingColor(
                this._pumpDrawing as DrawingGroup,
                this.Background as SolidColorBrush,
                pumpSha.MainColor);

            // The same pup-joint shape is cloned twice, so the pump and the rod each get their own
            // copy to recolour and transform.
            var rodSha = this.GetShape("Tubing", "Flush Connection Pup Joint", WellboreItemView.Extended);
            this._rodShapeBounds = rodSha.GetGeometryBounds();

            this._rodDrawing = rodSha.Drawing.Clone();
            DrawingHelper.ReplaceGeometryDrawingColor(
                this._rodDrawing as DrawingGroup,
                this.Background as SolidColorBrush,
                rodSha.MainColor);

            BorderPen = null;

            this.VerticalAlignment = VerticalAlignment.Top;

            this.DockVolumeType = DockVolumeType.Annular;
            this.DockTubularType = TubularType.CasingString;
            this.IsKeepAspectRatio = false;
        }

        /// <summary>
        /// Gets or sets diameter of the rod pump string.
        /// </summary>
        /// <remarks>
        /// The diameter in well schematic will be zero until Item is docked, that is <see cref="IsDocked"/> is false.
        /// </remarks>
        public double RodDiameter { get; set; }

        /// <summary>
        /// Gets or sets the top depth.
        /// </summary>
        public override double TopDepth
        {
            get => base.TopDepth;

            set
            {
                base.TopDepth = value;
                this.InvalidateVisual();
            }
        }

        protected override void TryDocking()
        {
            if (WellHead != null && WellHead.IsAdvancedType()
                && WellboreItemsHelper.IsPointInTailPipe(this, this.DragReferencePoint))
            {
                WellboreItemsHelper.SetItemAsSmallIcon(this);
                WellboreItemsHelper.SetTubularString(this, null);
            }
            else if (IsConcentricTubing
                     && new ConcentricTubingTubularInfo(this).IsPointBetweenOuterAndInner(
                         base.Wellbore,
                         this.DragReferencePoint))
            {
                WellboreItemsHelper.SetItemAsSmallIcon(this);
                WellboreItemsHelper.SetTubularString(this, null);
            }
            else
            {
                base.TryDocking();
            }
        }

        /// <summary>
        /// Gets or sets the label attach bounds.
        /// </summary>
        /// <value>The label attach bounds.</value>
        /// <remarks>
        /// This property is required to support the overlapping label support in BaseWellboreItem.CalculateLabelLocation,
        /// so that a label can be positioned below or above the element.
        /// Take account of the 'Wellbore' pump's clipping which now means that the pump bounds and pump shape don't match.
        /// </remarks>
        public override Rect LabelAttachBounds
        {
            get
            {
                // Attach the label below the visible portion of the Rod Pump
                // if the visible portion is above the overall (clipped) extent of the Rod Pump.
                var visibleTop = Location.Y + Bounds.Height - this.GetPumpShapeHeight(Bounds.Width) / 2;
                var wellHeadTop = Location.Y;
                var actualTop = Math.Max(visibleTop, wellHeadTop);
                return new Rect(Location.X, actualTop, Bounds.Width, 0);
            }
        }

        public override Geometry SelectionGeometry => this._selectionGeometry;

        private double GetPumpShapeHeight(double targetWidth)
        {
            // Keeps the shape's aspect ratio at the given width. Example: a 20 x 100 shape at
            // width 10 gives a height of 50.
            var x = targetWidth / this._pumpShapeBounds.Width;
            return this._pumpShapeBounds.Height * x;
        }

        protected override void CalculateLocation()
        {
            // The base location is kept when the item is undocked or sits in a dual-configuration
            // tail pipe. Otherwise the left edge is placed one outer radius left of the axis, at
            // the surface.
            base.CalculateLocation();

            if (this.IsDocked && (!IsInTailPipe || !this.IsDualConfiguration))
            {
                Location = new Point(Wellbore.Transform.ToXWellbore(-this.OuterRadius), Wellbore.Transform.ToYWellbore(0));
            }
        }

        protected override void CalculateBounds()
        {
            // The base pass supplies the width. When docked, the height is replaced so the item
            // spans from the surface down to TopDepth.
            base.CalculateBounds();

            if (this.IsDocked)
            {
                var height = Wellbore.Transform.ToYWellbore(this.TopDepth) - Wellbore.Transform.ToYWellbore(0);
                Bounds = new Rect(Bounds.Left, Bounds.Top, Bounds.Width, height);
                LeftBounds = Bounds;
                RightBounds = Bounds;
            }

            // Refreshed on every bounds change so hit-testing follows the current size.
            this._selectionGeometry = new RectangleGeometry(this.Bounds);
        }

        protected override Drawing CalculateDrawing()
        {
            var drawingGroup = new DrawingGroup();

            /*
                Wellbore drawing bounds are always fixed-width (but variable height); use these details
                so that the underlying drawing height can be scaled exactly and yet always be inside the drawing bounds.
            */
            var pumpHeightInPixels = this.GetPumpShapeHeight(this.Bounds.Width);

            if (this.IsDocked)
            {
                // Shrink the pump part of the rod pump, only in the simple view.
                pumpHeightInPixels = this.GetPumpShapeHeight(this.Bounds.Width);
                if (this.View == WellboreItemView.Simple)
                {
                    // The simple view shows the pump at 30% of its proportional height, leaving
                    // more of the span to the rod.
                    pumpHeightInPixels *= 0.3;
                }

                // By default, rod diameter is 0.3 of the pump.
                double pumpRodRatio = 0.3;
                // The rod width is the RodDiameter/OD fraction of the bounds width. Example: a 1
                // in rod with a 2.5 in OD draws at 0.4 of the width. Missing or zero values keep
                // the 0.3 default.
                if (!double.IsNaN(this.RodDiameter)
                    && !DataHelper.AlmostEqual(this.RodDiameter, 0, double.Epsilon)
                    && this.RodDiameter > 0
                    && !double.IsNaN(this.OD)
                    && !DataHelper.AlmostEqual(this.OD, 0, double.Epsilon))
                {
                    // We need to maintain the same bounds as the pump, so we relate this based on the OD of the pump.
                    pumpRodRatio = this.RodDiameter / this.OD;
                }

                // Break into two transformations, the width/height ration
                // and the vertical/horizontal alignment.
                // Use the pump shape bounds for aligning to maintain center alignment
                var rodTransformGroup = new TransformGroup();
                // Centre the rod on x = 0 before scaling, then shift it to the middle of the
                // bounds. The vertical scale fills the span above the pump.
                rodTransformGroup.Children.Add(
                    new TranslateTransform(this._rodShapeBounds.Width * -0.5, 0));
                rodTransformGroup.Children.Add(
                    new ScaleTransform(
                        this.Bounds.Width * pumpRodRatio / this._rodShapeBounds.Width,
                        (this.Bounds.Height - pumpHeightInPixels) / this._rodShapeBounds.Height));
                rodTransformGroup.Children.Add(
                    new TranslateTransform(this.Bounds.X + (this.Bounds.Width * 0.5), this.Bounds.Y));

                var rodDrawingGroup = new DrawingGroup();
                rodDrawingGroup.Children.Add(this._rodDrawing);
                rodDrawingGroup.Transform = rodTransformGroup;
                drawingGroup.Children.Add(rodDrawingGroup);
            }

            // Resize for the pump part of the rod pump.

            /*  Within the bounds, 
                1. adjust the scale factor based on width and height of the drawing and pump shape so 
                        that pump shape is drawn within the bounds of that drawing
                2. adjust vertical positioning so that pump shape is at bottom of drawing (users know to twist the rod to extend length)
            */
            var transformGroup = new TransformGroup();
            // The pump fills the full bounds width and is scaled non-uniformly to the chosen
            // height.
            var xScale = this.Bounds.Width / this._pumpShapeBounds.Width;
            var yScale = pumpHeightInPixels / this._pumpShapeBounds.Height;

            // NOTE THAT UNLIKE THE ROD, THE PUMP SHAPE IS NOT TO BE CENTERED.
            transformGroup.Children.Add(
                new ScaleTransform(xScale, yScale));
            transformGroup.Children.Add(
                new TranslateTransform(this.Bounds.X, this.Bounds.Y + this.Bounds.Height - pumpHeightInPixels));

            var drawingGroupPump = new DrawingGroup();
            drawingGroupPump.Children.Add(this._pumpDrawing);
            drawingGroupPump.Transform = transformGroup;
            drawingGroup.Children.Add(drawingGroupPump);

            return drawingGroup;
        }

        public override bool ShouldBeSkewed => false;

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem item;
            // Commit is reached only if CreateRodPump returns.
            using (var transaction = NuDataManager.NewTransaction())
            {
                item = wellString.CreateRodPump(this.TopDepth);
                transaction.Commit();
            }

            return item;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            // Where the depth lies within both concentric strings, only the inner string accepts
            // the pump.
            if (wellString.IsConcentricTubing
                && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinBothTubing(this.TopDepth))
            {
                // For Concentric tubing, the rodpump can be in both strings, but currently only supported at the inner string.
                return wellString.IsInnerString;
            }

            // A TopDepth equal to the tubing length is still accepted.
            return wellString.IsTubingString && this.TopDepth <= wellString.CalcTotalLengthTubingOnly();
        }

        internal static class DrawingHelper
        {
            /// <summary>
            /// Walks nested groups recursively and rewrites brushes in place, so the group must be
            /// a modifiable copy. A null group or brush leaves the drawing unchanged.
            /// </summary>
            public static void ReplaceGeometryDrawingColor(DrawingGroup drawingGroup, SolidColorBrush newColorBrush, Color oldColor)
            {
                if (drawingGroup == null || newColorBrush == null)
                {
                    return;
                }

                // iterate through drawing group children to replace color
                foreach (var drawing in drawingGroup.Children)
                {
                    var drawingGroupCheck = drawing as DrawingGroup;
                    if (drawingGroupCheck != null)
                    {
                        ReplaceGeometryDrawingColor(drawingGroupCheck, newColorBrush, oldColor);
                    }

                    var geometryDrawing = drawing as GeometryDrawing;
                    if (geometryDrawing != null)
                    {
                        var solidColorBrush = geometryDrawing.Brush as SolidColorBrush;
                        if (solidColorBrush != null && solidColorBrush.Color == oldColor)
                        {
                            // Every matching fill shares the one newColorBrush instance.
                            geometryDrawing.Brush = newColorBrush;
                        }

                        var linearGradientBrush = geometryDrawing.Brush as LinearGradientBrush;
                        if (linearGradientBrush != null)
                        {
                            // Gradients get a recoloured clone, so the original brush is
                            // unchanged.
                            geometryDrawing.Brush = ChangeColor(linearGradientBrush, oldColor, newColorBrush.Color);
                        }

                        var pen = geometryDrawing.Pen;
                        if (pen != null && pen.Brush is SolidColorBrush && ((SolidColorBrush)pen.Brush).Color == oldColor)
                        {
                            // Only the pen thickness is carried over to the new pen.
                            geometryDrawing.Pen = new Pen(newColorBrush, pen.Thickness);
                        }
                    }
                }
            }

            public static LinearGradientBrush ChangeColor(
                LinearGradientBrush brush,
                Color mainColor,
                Color newColor)
            {
                // Exact matches take the new colour. Stops of a similar hue take the new hue and
                // saturation but keep their own lightness, so the gradient's shading survives.
                var newBrush = brush.Clone();
                foreach (var item in newBrush.GradientStops)
                {
                    if (item.Color == mainColor)
                    {
                        item.Color = newColor;
                    }
                    else if (SameBaseColor(item.Color, mainColor))
                    {
                        double itemH, itemS, itemL;
                        RgbToHsl(item.Color, out itemH, out itemS, out itemL);
                        double newColorH, newColorS, newColorL;
                        RgbToHsl(newColor, out newColorH, out newColorS, out newColorL);
                        double mainColorH, mainColorS, mainColorL;
                        RgbToHsl(mainColor, out mainColorH, out mainColorS, out mainColorL);
                        item.Color = HslToRgb(newColorH, newColorS, itemL);
                        RgbToHsl(item.Color, out itemH, out itemS, out itemL);
                    }
                }

                return newBrush;
            }

            private static bool SameBaseColor(Color c1, Color c2)
            {
                double c1h, c1s, c1l;
                RgbToHsl(c1, out c1h, out c1s, out c1l);
                double c2h, c2s, c2l;
                RgbToHsl(c2, out c2h, out c2s, out c2l);
                // Hues are compared in 10-degree buckets, with midpoints rounded to even. Example:
                // 6° and 14° both give 1, so they match. 355° and 2° give 36 and 0, so hues do not
                // wrap around.
                return DataHelper.AlmostEqual(Math.Round(c1h / 10), Math.Round(c2h / 10));
            }

            public static void RgbToHsl(Color c, out double H, out double S, out double L)
            {
                // Convert RGB to HUE
                var rgbR = c.R / 255f;
                var rgbG = c.G / 255f;
                var rgbB = c.B / 255f;

                var min = rgbR;
                var max = rgbR;
                if (rgbG > max)
                {
                    max = rgbG;
                }

                if (rgbB > max)
                {
                    max = rgbB;
                }

                if (rgbG < min)
                {
                    min = rgbG;
                }

                if (rgbB < min)
                {
                    min = rgbB;
                }

                // Calculate L: Lightness
                L = (max + min) / 2;
                if (c.R == c.G && c.G == c.B)
                {
                    // Special case: black
                    L = 0;
                }

                // Convert RGB to LUM
                var lumR = c.R / 255f;
                var lumG = c.G / 255f;
                var lumB = c.B / 255f;

                var hue = 0f;
                var lumMax = lumR;

                // compare red to the greatest value
                if (lumG > lumMax)
                {
                    lumMax = lumG;
                }

                // compare blue to the greatest value
                if (lumB > lumMax)
                {
                    lumMax = lumB;
                }

                var lumMin = lumR;

                // compare red to the smallest value
                if (lumG < lumMin)
                {
                    lumMin = lumG;
                }

                // compare blue to the smallest value
                if (lumB < lumMin)
                {
                    lumMin = lumB;
                }

                var chroma = lumMax - lumMin;

                // The hue sector depends on which channel is the maximum: red gives -1..1, green
                // 1..3 and blue 3..5. Multiplying by 60 gives degrees, and negative values are
                // wrapped by 360. Example: (255, 128, 0) gives about 30°.
                if (DataHelper.AlmostEqual(lumR, lumMax))
                {
                    // red is the max
                    hue = (lumG - lumB) / chroma;
                }
                else if (DataHelper.AlmostEqual(lumG, lumMax))
                {
                    // green is max
                    hue = 2f + ((lumB - lumR) / chroma);
                }
                else if (DataHelper.AlmostEqual(lumB, lumMax))
                {
                    // blue is max
                    hue = 4f + ((lumR - lumG) / chroma);
                }

                var fH = hue * 60f;
                if (fH < 0d)
                {
                    fH += 360f;
                }

                H = fH;

                // Convert RGB to LUM
                var rgbLumR = c.R / 255f;
                var rgbLumG = c.G / 255f;
                var rgbLumB = c.B / 255f;

                var fHLum = 0f;
                var max1 = rgbLumR;
                if (rgbLumG > max1)
                {
                    max1 = rgbLumG;
                }

                if (rgbLumB > max1)
                {
                    max1 = rgbLumB;
                }

                var min1 = rgbLumR;
                if (rgbLumG < min1)
                {
                    min1 = rgbLumG;
                }

                if (rgbLumB < min1)
                {
                    min1 = rgbLumB;
                }

                if (DataHelper.AlmostEqual(max1, min1))
                {
                    // special case: achromatic
                    S = fHLum;
                }
                else if (((max1 + min1) / 2) <= 0.5)
                {
                    S = (max1 - min1) / (max1 + min1);
                }
                else
                {
                    S = (max1 - min1) / (2 - max1 - min1);
                }
            }

            public static Color HslToRgb(double H, double S, double L)
            {
                // H is taken in degrees and normalised to 0..1. L 0 gives black and S 0 gives
                // grey.
                H = H / 360;
                double R;
                double G;
                double B;
                if (DataHelper.AlmostEqual(L, 0d))
                {
                    R = 0;
                    G = 0;
                    B = 0;
                }
                else if (DataHelper.AlmostEqual(S, 0d))
                {
                    R = L;
                    G = L;
                    B = L;
                }
                else
                {
                    var temp2 = L <= 0.5 ? L * (1d + S) : L + S - L * S;
                    var temp1 = (2d * L) - temp2;

                    // Red, green and blue sample the hue at +1/3, 0 and -1/3, each wrapped into
                    // 0..1.
                    var temp3 = new[] { H + (1d / 3d), H, H - (1d / 3d) };

                    var clr = new[] { 0d, 0d, 0d };
                    for (var i = 0; i < 3; i++)
                    {
                        if (temp3[i] < 0)
                        {
                            temp3[i]++;
                        }

                        if (temp3[i] > 1)
                        {
                            temp3[i]--;
                        }

                        if ((6d * temp3[i]) < 1)
                        {
                            clr[i] = temp1 + (((temp2 - temp1) * temp3[i]) * 6d);
                        }
                        else
                        {
                            if ((2d * temp3[i]) < 1)
                            {
                                clr[i] = temp2;
                            }
                            else
                            {
                                clr[i] = (3d * temp3[i]) < 2
                                             ? temp1 + (((temp2 - temp1) * (2d / 3d - temp3[i])) * 6d)
                                             : temp1;
                            }
                        }
                    }

                    R = clr[0];
                    G = clr[1];
                    B = clr[2];
                }

                // The byte cast truncates, so 0.5 becomes 127. Example: H 0, S 1 and L 0.5 give
                // (255, 0, 0).
                return Color.FromRgb((byte)(255 * R), (byte)(255 * G), (byte)(255 * B));
            }
        }
    }
}
