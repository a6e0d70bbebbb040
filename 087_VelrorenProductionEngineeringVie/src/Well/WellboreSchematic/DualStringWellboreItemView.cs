/*
 * Schematic item that places a dual tubing string in a wellbore, drawn either as four flat bars or
 * as the base drawing overlaid with a scaled packer shape. Docking depends on depth. When a tail
 * pipe exists, IsDocked also requires the top depth to lie above the first tail pipe's top.
 * TryDocking disables every item's tubular string while the item sits at or below that top. During
 * a drag the top depth follows the mouse, and outside writes to TopDepth are ignored. Creating the
 * item sets the well head to dual-string and builds both tubing sections in one transaction,
 * returning the long string.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class DualStringWellboreItemView : BaseTubingWellboreItemView
    {
        /// <summary>
        /// Used when no casing inner diameter is supplied; the drawing code compares against it to
        /// detect that fallback while dragging.
        /// </summary>
        private const double _DEFAULT_CASING_INNER_DIAMETER = 0.05;
        private double CasingInnerDiameter { get; }
        private bool SimplifiedView { get; }

        private double _topDepth;

        public DualStringWellboreItemView(bool simplifiedView, double? value)
        {
            SimplifiedView = simplifiedView;
            CasingInnerDiameter = value ?? _DEFAULT_CASING_INNER_DIAMETER;
        }

        /// <summary>
        /// Without a well head or a tail pipe only the base rule applies; otherwise the top depth
        /// must also pass CanAcceptTopDepth.
        /// </summary>
        public override bool IsDocked
        {
            get
            {
                if (WellHead == null || !HasTailPipe)
                {
                    return base.IsDocked;
                }
                return base.IsDocked && CanAcceptTopDepth(WellHead.DefaultBorehole.CasingWellString);
            }
        }

        /// <summary>
        /// Accepts any depth unless the well head is dual-string and a tail pipe exists. In that
        /// case TopDepth must be at least zero and below the first tail pipe's top measured depth,
        /// both within DataHelper's tolerance. For example, with that top at 1500, a depth of 1500
        /// fails AlmostLessThan.
        /// </summary>
        private bool CanAcceptTopDepth(WellString ws)
        {
            if (WellHead.TubingConfig != TubingConfigType.DualString || !HasTailPipe)
            {
                return true;
            }
            return DataHelper.AlmostGreaterThanOrEqualTo(TopDepth, 0) &&
                   DataHelper.AlmostLessThan(TopDepth, WellHead.DefaultBorehole.TubingWellString.FirstTailPipe.TopMeasuredDepth);
        }

        /// <summary>
        /// Sets IsEnabled on the tubular string of every item in the wellbore, skipping null items
        /// and items without a string.
        /// </summary>
        private void EnableDisableTubingStrings(bool enable)
        {
            foreach (var item in Wellbore)
            {
                if (item?.TubularString != null)
                {
                    item.TubularString.IsEnabled = enable;
                }
            }
        }

        /// <summary>
        /// Only when the item sits at or below the first tail pipe's top does the token carry
        /// actions that switch tubing strings. Otherwise both actions are empty and runNow is
        /// false.
        /// </summary>
        private DisposableToken DisableItems()
        {
            if ( HasTailPipe && DataHelper.AlmostGreaterThanOrEqualTo(TopDepth, WellHead.DefaultBorehole.TubingWellString.FirstTailPipe.TopMeasuredDepth) )
            {
                return new DisposableToken(
                    onCreate: () => EnableDisableTubingStrings(false),
                    onDispose: () => EnableDisableTubingStrings(true), 
                    runNow: true);
            }
            return new DisposableToken(
                onCreate: () => { }, 
                onDispose: () => { }, 
                runNow: false);
        }

        protected override void TryDocking()
        {
            // Base docking runs inside the token's scope, so any disabling set up by DisableItems
            // brackets it.
            using (DisableItems())
            {
                base.TryDocking();
            }
        }

        /// <summary>
        /// Writes are dropped while dragging, so during a drag only UpdateDragLocation, which sets
        /// the backing field directly, moves the depth.
        /// </summary>
        public override double TopDepth
        {
            get { return _topDepth; }
            set
            {
                if (IsDragged) return;
                _topDepth = value;
            }
        }

        /// <summary>
        /// Converts the mouse Y to a depth for the top and sets Length to 600 for the dragged item.
        /// </summary>
        protected override void UpdateDragLocation(Point ptMouse)
        {
            base.UpdateDragLocation(ptMouse);
            _topDepth = Wellbore.Transform.ToDepth(ptMouse.Y);
            Length = 600;
        }

        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            // Locks the well head, switches it to dual-string, creates both sections and commits;
            // only the long string of the returned pair goes back to the caller.
            using (var t = NuDataManager.NewTransaction())
            {
                t.Lock(wellString.Borehole.WellHead);
                wellString.Borehole.WellHead.TubingConfig = TubingConfigType.DualString;

                var (longString, _) = wellString.Borehole.CreateDualStringTubingSections();
                
                t.Commit();

                return longString;
            }
        }

        public override bool CanCreateItem(WellString wellString)
        {
            //dual string tubing wont be able to be created if there is a none type tail pipe
            var ws = wellString.Borehole.TubingWellString;
            return !ws.NoneTailPipeSections.Any();
        }

        /// <summary>
        /// Draws four rectangles 5 wide. Two at the outer-left and base-left edges are twice the
        /// base drawing's height, and two at the base's right edge and that edge plus xOffset use
        /// the base height. xOffset is half the gap between the casing width on screen and the base
        /// width. For example, 80 against 40 gives 20.
        /// </summary>
        private DrawingGroup CreateSimpleDrawingGroup()
        {
            var group = new DrawingGroup();
            var d = base.CalculateDrawing();
            var rect = d.Bounds;
            var rectangleSize = Wellbore.Transform.ToDeltaXWellbore(CasingInnerDiameter);

            if (IsDragged &&
                DataHelper.AlmostEqual(CasingInnerDiameter, _DEFAULT_CASING_INNER_DIAMETER))
            {
                // magic number added to divisor of rectangleSize/2 to make the offset shorter when it is not yet docked
                rectangleSize += 30;
            }

            var xOffset = Math.Abs(rectangleSize - rect.Width) / 2; 
            var xStartPos = rect.TopLeft.X - xOffset;
            var yStartPos = rect.TopLeft.Y;
            const double elementWidth = 5;
            
            var d1 = new GeometryDrawing(
                    IsDocked ? DockedBrush : DynamicBrush,
                    IsDocked ? DockedBorderPen : DynamicBorderPen,
                    geometry: new RectangleGeometry(new Rect(xStartPos, yStartPos, elementWidth, rect.Height * 2)));

            var d2 = new GeometryDrawing(
                IsDocked ? DockedBrush : DynamicBrush,
                IsDocked ? DockedBorderPen : DynamicBorderPen,
                geometry: new RectangleGeometry(new Rect(rect.TopLeft.X, yStartPos, 
                                                         elementWidth, rect.Height * 2)));


            var d3 = new GeometryDrawing(
                IsDocked ? DockedBrush : DynamicBrush,
                IsDocked ? DockedBorderPen : DynamicBorderPen,
                geometry: new RectangleGeometry(new Rect(rect.TopLeft.X + rect.Width, yStartPos, 
                                                        elementWidth, rect.Height)));
            
            var d4 = new GeometryDrawing(
                IsDocked ? DockedBrush : DynamicBrush,
                IsDocked ? DockedBorderPen : DynamicBorderPen,
                geometry: new RectangleGeometry(new Rect(rect.TopLeft.X + rect.Width + xOffset, yStartPos,
                                                         elementWidth, rect.Height)));

            
            group.Children.Add(d1);
            group.Children.Add(d2);
            group.Children.Add(d3);
            group.Children.Add(d4);
       
            return group;
        }

        protected override Drawing CalculateDrawing()
        {
            // SimplifiedView, fixed at construction, chooses between the bar drawing and the
            // packer overlay.
            if (!SimplifiedView)
            {
                return Create3DDrawingGroup();
            }
            return CreateSimpleDrawingGroup();
        }

        /// <summary>
        /// Keeps the base drawing and adds the Sump Packer shape. The shape is scaled about its own
        /// centre so its width matches the casing width on screen and its height halves. It is then
        /// moved so its centre X meets the base drawing's centre.
        /// </summary>
        private DrawingGroup Create3DDrawingGroup()
        {
            var group = new DrawingGroup();
            var d = base.CalculateDrawing();
            group.Children.Add(d);
            var rect = d.Bounds;
            var rectangleSize = Wellbore.Transform.ToDeltaXWellbore(CasingInnerDiameter);

            if (IsDragged &&
                DataHelper.AlmostEqual(CasingInnerDiameter, _DEFAULT_CASING_INNER_DIAMETER))
            {
                // magic number added to divisor of rectangleSize/2 to make the offset shorter when it is not yet docked
                rectangleSize += 30;
            }
            var drawingGroup = new DrawingGroup();
      
            var shapeLoader = new XamlShapeLoader();
            var shape = shapeLoader.GetShape("Packers", "Sump Packer", View);
            drawingGroup.Children.Add(shape.Drawing);

            var borderRect = shape.Drawing.Bounds; 
            var centerX = rect.TopLeft.X + rect.Width / 2;
            var borderCenterX = borderRect.TopLeft.X + borderRect.Width / 2;
            var borderCenterY = borderRect.TopLeft.Y + borderRect.Height / 2;
            var scaleX = rectangleSize / borderRect.Width;
            const double scaleY = 0.5;
            const double yVerticalOffset = 4;
            var transformGroup = new TransformGroup();
            transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY, borderCenterX, borderCenterY));
            // The translation is listed after the scale, so the upward shift of a quarter of the
            // shape's height uses its unscaled bounds.
            transformGroup.Children.Add(new TranslateTransform(centerX - borderCenterX, -borderRect.Height / yVerticalOffset));
            drawingGroup.Transform = transformGroup;
            group.Children.Add(drawingGroup);

            return group;
        }
    }
}
