/*
 * Draws a concentric tubing item in a wellbore schematic and decides whether it can dock there.
 * The constructor fixes the view mode and the casing inner diameter, with a default used when none
 * is given. The drawing is either a flat outline of collars or the tubing drawing with a sump
 * packer shape scaled to the casing width. While dragging, the depth follows the mouse and the
 * depth setter drops outside writes. Docking checks the top depth against the first tail pipe and
 * may disable tubular strings while the base docking runs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using GeometryDrawing = System.Windows.Media.GeometryDrawing;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class ConcentricTubingWellboreItemView : BaseTubingWellboreItemView
    {
        /// <summary>
        /// Fallback casing inner diameter for a null constructor value; both drawing paths also
        /// compare against it to widen the shape while dragging.
        /// </summary>
        private const double _DEFAULT_CASING_INNER_DIAMETER = 0.05;

        private double _topDepth;

        #region Constructors

        public ConcentricTubingWellboreItemView(bool simplifiedView, double? value)
        {
            SimplifiedView = simplifiedView;
            CasingInnerDiameter = value ?? _DEFAULT_CASING_INNER_DIAMETER;
        }

        #endregion

        #region Properties

        /// <summary>Inner diameter of the casing the item is added to.</summary>
        private double CasingInnerDiameter { get; }

        /// <summary>True is simple view, false is 3D view.</summary>
        private bool SimplifiedView { get; }

        /// <summary>
        /// Without a well head or a tail pipe, the base docking state alone decides; otherwise the
        /// top depth must also lie above the first tail pipe.
        /// </summary>
        public override bool IsDocked
        {
            get
            {
                if (WellHead == null || HasTailPipe == false)
                {
                    return base.IsDocked;
                }

                return base.IsDocked && CanAcceptTopDepth(WellHead.DefaultBorehole.CasingWellString);
            }
        }

        public override double TopDepth
        {
            get => _topDepth;
            // Writes are dropped during a drag so the depth taken from the mouse in
            // UpdateDragLocation is kept.
            set
            {
                if (IsDragged)
                {
                    return;
                }

                _topDepth = value;
            }
        }
        #endregion

        #region Overrides

        protected override void UpdateDragLocation(Point ptMouse)
        {
            base.UpdateDragLocation(ptMouse);
            // Writes the field directly, because the property setter ignores values while the item
            // is dragged.
            _topDepth = Wellbore.Transform.ToDepth(ptMouse.Y);
            Length = 600;
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem item;

            using (var transaction = NuDataManager.NewTransaction())
            {
                // The well head is locked before its tubing configuration is changed, and the
                // change and the new sections are committed together.
                transaction.Lock(wellString.Borehole.WellHead);
                wellString.Borehole.WellHead.TubingConfig = TubingConfigType.ConcentricTubing;
                (item, _) = wellString.Borehole.CreateConcentricTubingSections();
                transaction.Commit();
            }
            return item;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            var tsws = wellString.Borehole.TubingWellString;
            // Creation is allowed only when the tubing well string has no sections other than tail
            // pipe sections.
            return tsws.NoneTailPipeSections.Any() == false;
        }

        private DrawingGroup CreateSimpleDrawingGroup()
        {
            var drawingGroup = new DrawingGroup();
            var drawing = base.CalculateDrawing();
            var drawingRect = drawing.Bounds;
            var casingDiameter = Wellbore.Transform.ToDeltaXWellbore(CasingInnerDiameter);

            // A dragged item that still has the default diameter gets its casing width widened by
            // 30 drawing units.
            if (IsDragged && DataHelper.AlmostEqual(CasingInnerDiameter, _DEFAULT_CASING_INNER_DIAMETER))
            {
                casingDiameter += 30;
            }

            // Half the width difference between casing and tubing, so the collars sit evenly on
            // both sides; for a casing 50 wide and tubing 30 wide, delta is 10, the left collar
            // starts 10 left of the tubing and the right collar 10 past its right edge.
            var delta = Math.Abs(casingDiameter - drawingRect.Width) / 2;
            var x = drawingRect.TopLeft.X - delta;
            var y = drawingRect.TopLeft.Y;

            var brush = IsDocked ? DockedBrush : DynamicBrush;
            var pen = IsDocked ? DockedBorderPen : DynamicBorderPen;

            // Left tubing collar
            drawingGroup.Children.Add(new GeometryDrawing(brush, pen, new RectangleGeometry(new Rect(x, y, 5, drawingRect.Height))));
            // Right tubing collar
            drawingGroup.Children.Add(new GeometryDrawing(brush, pen, new RectangleGeometry(new Rect(drawingRect.TopLeft.X + drawingRect.Width + delta, y, 5, drawingRect.Height))));
            // Left short line from the top from border line
            drawingGroup.Children.Add(new GeometryDrawing(brush, pen, new RectangleGeometry(new Rect(drawingRect.TopLeft.X, y, 5, drawingRect.Height * 0.7))));
            // Right short line from the top from border line
            drawingGroup.Children.Add(new GeometryDrawing(brush, pen, new RectangleGeometry(new Rect(drawingRect.TopLeft.X + drawingRect.Width, y, 5, drawingRect.Height * 0.7))));
            
            return drawingGroup;
        }

        /// <summary>
        /// The view mode chosen in the constructor picks the 3D drawing or the flat outline.
        /// </summary>
        protected override Drawing CalculateDrawing()
        {
            if (SimplifiedView == false)
            {
                return Create3DDrawingGroup();
            }

            return CreateSimpleDrawingGroup();
        }

        private DrawingGroup Create3DDrawingGroup()
        {
            var drawingGroup = new DrawingGroup();

            var drawing = base.CalculateDrawing();
            drawingGroup.Children.Add(drawing);
            var drawingRect = drawing.Bounds;
            var casingDiameter = Wellbore.Transform.ToDeltaXWellbore(CasingInnerDiameter);

            if (IsDragged && DataHelper.AlmostEqual(CasingInnerDiameter, _DEFAULT_CASING_INNER_DIAMETER))
            {
                casingDiameter += 30;
            }

            var sumpPackerDrawingGroup = new DrawingGroup();

            var loader = new XamlShapeLoader();
            var sumpPacker = loader.GetShape("Packers", "Sump Packer", View);
            sumpPackerDrawingGroup.Children.Add(sumpPacker.Drawing);
            var bounds = sumpPacker.Drawing.Bounds;

            var drawingRectCenterX = drawingRect.TopLeft.X + drawingRect.Width / 2;
            var centerX = bounds.TopLeft.X + bounds.Width / 2;
            var centerY = bounds.TopLeft.Y + bounds.Height / 2;
            // The packer is stretched horizontally to the casing width; for bounds 100 wide and a
            // casing 40 wide, scaleX is 0.4.
            var scaleX = casingDiameter / bounds.Width;

            var goup = new TransformGroup();
            // Halves the height about the shape's center, then moves the shape's center onto the
            // tubing's center line and up by a quarter of its height.
            goup.Children.Add(new ScaleTransform(scaleX, 0.5, centerX, centerY));
            goup.Children.Add(new TranslateTransform(drawingRectCenterX - centerX, -bounds.Height / 4));
            sumpPackerDrawingGroup.Transform = goup;

            drawingGroup.Children.Add(sumpPackerDrawingGroup);

            return drawingGroup;
        }
        #endregion

        #region Methods

        private bool CanAcceptTopDepth(WellString ws)
        {
            // Outside the concentric configuration, or without a tail pipe, any top depth is
            // accepted.
            if (WellHead.TubingConfig != TubingConfigType.ConcentricTubing || HasTailPipe == false)
            {
                return true;
            }

            // The top depth must lie in the range from zero up to, but not including, the first
            // tail pipe's top measured depth, compared with tolerance.
            return DataHelper.AlmostGreaterThanOrEqualTo(TopDepth, 0) && DataHelper.AlmostLessThan(TopDepth, WellHead.DefaultBorehole.TubingWellString.FirstTailPipe.TopMeasuredDepth);
        }

        private void EnableDisableTubingStrings(bool enable)
        {
            foreach (var item in Wellbore)
            {
                // Items or strings that are null are skipped, so gaps in the wellbore don't stop
                // the loop.
                if (item != null && item.TubularString != null)
                {
                    item.TubularString.IsEnabled = enable;
                }
            }
        }

        /// <summary>
        /// When the top depth is at or below the first tail pipe's top, the token carries one
        /// action that disables every tubular string and one that enables them again; otherwise
        /// both actions do nothing.
        /// </summary>
        private DisposableToken DisableItems()
        {
            if (HasTailPipe && DataHelper.AlmostGreaterThanOrEqualTo(TopDepth, WellHead.DefaultBorehole.TubingWellString.FirstTailPipe.TopMeasuredDepth))
            {
                return new DisposableToken(
                    () => EnableDisableTubingStrings(false),
                    () => EnableDisableTubingStrings(true),
                    true
                );
            }

            return new DisposableToken(
                () =>
                    {
                        // Nothing to do in this case.
                    },
                () =>
                    {
                        // Nothing to do in this case.
                    }, false);
        }

        protected override void TryDocking()
        {
            // The token is disposed after base docking even if that call throws, so disabled
            // strings are restored by the token's second action.
            using (DisableItems())
            {
                base.TryDocking();
            }
        }
        #endregion
    }
}
