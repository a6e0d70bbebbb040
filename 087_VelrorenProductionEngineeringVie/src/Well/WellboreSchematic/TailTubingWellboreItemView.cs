/*
 * Shows a tail pipe section below the tubing on the wellbore schematic in a simple or a
 * three-dimensional style, adding a packer marking for the first tail pipe. During a drag,
 * UpdateDragLocation keeps the depth below the longest tubing string and stores it in the backing
 * field, because the TopDepth setter ignores writes while dragged. When IsDragged turns false,
 * TailTubingPropertyChanged checks that the depth lies between the tubing bottom and the casing
 * depth. It then either updates the section in a transaction or asks the schematic to redraw.
 * Horizontal placement follows the parent tubing string's offsets.
 */
namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Ocean.UI.WellboreSchematic;
    using Velroren.Production.Common.Diagnostics;
    using Common.Extension;
    using Model.StandardDomain;
    using Model.StandardDomain.Properties;
    using Model.Infrastructure;
    using Model.Infrastructure.Data;

    public class TailTubingWellboreItemView : BaseTubingWellboreItemView
    {
        /// <summary>
        /// Casing inner diameter used when the constructor receives null. While dragging, the
        /// simple view also detects this default value and widens the drawn bars.
        /// </summary>
        private const double _DEFAULT_CASING_INNER_DIAMETER = 0.05;
        /// <summary>
        /// Depth added below the longest tubing bottom when a drag goes too high, so the tail pipe
        /// starts just under it.
        /// </summary>
        private const double DefaultGapBetweenTubingBottomAndTailPipe = 0.5;
        private TubingSection _tailPipe;
        /// <summary>
        /// Backs TopDepth. UpdateDragLocation writes it directly because the public setter does
        /// nothing while the item is dragged.
        /// </summary>
        private double _topDepth;

        private double CasingInnerDiameter { get; }

        private bool SimplifiedView { get; }

        private bool IsMovingFirstTailPipe => IsFirstTailPipe && IsDragged;

        public bool IsFirstTailPipe => TailPipe != null && TailPipe.IsFirstTailPipe;

        /// <summary>
        /// NaN when no wellhead is known; otherwise the tubing-only length of the longest tubing
        /// string in the default borehole.
        /// </summary>
        private double LongestTubingBottom
        {
            get
            {
                if (WellHead == null)
                {
                    return double.NaN;
                }

                return WellHead.DefaultBorehole.GetLongestTubingString().CalcTotalLengthTubingOnly();
            }
        }

        public TailTubingWellboreItemView(bool simplifiedView, double? value)
        {
            SimplifiedView = simplifiedView;
            IsTailPipeSection = true;
            CasingInnerDiameter = value ?? _DEFAULT_CASING_INNER_DIAMETER;
            PropertyChanged += TailTubingPropertyChanged;
        }

        public TubingSection TailPipe
        {
            get => _tailPipe;
            // Setting the tail pipe also takes WellHead from its well string's borehole, so the
            // value must carry that chain.
            set
            {
                _tailPipe = value;
                WellHead = _tailPipe.WellString.Borehole.WellHead;
            }
        }

        public Tubing TubingItem { get; set; }

        public FlowSectionBuilder.ISchematicActions SchematicActions { get; set; }

        public override bool IsDocked
        {
            // For a dragged first tail pipe, reading this property also sets ConnectedAbove to
            // TubingItem. A dragged item counts as docked only if the casing string's borehole
            // accepts its top depth.
            get
            {
                if (WellHead == null || !IsDragged)
                {
                    return base.IsDocked;
                }

                if (IsMovingFirstTailPipe)
                {
                    ConnectedAbove = TubingItem;
                }

                return base.IsDocked && CanAcceptTopDepth(WellHead.DefaultBorehole.CasingWellString);
            }
        }

        private void EnableDisableTubingStrings(bool enable)
        {
            foreach (var item in Wellbore)
            {
                if (item != null && item.TubularString != null)
                {
                    item.TubularString.IsEnabled = enable;
                }
            }
        }

        /// <summary>
        /// Only a first tail pipe that is being moved gets a token whose actions disable and then
        /// re-enable every tubular string in the wellbore; any other case gets a token with empty
        /// actions.
        /// </summary>
        private DisposableToken DisableItems()
        {
            if (!IsMovingFirstTailPipe)
            {
                return new DisposableToken(() => { }, () => { }, false);
            }

            return new DisposableToken(() => EnableDisableTubingStrings(false),
                                       () => EnableDisableTubingStrings(true), true);
        }

        protected override void TryDocking()
        {
            using (DisableItems())
            {
                base.TryDocking();
            }
        }

        public override double TopDepth
        {
            get => _topDepth;
            set
            {
                if (IsDragged)
                {
                    return;
                }

                _topDepth = value;
            }
        }

        protected override void UpdateDragLocation(Point ptMouse)
        {
            var pt = new Point(ptMouse.X, ptMouse.Y);
            var depth = Wellbore.Transform.ToDepth(ptMouse.Y);
            // Example: with the longest tubing ending at 1500, a pointer at depth 1200 is clamped
            // to 1500.5 for both the drawn point and the stored depth, while a pointer at 1800
            // passes through. Length is then fixed at 600 and Location is shifted by the tubing
            // offset.
            if (depth.AlmostLessThanOrEqualTo(LongestTubingBottom))
            {
                pt.Y = Wellbore.Transform.ToYWellbore(LongestTubingBottom + DefaultGapBetweenTubingBottomAndTailPipe);
                depth = LongestTubingBottom + DefaultGapBetweenTubingBottomAndTailPipe;
            }

            base.UpdateDragLocation(pt);
            Location = new Point(Location.X + Offset, Location.Y);
            _topDepth = depth;
            Length = 600;
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem designItem;
            var ws = wellString;
            // Dual and concentric strings are redirected to the borehole's tubing well string, so
            // the section is created there.
            if (wellString.IsDualString || wellString.IsConcentricTubing)
            {
                ws = wellString.Borehole.TubingWellString;
            }

            using (var transaction = NuDataManager.NewTransaction())
            {
                // The name is made unique against the existing section names of that string.
                var name = Velroren.Production.Engineering.Model.StandardDomain.DataHelper.GetUniqueName(CoreStrings.Tubing_TailPipeName, ws.GetSections().Select(x => x.Name), false);
                var section = ws.CreateTubingSection(name, TopDepth, true);
                section.InitializeTubularSection(ws);
                designItem = section;
                transaction.Commit();
            }

            return designItem;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            // Besides the borehole allowing a tail pipe, the longest tubing string needs at least
            // one section and the current top depth must fit below it.
            if (!wellString.Borehole.CanAddTailPipe(false))
            {
                return false;
            }

            var tubingString = wellString.Borehole.GetLongestTubingString();
            return tubingString.Sections.Any() && CanAcceptTopDepth(tubingString);
        }

        private bool CanAcceptTopDepth(WellString ws)
        {
            // Both bounds are strict: with tubing ending at 1500 and casing at 2000, 1500.5 is
            // accepted while 1500 and 2000 are not. Only the borehole of ws is used.
            var casingDepth = ws.Borehole.CasingWellString.CalcTotalLengthCasingString(true);
            var tubingDepth = ws.Borehole.GetLongestTubingString().CalcTotalLengthTubingOnly();
            return _topDepth.AlmostGreaterThan(tubingDepth) &&
                   _topDepth.AlmostLessThan(casingDepth);
        }

        private void TailTubingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsDragged changes matter. Starting a drag sets DragStarted. Ending one commits
            // the depth and refreshes the flow path if that is allowed, or redraws otherwise, and
            // then clears the flag.
            if (e.PropertyName != nameof(IsDragged))
            {
                return;
            }

            if (IsDragged)
            {
                DragStarted = true;
                return;
            }

            if (CanChangeTailTopDepth())
            {
                TailPipe.InsideTransaction(
                                           transaction =>
                                           {
                                               TailPipe.UpdateTopMD(TopDepth);
                                           });
                SchematicActions?.RefreshFlowPath();
            }
            else
            {
                SchematicActions?.Redraw();
            }

            DragStarted = false;
        }

        private bool CanChangeTailTopDepth()
        {
            // Without a preceding drag start or a tail pipe, there is nothing to write back.
            if (!DragStarted || TailPipe == null)
            {
                return false;
            }

            return CanAcceptTopDepth(TailPipe.WellString);
        }

        private bool DragStarted { get; set; }

        private DrawingGroup CreateSimpleDrawingGroup()
        {
            var drawingGroup = new DrawingGroup();

            // Returns an empty group until a wellhead exists and reports IsGood.
            if (WellHead == null || !WellHead.IsGood)
            {
                return drawingGroup;
            }

            var center = base.CalculateDrawing();
            drawingGroup.Children.Add(center);

            if (TailPipe == null || IsFirstTailPipe)
            {
                var tubularBounds = center.Bounds;
                var casingInnerRadius = Wellbore.Transform.ToDeltaXWellbore(CasingInnerDiameter);

                if (IsDragged && CasingInnerDiameter.AlmostEqual(_DEFAULT_CASING_INNER_DIAMETER))
                {
                    casingInnerRadius += 50;
                }

                var dashLocationX = tubularBounds.TopLeft.X + tubularBounds.Width;
                // Two bars 5 units high flank the tubular, 3 units below its top. Example: a
                // tubular width of 10 and a casing radius of 30 give bars 10 wide, one starting at
                // the tubular's right edge and one ending at its left edge.
                var dashWidth = Math.Abs(casingInnerRadius - tubularBounds.Width) / 2;
                var dashLocationY = tubularBounds.TopLeft.Y + 3;
                drawingGroup.Children.Add(new GeometryDrawing(SelectedBrush, BorderPen, new RectangleGeometry(new Rect(dashLocationX, dashLocationY, dashWidth, 5))));
                var dashLocationX2 = tubularBounds.TopLeft.X - dashWidth;
                drawingGroup.Children.Add(new GeometryDrawing(SelectedBrush, BorderPen, new RectangleGeometry(new Rect(dashLocationX2, dashLocationY, dashWidth, 5))));
            }

            return drawingGroup;
        }

        private double Offset
        {
            get
            {
                var tubingString = GetParentTubularString();
                if (tubingString == null || !tubingString.Offsets.Any())
                {
                    return 0;
                }

                // Offsets are negated before conversion to a screen x distance. Without a parent
                // string or offsets, the shift is 0.
                var offset = tubingString.Offsets.GetOffsetAtDepth(TopDepth) * -1;
                offset = Wellbore.Transform.ToDeltaXWellbore(offset);
                return offset;
            }
        }

        private TubularString GetParentTubularString()
        {
            if (Parent is TubularString parentTubularString)
            {
                return parentTubularString;
            }

            //We are not yet on the wellbore, we are in the creation phase (from the toolbox, we are going to drop the item onto the wellbore), look for it in the wellbore.
            return Wellbore.TubularStrings.FirstOrDefault(tubularString => tubularString.TubularType.Equals(TubularType.Tubing));
        }

        protected override Drawing CalculateDrawing()
        {
            if (!SimplifiedView)
            {
                return Create3DDrawingGroup();
            }

            return CreateSimpleDrawingGroup();
        }

        protected override Rect GetBottomHotSpot(double width)
        {
            var tubingString = GetParentTubularString();
            if (tubingString == null || !tubingString.Offsets.Any())
            {
                return base.GetBottomHotSpot(width);
            }

            // The hot spot follows the deepest offset entry. A zero bottom thread size falls back
            // to OD for the x position, and the square is centered on the item's bottom.
            var lowerOffset = tubingString.Offsets.OrderBy(o => o.Depth).Last();
            var offset = lowerOffset.Offset * -1;
            offset = Wellbore.Transform.ToDeltaXWellbore(offset);
            var bottomMostThreadSize = BottomThreadSize.AlmostEqual(0.0) ? OD : BottomThreadSize;
            var left = Wellbore.Transform.ToXWellbore(bottomMostThreadSize / 2) - (width / 2) + offset;
            var top = Location.Y + Bounds.Bottom - (width / 2);
            return new Rect(left, top, width, width);
        }

        protected override void CalculateLocation()
        {
            base.CalculateLocation();
            // Only a view bound to a tail pipe is shifted by the tubing offset after base
            // placement.
            if (TailPipe != null)
            {
                Location = new Point(Location.X + Offset, Location.Y);
            }
        }

        private DrawingGroup Create3DDrawingGroup()
        {
            var drawingGroup = new DrawingGroup();
            var center = base.CalculateDrawing();
            drawingGroup.Children.Add(center);

            if (TailPipe == null || IsFirstTailPipe)
            {
                var tubularBounds = center.Bounds;
                var casingInnerRadius = Wellbore.Transform.ToDeltaXWellbore(CasingInnerDiameter);

                var group = new DrawingGroup();
                var shapeLoader = new XamlShapeLoader();
                var sumpPacker = shapeLoader.GetShape("Packers", "Sump Packer", View);
                group.Children.Add(sumpPacker.Drawing);
                var imageBounds = sumpPacker.Drawing.Bounds;

                var tubularCenter = tubularBounds.TopLeft.X + (tubularBounds.Width / 2);
                var imageCenter = imageBounds.TopLeft.X + (imageBounds.Width / 2);
                var verticalCenter = imageBounds.TopLeft.Y + (imageBounds.Height / 2);

                // The sump packer is scaled so that its width equals the casing radius in screen
                // units and its height is halved about its center. It is then centered on the
                // tubular and raised by a quarter of its height. Example: a 20-wide image and a
                // radius of 60 give a widthScale of 3.
                var widthScale = casingInnerRadius / imageBounds.Width;
                const double heightScale = 1 / 2D;
                var translation = tubularCenter - imageCenter;

                var trans = new TransformGroup();
                trans.Children.Add(new ScaleTransform(widthScale, heightScale, imageCenter, verticalCenter));
                trans.Children.Add(new TranslateTransform { X = translation, Y = -imageBounds.Height / 4.0 });

                group.Transform = trans;
                drawingGroup.Children.Add(group);
            }

            return drawingGroup;
        }
    }
}
