namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    using Velroren.Ocean.UI.WellboreSchematic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Wellbore view of a PCP.
    /// </summary>
    public class PCPWellboreItemView : ExtendedGenericDownholeItem
    {
        private readonly Drawing _pumpDrawing;
        private readonly Rect _pumpShapeBounds;
        private readonly Drawing _rodDrawing;
        private readonly Rect _rodShapeBounds;

        private Geometry _selectionGeometry;

        private Rect _targetPumpShapeBounds;
        private double _targetRodShapeWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="PCPWellboreItemView"/> class.
        /// </summary>
        /// <param name="view">Indicates the view of the PCP.</param>
        /// <param name="active">If true, the PCP drawn with an active color.</param>
        public PCPWellboreItemView(WellboreItemView view = WellboreItemView.Simple, bool active = true)
        {
            this.View = view;

            Shape pumpSha;
            if (view == WellboreItemView.Simple)
            {
                this.StencilName = "Wellbore Schematic Stencils";
                this.ShapeName = active ? "PCP Active" : "PCP Inactive";

                pumpSha = this.GetShapeFromStencilNameAndShapeName();
                this.VerticalAlignment = VerticalAlignment.Center;

                this._pumpShapeBounds = pumpSha.GetGeometryBounds();
                this._pumpDrawing = pumpSha.Drawing.Clone();
            }
            else
            {
                // Background must be set before the recolouring below reads it. The simple view
                // takes its inactive look from the stencil shape name instead.
                if (!active)
                {
                    this.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                }

                pumpSha = this.GetShape("Submersible Pumps", "PCP", WellboreItemView.Extended);
                this._pumpShapeBounds = pumpSha.GetGeometryBounds();

                // Clone gives a modifiable copy, so recolouring never alters the shape's own
                // drawing.
                this._pumpDrawing = pumpSha.Drawing.Clone();
                RodPumpWellboreItemView.DrawingHelper.ReplaceGeometryDrawingColor(
                    this._pumpDrawing as DrawingGroup,
                    this.Background as SolidColorBrush,
                    pumpSha.MainColor);

                this.VerticalAlignment = VerticalAlignment.Top;
            }

            var rodSha = this.GetShape("Tubing", "Flush Connection Pup Joint", WellboreItemView.Extended);
            this._rodShapeBounds = rodSha.GetGeometryBounds();

            this._rodDrawing = rodSha.Drawing.Clone();
            RodPumpWellboreItemView.DrawingHelper.ReplaceGeometryDrawingColor(
                this._rodDrawing as DrawingGroup,
                this.Background as SolidColorBrush,
                rodSha.MainColor);

            BorderPen = null;

            this.DockVolumeType = DockVolumeType.Annular;
            this.DockTubularType = TubularType.CasingString;
            this.IsKeepAspectRatio = false;
        }

        /// <summary>
        /// Gets or sets diameter of the PCP.
        /// </summary>
        /// <remarks>
        /// The diameter in well schematic will be zero until Item is docked, that is <see cref="IsDocked"/> is false.
        /// </remarks>
        public double Diameter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the drive is positioned at the top of string.
        /// </summary>
        /// <remarks>
        /// If the drive is at the top of the string, it is endowed with a rod to the surface (short string).
        /// </remarks>
        public bool IsTopDrive { get; set; }

        /// <summary>
        /// Gets or sets diameter of the PCP rod.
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

        /// <summary>
        /// Gets or sets the label attach bounds.
        /// </summary>
        /// <value>The label attach bounds.</value>
        public override Rect LabelAttachBounds
        {
            // Anchors the label halfway up the pump, which is drawn at the bottom of the bounds,
            // but never above the item's top. Example: with Location.Y 100, a bounds height of 300
            // and a pump height of 80, the label is anchored at 360.
            get
            {
                // Attach the label below the visible portion of the PCP
                // if the visible portion is above the overall (clipped) extent of the PCP.
                var visibleTop = Location.Y + Bounds.Height - this._targetPumpShapeBounds.Height / 2;
                var wellHeadTop = Location.Y;
                var actualTop = Math.Max(visibleTop, wellHeadTop);
                return new Rect(Location.X, actualTop, Bounds.Width, 0);
            }
        }

        public override Geometry SelectionGeometry => this._selectionGeometry;

        protected override void TryDocking()
        {
            // A drop into the tail pipe, or between concentric strings, leaves the item as an
            // undocked small icon.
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

        protected override void CalculateLocation()
        {
            if (this.IsDocked && (!IsInTailPipe || !this.IsDualConfiguration))
            {
                var simpleDiameterRot = this.View == WellboreItemView.Simple ? 0.5 : 1;
                var xCenter = this._targetPumpShapeBounds.Width * -0.5 + Wellbore.Transform.ToXWellbore(0d);
                // A top-drive item starts at the surface, so its rod can run down to the pump.
                // Otherwise the pump top sits above the y of TopDepth by half (simple view) or all
                // (extended view) of the pump height, and is never placed above the surface.
                // Example: with y(TopDepth) 500 and a pump height of 80, the top is 460 in the
                // simple view and 420 in the extended view.
                var yOffset = this.IsTopDrive ? Wellbore.Transform.ToYWellbore(0)
                                  : Math.Max(Wellbore.Transform.ToYWellbore(0),
                                      Wellbore.Transform.ToYWellbore(this.TopDepth)
                                      - this._targetPumpShapeBounds.Height * simpleDiameterRot);
                Location = new Point(xCenter, yOffset);
            }
            else
            {
                base.CalculateLocation();
            }
        }

        /// <summary>
        /// The target pump bounds are cached first because both the bounds' height and their width
        /// are derived from them.
        /// </summary>
        protected override void CalculateBounds()
        {
            // Cache the target shape bounds for use in the drawing.
            this.CalculateTargetPumpShapeBounds();
            this.CalculateTargetRodShapeWidth();

            // The height of the whole drawing area is variable.
            var height = this.IsTopDrive
                             ? Wellbore.Transform.ToYWellbore(this.TopDepth) - Wellbore.Transform.ToYWellbore(0)
                             : Math.Min(Wellbore.Transform.ToYWellbore(this.TopDepth) - Wellbore.Transform.ToYWellbore(0),
                                 this._targetPumpShapeBounds.Height);

            // A TopDepth at the surface gives a zero height. In that case the pump height is used,
            // so the item never collapses.
            if (DataHelper.IsNaNOrAlmostZero(height))
            {
                height = this._targetPumpShapeBounds.Height;
            }

            Bounds = new Rect(Bounds.Left, Bounds.Top, this._targetPumpShapeBounds.Width, height);
            LeftBounds = Bounds;
            RightBounds = Bounds;

            this._selectionGeometry = new RectangleGeometry(this.Bounds);
        }

        private void CalculateTargetPumpShapeBounds()
        {
            /*
                Wellbore drawing bounds are always fixed-width (but variable height). Use these details
                so that the underlying drawing height can be scaled exactly and yet always be inside the drawing bounds.
            */
            double targetShapeWidth;
            // Width comes from Diameter, then OD, then the stencil's own width. Zero, negative and
            // NaN values fall through to the next choice.
            if (!DataHelper.IsNaNOrAlmostZero(this.Diameter) && this.Diameter > 0)
            {
                targetShapeWidth = Wellbore.Transform.ToDeltaXWellbore(this.Diameter);
            }
            else if (!DataHelper.IsNaNOrAlmostZero(this.OD) && this.OD > 0)
            {
                targetShapeWidth = Wellbore.Transform.ToDeltaXWellbore(this.OD);
            }
            else
            {
                targetShapeWidth = this._pumpShapeBounds.Width;
            }

            // Aspect ratio is kept. Example: a 20 x 100 shape with a target width of 10 gets a
            // height of 50.
            var targetShapeHeight = (targetShapeWidth / this._pumpShapeBounds.Width) * this._pumpShapeBounds.Height;

            // X and Y position is handled in CalculateLocation, thus set it to (0, 0) here.
            this._targetPumpShapeBounds = new Rect(0, 0, targetShapeWidth, targetShapeHeight);
        }

        private void CalculateTargetRodShapeWidth()
        {
            double targetRodShapeWidth;
            if (!DataHelper.IsNaNOrAlmostZero(this.RodDiameter) && this.RodDiameter > 0)
            {
                targetRodShapeWidth = Wellbore.Transform.ToDeltaXWellbore(this.RodDiameter);
            }
            else if (!DataHelper.IsNaNOrAlmostZero(this.OD) && this.OD > 0)
            {
                // Without a rod diameter, the rod is drawn at 0.3 of the pump OD. Example: an OD
                // mapped to 40 px gives a 12 px rod.
                targetRodShapeWidth = Wellbore.Transform.ToDeltaXWellbore(this.OD) * 0.3f;
            }
            else
            {
                targetRodShapeWidth = this._rodShapeBounds.Width;
            }

            this._targetRodShapeWidth = targetRodShapeWidth;
        }

        protected override Drawing CalculateDrawing()
        {
            var drawingGroup = new DrawingGroup();

            if (this.IsDocked && this.IsTopDrive)
            {
                var scaleX = this._targetRodShapeWidth / this._rodShapeBounds.Width;
                var scaleY = (this.Bounds.Height - this._targetPumpShapeBounds.Height) / this._rodShapeBounds.Height;

                var rodTransformGroup = new TransformGroup();
                // Centre the rod on x = 0 before scaling, then move it to the middle of the
                // bounds. The vertical scale fills everything above the pump.
                rodTransformGroup.Children.Add(
                    new TranslateTransform(this._rodShapeBounds.Width * -0.5, 0));
                rodTransformGroup.Children.Add(new ScaleTransform(scaleX, scaleY));
                rodTransformGroup.Children.Add(
                    new TranslateTransform(this.Bounds.Width * 0.5, 0));

                var rodDrawingGroup = new DrawingGroup();
                rodDrawingGroup.Children.Add(this._rodDrawing);
                rodDrawingGroup.Transform = rodTransformGroup;
                drawingGroup.Children.Add(rodDrawingGroup);
            }

            var scale = this._targetPumpShapeBounds.Width / this._pumpShapeBounds.Width;

            var transformGroup = new TransformGroup();
            transformGroup.Children.Add(new TranslateTransform(this._pumpShapeBounds.Width * -0.5, 0));
            transformGroup.Children.Add(new ScaleTransform(scale, scale));
            transformGroup.Children.Add(
                new TranslateTransform(this.Bounds.Width * 0.5, this.Bounds.Height - this._targetPumpShapeBounds.Height));

            var drawingGroupPump = new DrawingGroup();
            drawingGroupPump.Children.Add(this._pumpDrawing);
            drawingGroupPump.Transform = transformGroup;
            // Added after the rod so the pump is rendered over it.
            drawingGroup.Children.Add(drawingGroupPump);

            // In the extended view the bounds can be shorter than the pump near the surface, so
            // the pump is clipped to the bounds. The simple view is left unclipped.
            if (this.IsDocked && this.View != WellboreItemView.Simple)
            {
                drawingGroup.ClipGeometry = new RectangleGeometry(this.Bounds);
            }

            return drawingGroup;
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem item;
            // Commit is reached only if CreatePCP returns.
            using (var transaction = NuDataManager.NewTransaction())
            {
                item = wellString.CreatePCP(this.TopDepth);
                transaction.Commit();
            }

            return item;
        }

        public override bool ShouldBeSkewed => !this.IsTopDrive;

        public override bool CanCreateItem(WellString wellString)
        {
            // Where the depth lies within both concentric strings, only the inner string accepts
            // the PCP.
            if (wellString.IsConcentricTubing
                && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinBothTubing(this.TopDepth))
            {
                return wellString.IsInnerString;
            }

            // A TopDepth equal to the tubing length is still accepted.
            return wellString.IsTubingString && this.TopDepth <= wellString.CalcTotalLengthTubingOnly();
        }
    }
}
