/*
 * Draws a network link between two node ports and keeps that drawing in step with the canvas zoom
 * and the link's presentation data. The constructor reads the presentation, builds the mid label
 * and subscribes to the canvas's icon-size and scale events; Dispose unsubscribes from them. Paint
 * reduces the stroke to its two endpoints and records LinkAngle. PaintStatus then places flow
 * arrows, node decorations and the outlet marker along that line. Result objects such as flow
 * arrows are tracked in a dictionary so they can be added and removed later. All sizes go through
 * GetDynamicResizeValue, so they follow the canvas's resize factor.
 */
namespace Velroren.Production.Engineering.LogicalNetwork.Links
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.LogicalNetwork.Nodes;

    using Northwoods.Go;
    using System.Collections.Generic;

    [ExcludeFromCodeCoverage]
    public abstract class LinkBase : GoLabeledLink, IDisposable
    {
        /// <summary>
        /// Unscaled size of the outlet marker rectangle; DrawOutletMarker scales it through the
        /// canvas before use.
        /// </summary>
        public const float OutletMarkerWidth = 5;

        public const float OutletMarkerHeight = 5;

        private const float FontSize = 9f;
        /// <summary>
        /// Shared by every link's label; the size given here is replaced, because the constructor
        /// and Paint set FontSize on the label itself.
        /// </summary>
        private static readonly Font Font = new Font("Segoe UI", 1);
        private readonly Canvas _canvas;

        /// <summary>
        /// Written by SetFlowDirection and read by RotateFlowImage; the starting value hides the
        /// flow arrows until a direction is set.
        /// </summary>
        private FlowDirection _flowDirection = FlowDirection.unknown;

        /// <summary>
        /// Each result object is both key and value, so a dictionary lookup is enough to detect
        /// duplicates and find the object to remove.
        /// </summary>
        private readonly IDictionary<GoObject, GoObject> _results = new Dictionary<GoObject, GoObject>();

        /// <summary>
        /// Fixed transparent colour used for the dotted outline pen that Paint assigns.
        /// </summary>
        private readonly Color _outlineColour = Color.Transparent;

        private string _name = string.Empty;

        private bool _showLabel = true;

        protected LinkBase(Canvas canvas, IPresentation presentation, INetworkLayoutService layoutService)
        {
            // The canvas is required because of the event subscriptions below and every dynamic
            // resize; a null canvas stops construction here.
            if (canvas == null)
            {
                throw new ArgumentNullException(nameof(canvas));
            }

            this._canvas = canvas;
            this.Presentation = presentation;
            this.LayoutService = layoutService;
            // The value -1 matches neither of the branches in PaintStatus (0 and 1), so no outlet
            // marker is drawn until a port is assigned.
            this.WellStreamMarkerPort = -1;
            this.Highlight = true;
            this.Movable = true;
            // This runs before MidLabel exists, so the Name setter only stores the text, and the
            // label below is then created with that stored name.
            this.SetPropertiesFromPresentation();
            this.MidLabel = new GoText
            {
                Text = this._name,
                Editable = false,
                Selectable = false,
                Alignment = GoObject.Middle,
                Font = Font,
                FontSize = this.GetDynamicResizeValue(FontSize),
                Visible = this.ShowLabel
            };
            // Observing the label lets LayoutChildren run when the label changes, and that is
            // where edited label text is copied back into Name.
            this.MidLabel.AddObserver(this);
            // These handlers hold a reference to this link, so Dispose must be called to detach
            // them when the link is discarded.
            this._canvas.IconSizeChanged += this.CanvasIconSizeChanged;
            this._canvas.DocScaleChanged += this.CanvasDocScaleChanged;
        }

        public IPresentation Presentation { get; private set; }

        public INetworkLayoutService LayoutService { get; private set; }

        /// <summary>
        /// Falls back to the origin when the source port is not a NodePortBase or its position is
        /// NaN, so the angle and label calculations always receive a real number.
        /// </summary>
        public PointF LinkStart => this.FromPort is NodePortBase fromPort && !float.IsNaN(fromPort.Position.X) && !float.IsNaN(fromPort.Position.Y)
            ? fromPort.Position
            : new PointF(0, 0);

        /// <summary>
        /// The fallback (25,25) differs from LinkStart's fallback (0,0), so a link with no valid
        /// ports still has a nonzero length and a defined angle.
        /// </summary>
        public PointF LinkEnd => this.ToPort is NodePortBase toPort && !float.IsNaN(toPort.Position.X) && !float.IsNaN(toPort.Position.Y)
            ? toPort.Position
            : new PointF(25, 25);

        /// <summary>
        /// The private setter keeps the label text equal to Name; LayoutChildren copies it in the
        /// other direction when the label is edited.
        /// </summary>
        public string Name
        {
            get => this._name;
            private set
            {
                this._name = value;

                if (this.MidLabel is GoText text)
                {
                    text.Text = value;
                }
            }
        }

        /// <summary>
        /// Setting this shows or hides the label at once, but CanvasDocScaleChanged hides it again
        /// whenever the document scale is below 0.5.
        /// </summary>
        public bool ShowLabel
        {
            get => this._showLabel;
            set
            {
                this._showLabel = value;
                if (this.MidLabel is GoText text)
                {
                    text.Visible = value;
                }
            }
        }

        public bool Active { get; private set; }
        public bool IsFlipped { get; private set; }

        public Color BaseColor { get; private set; }

        public bool HasIssues { get; set; }

        public bool IsCut { get; set; }

        public bool OutletMarker { get; set; }

        /// <summary>
        /// This is the marker used for the Dual Flow Line Well.
        /// 0 --> Flow Line
        /// 1 --> Annulus
        /// </summary>
        public int WellStreamMarkerPort { get; set; }

        /// <summary>
        /// This does not have any functionality to support Dual Flow Line Well
        /// </summary>
        public bool ProfileDirectionVisible { get; set; }

        public float LinkAngle { get; set; }

        public Color OutlineColour => this._outlineColour;

        /// <summary>
        /// Only detaches the canvas event handlers; result objects and the label are left in place.
        /// </summary>
        public void Dispose()
        {
            if (this._canvas != null)
            {
                this._canvas.IconSizeChanged -= this.CanvasIconSizeChanged;
                this._canvas.DocScaleChanged -= this.CanvasDocScaleChanged;
            }
        }

        /// <summary>
        /// Matching keys are copied to a separate dictionary first, because removing entries from
        /// _results while enumerating its keys would throw.
        /// </summary>
        public void RemoveFlowDirectionResults()
        {
            IDictionary<GoObject, GoObject> tempResults = new Dictionary<GoObject, GoObject>();

            foreach (GoObject item in this._results.Keys)
            {
                if (item is FlowDirectionImage)
                {
                    tempResults.Add(item, item);
                }
            }

            foreach (GoObject key in tempResults.Keys)
            {
                this.RemoveResult(key);
            }
        }

        /// <summary>
        /// RotatedImage results are removed from the whole document, while other results are
        /// removed from this link's own children. Returns false when the object was never added.
        /// </summary>
        public bool RemoveResult(GoObject obj)
        {
            if (!this._results.ContainsKey(obj))
            {
                return false;
            }

            if (this._results[obj] is RotatedImage)
            {
                this.Document.Remove(this._results[obj]);
            }
            else
            {
                this.Remove(this._results[obj]);
            }

            return this._results.Remove(obj);
        }

        /// <summary>
        /// Adding a FlowDirectionImage first removes all earlier ones, so a link keeps at most one.
        /// A duplicate returns false. A null result skips the duplicate check and reaches
        /// Dictionary.Add, which throws ArgumentNullException. Only RotatedImage results are added
        /// as children of the link; other results are only recorded.
        /// </summary>
        public bool AddResult(GoObject result)
        {
            if (result is FlowDirectionImage)
            {
                this.RemoveFlowDirectionResults();
            }

            if (result != null && this._results.ContainsKey(result))
            {
                return false;
            }

            this._results.Add(result, result);

            if (result is RotatedImage)
            {
                this.Add(result);
            }
            return true;
        }

        public override void Paint(Graphics grfx, GoView view)
        {
            // Any intermediate points, such as routing points added by the diagram, are dropped so
            // that the offset and angle calculations work on one straight segment.
            if (this.RealLink.PointsCount > 0 && this.RealLink.PointsCount > 2)
            {
                // We will enforce that the line will only have Start and end points
                this.RealLink.ClearPoints();
                this.RealLink.SetPoints(new[] { this.LinkStart, this.LinkEnd });
            }

            base.Paint(grfx, view);

            var dotSize = this.GetDynamicResizeValue(8);
            // The dotted pen is assigned after base.Paint, so the stroke drawn in this pass used
            // the pen that was already set.
            this.Pen = new Pen(this.OutlineColour, dotSize)
            {
                DashStyle = DashStyle.Dot
            };

            // Calculate link angle to rotate the arrow image.
            this.LinkAngle = LogicalNetworkUtilities.AngleInDegreesFromEndpoints(this.LinkStart, this.LinkEnd);

            if (this.MidLabel is GoText label)
            {
                // The font size is recomputed on each paint so the label keeps pace with zoom
                // changes that raise no event.
                label.FontSize = this.GetDynamicResizeValue(FontSize);
                if (this.ShowLabel)
                {
                    label.Paint(grfx, view);
                }
            }
        }

        /// <summary>
        /// Draws status decorations over the link: the flow arrow first, then decorations
        /// contributed by the source node (true) and the target node (false), then the outlet
        /// marker. The outlet marker appears only when OutletMarker is set and WellStreamMarkerPort
        /// is 0 or 1.
        /// </summary>
        public void PaintStatus(Graphics grfx, GoView view)
        {
            this.RotateFlowImage();

            if (this.FromNode is NodeBase fromNode)
            {
                fromNode.AddCustomDrawings(this, grfx, view, true);
            }

            if (this.ToNode is NodeBase toNode)
            {
                toNode.AddCustomDrawings(this, grfx, view, false);
            }

            if (this.OutletMarker)
            {
                var magicOffSetDistance = 18;

                // Port 0 places the marker 18 scaled units in from the link's first point; port 1
                // places it the same distance in from the last point.
                if (this.WellStreamMarkerPort == 0)
                {
                    var offsetPoint = this.GetOffsetPoint(magicOffSetDistance, 0, 0);
                    this.DrawOutletMarker(grfx, view, offsetPoint);
                }
                else if (this.WellStreamMarkerPort == 1)
                {
                    var offsetPoint = this.GetReverseOffsetPoint(magicOffSetDistance, 0, 0);
                    this.DrawOutletMarker(grfx, view, offsetPoint);
                }
            }
        }

        public override void OnGotSelection(GoSelection selection)
        {
            base.OnGotSelection(selection);
            // The pen change is kept out of undo history, so selecting or deselecting a link
            // records no undoable edit.
            this.SkipsUndoManager = true;
            // Primary and secondary selections get the view's separate highlight colours.
            var color = selection.Primary == this ? selection.View.PrimarySelectionColor : selection.View.SecondarySelectionColor;
            this.HighlightPen = new Pen(color, this.GetDynamicResizeValue(8));
            this.SkipsUndoManager = false;
        }

        public override void OnLostSelection(GoSelection selection)
        {
            base.OnLostSelection(selection);
            this.SkipsUndoManager = true;
            this.HighlightPen = new Pen(Color.White, 0);
            this.SkipsUndoManager = false;
        }

        /// <summary>
        /// Moves the label off the link's midpoint by a scaled margin of 10, with the sign
        /// depending on the link's direction. For a link from (0,0) to (100,50) with a resize
        /// factor of 1, width is -10 and height is 10, so the label is shifted by SizeF(10,-10).
        /// Afterwards, any text edited in the label is copied back into Name.
        /// </summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            base.LayoutChildren(childchanged);

            if (this.MidLabel != null)
            {
                var minimumMargin = this.GetDynamicResizeValue(10);
                var height = 0f;
                var width = 0f;

                if (!float.IsNaN(this.LinkStart.X) && !float.IsNaN(this.LinkEnd.X))
                {
                    width = this.LinkStart.X < this.LinkEnd.X ? -minimumMargin : minimumMargin;
                }

                if (!float.IsNaN(this.LinkStart.Y) && !float.IsNaN(this.LinkEnd.Y))
                {
                    height = this.LinkStart.Y < this.LinkEnd.Y ? minimumMargin : -minimumMargin;
                }

                this.MidLabel.SetSpotLocation(GoObject.Middle, this.MidLabel, GoObject.Middle, new SizeF(height, width));

                // Name is only reassigned when the text has changed; this avoids setting the label
                // text again on every layout pass.
                if (this.MidLabel is GoText text && string.Compare(this.Name, text.Text, StringComparison.Ordinal) != 0)
                {
                    this.Name = text.Text;
                }
            }
        }

        /// <summary>
        /// Builds a rectangle centred on the given point, rotates its four corners by LinkAngle
        /// about that centre, closes the shape and fills it orange. A black outline is added only
        /// when the view is a Canvas. Nothing is drawn when the link has no points.
        /// </summary>
        internal virtual void DrawOutletMarker(Graphics graphics, GoView view, PointF point)
        {
            if (this.RealLink.PointsCount == 0)
            {
                return;
            }

            float width = this.GetDynamicResizeValue(OutletMarkerWidth);
            float height = this.GetDynamicResizeValue(OutletMarkerHeight);
            var outletRect = new RectangleF(point.X - width / 2, point.Y - height / 2, width, height);

            var points = new List<PointF>
            {
                RotationHelper.RotatePoint(new PointF(outletRect.Left, outletRect.Top), point, this.LinkAngle),
                RotationHelper.RotatePoint(new PointF(outletRect.Left, outletRect.Bottom), point, this.LinkAngle),
                RotationHelper.RotatePoint(new PointF(outletRect.Right, outletRect.Bottom), point, this.LinkAngle),
                RotationHelper.RotatePoint(new PointF(outletRect.Right, outletRect.Top), point, this.LinkAngle),
                RotationHelper.RotatePoint(new PointF(outletRect.Left, outletRect.Top), point, this.LinkAngle) // redundant but complete
            }.ToArray();

            using (var path = new GraphicsPath())
            {
                path.AddPolygon(points);
                graphics.FillPath(Brushes.Orange, path);
                path.AddLines(points);

                if (view is Canvas canvas)
                {
                    using (var pen = new Pen(Color.Black, canvas.ComputeDynamicResizeValue(1)))
                    {
                        graphics.DrawPath(pen, path);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a thick segment, 6 scaled units wide, from one end of the link inward by offset.
        /// It starts from the first point when forwards is true and from the last point otherwise,
        /// using the matching offset method for the inner end.
        /// </summary>
        internal virtual void DrawLineSegment(Graphics grfx, GoView view, int offset, Color color, bool forwards)
        {
            if (this.RealLink.PointsCount == 0)
            {
                return;
            }
            using (var fillBrush = new SolidBrush(color))
            using (var pen = new Pen(fillBrush, this.GetDynamicResizeValue(6)))
            {
                var offsetPoint = forwards ? this.GetOffsetPoint(offset, 0,0) : this.GetReverseOffsetPoint(offset, 0, 0);
                var firstPoint = forwards ? this.RealLink.GetPoint(0) : this.RealLink.GetPoint(this.RealLink.PointsCount - 1);
                Northwoods.Go.GoShape.DrawLine(grfx, view, pen, firstPoint.X, firstPoint.Y, offsetPoint.X, offsetPoint.Y);
            }
        }

        /// <summary>
        /// Only stores the direction; the arrow changes on the next RotateFlowImage call, which
        /// PaintStatus makes.
        /// </summary>
        internal void SetFlowDirection(FlowDirection flowDirection)
        {
            this._flowDirection = flowDirection;
        }

        /// <summary>
        /// Re-reads name, active state, flip state and colour from the presentation, then asks
        /// every view to redraw.
        /// </summary>
        internal void Invalidate()
        {
            this.SetPropertiesFromPresentation();
            this.InvalidateViews();
        }

        /// <summary>
        /// Draws the profile symbol, a dark-blue circle with a white triangle, at positions
        /// computed by LogicalNetworkUtilities. Nothing is drawn unless ProfileDirectionVisible is
        /// set.
        /// </summary>
        protected void ShowProfileDirection(Graphics surface, GoView view, RectangleF bounds, PointF linkStart, PointF linkEnd)
        {
            if (!this.ProfileDirectionVisible)
            {
                return;
            }

            PointF ellipseCentre;
            PointF[] triangle;

            float dotSize = this.GetDynamicResizeValue(5);
            float sizeMultFactor = 2 * dotSize;
            LogicalNetworkUtilities.CalcProfileSymbolPoints(linkStart, linkEnd, dotSize, out ellipseCentre, out triangle);

            var blackPen = new Pen(Color.Black, this.GetDynamicResizeValue(1));
            surface.DrawEllipse(blackPen, ellipseCentre.X - dotSize, ellipseCentre.Y - dotSize, sizeMultFactor, sizeMultFactor);
            surface.FillEllipse(Brushes.DarkBlue, ellipseCentre.X - dotSize, ellipseCentre.Y - dotSize, sizeMultFactor, sizeMultFactor);
            surface.FillPolygon(Brushes.White, triangle);
        }

        /// <summary>
        /// Returns the point offsetDistance along the stroke from its first point toward its last,
        /// plus an (offsetX, offsetY) shift. A distance treated as zero by AlmostEqual means the
        /// midpoint. A distance strictly between 0 and 1 is a fraction of the length. Any other
        /// distance is scaled by the canvas and clamped to the length. For a stroke from (0,0) to
        /// (100,0) with a resize factor of 1: 18 gives (18,0), 0.3 gives (30,0) and 200 gives
        /// (100,0).
        /// </summary>
        protected virtual PointF GetOffsetPoint(float offsetDistance, float offsetX, float offsetY)
        {
            var stroke = this.RealLink;
            var startPoint = stroke.GetPoint(0);
            var endPoint = stroke.GetPoint(stroke.PointsCount - 1);

            if ((int)startPoint.X == (int)endPoint.X && (int)startPoint.Y == (int)endPoint.Y)
            {
                endPoint = stroke.GetPoint(stroke.PointsCount - 1);
            }

            var distance = (float)Math.Sqrt((endPoint.X - startPoint.X) * (endPoint.X - startPoint.X) + (endPoint.Y - startPoint.Y) * (endPoint.Y - startPoint.Y));
            var posX = endPoint.X;
            var posY = endPoint.Y;

            var offsetDistanceToUse = offsetDistance.AlmostEqual(0) ? distance / 2 : offsetDistance;

            offsetDistanceToUse = this.GetDynamicResizeValue(offsetDistanceToUse);

            // The fraction test uses the caller's raw value, so a fraction is applied to the
            // length without the canvas scaling.
            if (offsetDistance > 0 && offsetDistance < 1)
            {
                offsetDistanceToUse = offsetDistance * distance;
            }

            if (offsetDistanceToUse > distance)
            {
                offsetDistanceToUse = distance;
            }

            // For a stroke shorter than 1 unit, the last point is returned unchanged, which also
            // avoids dividing by a zero length.
            if (distance >= 1)
            {
                posX = startPoint.X + (endPoint.X - startPoint.X) * (offsetDistanceToUse / distance);
                posY = startPoint.Y + (endPoint.Y - startPoint.Y) * (offsetDistanceToUse / distance);
            }

            return new PointF(posX + offsetX, posY + offsetY);
        }

        /// <summary>
        /// Works like GetOffsetPoint but measures from the stroke's last point back toward its
        /// first, so for a stroke from (0,0) to (100,0), 18 gives (82,0).
        /// </summary>
        protected virtual PointF GetReverseOffsetPoint(float offsetDistance, float offsetX, float offsetY)
        {
            var stroke = this.RealLink;
            var startPoint = stroke.GetPoint(stroke.PointsCount - 1);
            var endPoint = stroke.GetPoint(0);

            if ((int)startPoint.X == (int)endPoint.X && (int)startPoint.Y == (int)endPoint.Y)
            {
                endPoint = stroke.GetPoint(0);
            }

            var distance = (float)Math.Sqrt((endPoint.X - startPoint.X) * (endPoint.X - startPoint.X) + (endPoint.Y - startPoint.Y) * (endPoint.Y - startPoint.Y));
            var posX = endPoint.X;
            var posY = endPoint.Y;

            var offsetDistanceToUse = offsetDistance.AlmostEqual(0) ? distance / 2 : offsetDistance;

            offsetDistanceToUse = this.GetDynamicResizeValue(offsetDistanceToUse);

            if (offsetDistance > 0 && offsetDistance < 1)
            {
                offsetDistanceToUse = offsetDistance * distance;
            }

            if (offsetDistanceToUse > distance)
            {
                offsetDistanceToUse = distance;
            }

            if (distance >= 1)
            {
                posX = startPoint.X + (endPoint.X - startPoint.X) * (offsetDistanceToUse / distance);
                posY = startPoint.Y + (endPoint.Y - startPoint.Y) * (offsetDistanceToUse / distance);
            }

            return new PointF(posX + offsetX, posY + offsetY);
        }

        /// <summary>
        /// Converts a design size into the current canvas size; all widths, margins and offsets in
        /// this class go through it.
        /// </summary>
        protected float GetDynamicResizeValue(float value)
        {
            if (this._canvas != null)
            {
                return this._canvas.ComputeDynamicResizeValue(value);
            }
            return value;
        }

        /// <summary>
        /// Draws a red rectangle outline, 2 scaled units wide, from corners computed by
        /// LogicalNetworkUtilities along the link. It needs at least two stroke points.
        /// </summary>
        protected void DrawValidationRect(ref Graphics surface, ref GoView view)
        {
            if (this.RealLink == null || this.RealLink.PointsCount <= 1)
            {
                return;
            }

            var dashPointLength = this.GetDynamicResizeValue(7);

            var pen = new Pen(Color.Red, this.GetDynamicResizeValue(2));

            LogicalNetworkUtilities.CalcValidationRect(this.LinkStart, this.LinkEnd, dashPointLength, out var topLeft, out var topRight, out var bottemLeft, out var bottemRight);
            surface.DrawLine(pen, topLeft, bottemLeft);
            surface.DrawLine(pen, topRight, bottemRight);
            surface.DrawLine(pen, topLeft, topRight);
            surface.DrawLine(pen, bottemLeft, bottemRight);

            pen.Dispose();
        }

        /// <summary>
        /// Updates each RotatedImage result: sets its angle from the flow direction, or hides it
        /// when the direction is unknown, and moves its centre.
        /// </summary>
        protected void RotateFlowImage()
        {
            foreach (GoObject obj in this._results.Keys)
            {
                if (obj is RotatedImage)
                {
                    var img = obj as RotatedImage;
                    // An unknown direction hides the arrow. Forward points it from start
                    // to end; any other calculated value reverses it.
                    if (this._flowDirection != FlowDirection.unknown)
                    {
                        img.AbsoluteAngle = this._flowDirection == FlowDirection.forward
                            ? LogicalNetworkUtilities.AngleInDegreesFromEndpoints(this.LinkStart, this.LinkEnd)
                            : LogicalNetworkUtilities.AngleInDegreesFromEndpoints(this.LinkEnd, this.LinkStart);
                        img.Visible = true;
                    }
                    else
                        img.Visible = false;

                    // The 0.3 fraction puts the arrow 30% of the way along the link from its first
                    // point, whether it is visible or not.
                    img.Center = this.GetOffsetPoint(0.3f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// With no presentation, the link falls back to an empty name, inactive, not flipped and a
        /// gray base colour.
        /// </summary>
        private void SetPropertiesFromPresentation()
        {
            this.Name = this.Presentation != null
                    ? this.Presentation.Text
                    : string.Empty;

            this.Active = this.Presentation != null && this.Presentation.IsActive;
            this.IsFlipped = this.Presentation != null && this.Presentation.IsFlipped;
            this.BaseColor = this.Presentation != null ? this.Presentation.BaseColor : Color.Gray;
        }

        private void CanvasDocScaleChanged(object sender, EventArgs eventArgs)
        {
            if (this.MidLabel != null)
            {
                // Below half scale the label is hidden whatever ShowLabel says; at or above half
                // scale ShowLabel decides again and the font is rescaled.
                if (this._canvas.DocScale < 0.5)
                {
                    this.MidLabel.Visible = false;
                }
                else
                {
                    this.MidLabel.Visible = this.ShowLabel;
                    if (this.MidLabel is GoText)
                    {
                        (this.MidLabel as GoText).FontSize = this.GetDynamicResizeValue(FontSize);
                    }
                }
            }
        }

        private void CanvasIconSizeChanged(object sender, EventArgs e)
        {
            // Keeps the stroke at 2 scaled units when the canvas icon size changes.
            this.PenWidth = this.GetDynamicResizeValue(2);
        }
    }
}
