/*
 * Models a Y-shaped accessory on a tubular string that can carry a second, dual string from its
 * lower end. On drop, its OD is sized from the outer string's minimum ID at its top depth, and its
 * top and bottom widths follow the thread sizes of neighbouring items unless set explicitly.
 * CreateHotspot builds square drop targets, and ActiveHotSpot then picks the one nearest the drag
 * point horizontally and caches it for IsDragItemOverSecondaryString. When something is connected
 * above, the tool is drawn as a closed five-point outline running from its top width to its bottom
 * width.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;

    /// <summary>
    /// This class represents an "Y" tool on a tubular string.
    /// </summary>
    /// <remarks>
    /// This class represent an "Y" Accessory - having a single and a double connection - that's placed along the 
    /// tubular string.  The Y Tool should be rendered as a simple trapezoid placed between two connected tubings.  
    /// The top and bottom dimensions of the trapezoid allow the tubing sizes above and below the Ytool to be specified.
    /// This item can only be appended and never placed in the middle of the string. 
    /// The string should be shown as continuing down for a given double width. Linear Strings connect to this item from the left or right.
    /// </remarks>
    [Serializable]
	public class YTool : GenericTubularItem, IDualStringContainer
    {
        /// <summary>
        /// On drop the OD becomes the outer string's minimum ID at the top depth times this factor:
        /// an ID of 8 gives an OD of 7, which makes TopThreadSize 3.15.
        /// </summary>
        public const double OdOffset = 0.875;
        /// <summary>
        /// Set only by CreateHotspot when the docking target is placed on the right; empty
        /// otherwise.
        /// </summary>
        private Rect rightHotSpot;
        private TubularString dualString;
        // ODTop is the width of the YTool at its top.
        private double odTop;
        // ODBottom is the width of the YTool at its bottom.
        private double odBottom;
        /// <summary>
        /// The last hotspot chosen by ActiveHotSpot; reset by CreateHotspot and at the start of
        /// every ActiveHotSpot read.
        /// </summary>
        private Rect activeHotSpot = Rect.Empty;

        /// <summary>
        /// Creates an instance of the YTool class.
        /// </summary>
        public YTool()
        {
            this.BorderPen = new Pen(Brushes.Black, 0.25);
            this.View = WellboreItemView.QUARTER;
            // Defaults: an OD of 6.5 gives an ID of 5.85 and a TopThreadSize of 2.925.
            this.OD = 6.5;
            this.ID = this.OD * 0.9;
            this.TubularItemType = TubularItemType.Accessory;
            this.RadialOffset = 0;
        }

        internal override void OnDragItemDrop()
        {
            base.OnDragItemDrop();
            if (this.IsDocked)
            {
                // OD becomes 0 when there is no outer string at the top depth.
                this.OD = this.GetCasingIDAtDepth(this.Wellbore, this.TopDepth) * OdOffset;
            }
        }

        /// <summary>
        /// Get the ID of the casing at a given depth.
        /// </summary>
        /// <param name="wellbore"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        private double GetCasingIDAtDepth(Wellbore wellbore, double depth)
        {
            // Dereferences this item's own string, so the tool must belong to a tubular string.
            TubularString tString = this.TubularString.GetOuterTubularStringAtDepth(depth);

            if (tString == null)
            {
                return 0;
            }

            return tString.GetMinID(depth);
        }

        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            activeHotSpot = Rect.Empty;
            rightHotSpot = Rect.Empty;
            // The side of each square hotspot; half of it centres a square vertically (and, for
            // the top target, horizontally) on its anchor point.
            const double hotSpotRadius = 10f;
            List<Rect> hotspots = new List<Rect>();

            // A top target exists only while nothing, or only the root, is connected above. Its X
            // is half the top thread size (or half the OD when that is 0), converted to wellbore X
            // and shifted by the string's offset at this Y.
            if ((this.ConnectedAbove == null) || (this.ConnectedAbove is Root))
            {
                double tubularStringHotSpotOffsetAtWellboreY = this.GetTubularStringOffsetAtWellboreY(this.Location.Y);
                double hsPos = this.Wellbore.Transform.ToXWellbore((this.TopThreadSize == 0 ? this.OD : this.TopThreadSize) / 2) - hotSpotRadius / 2;
                hotspots.Add(new Rect(hsPos + tubularStringHotSpotOffsetAtWellboreY, this.Location.Y - (hotSpotRadius / 2), hotSpotRadius, hotSpotRadius));
            }

            if (this.IsDockingEnabled == true)
            {
                // Parsed as (short dual tubing is being dragged) or (something is already below);
                // in either case the target sits at the bottom-right corner for the secondary
                // string, otherwise at the bottom-left. Example: Location (100, 200) with Bounds
                // width 30 and bottom 40 gives a right square at (125, 235), 10 by 10.
                if (dragItem is Tubing && ((Tubing)dragItem).TubularType == TubularType.ShortDualTubing || this.ConnectedBelow != null)
                {
                    this.rightHotSpot = new Rect(this.Location.X + this.Bounds.Width - (hotSpotRadius / 2), this.Location.Y + this.Bounds.Bottom - (hotSpotRadius / 2), hotSpotRadius, hotSpotRadius);
                    hotspots.Add(rightHotSpot);
                }
                else
                {
                    hotspots.Add(new Rect(this.Location.X, this.Location.Y + this.Bounds.Bottom - (hotSpotRadius / 2), hotSpotRadius, hotSpotRadius));
                }
            }

            this.HotspotRects = hotspots.ToArray();
            this.IsHotspotVisible = true;
        }

        /// <summary>
        /// An explicit non-zero ODTop wins, and assigning 0 returns to the derived width. Derived:
        /// with the root or nothing above, it is OD when nothing is below, else this tool's
        /// BottomThreadSize; otherwise it is the item above's BottomThreadSize.
        /// </summary>
        internal double ODTop
        {
            get
            {
                BaseTubularItem itemAbove = this.ConnectedAbove as BaseTubularItem;
                BaseTubularItem itemBelow = this.ConnectedBelow as BaseTubularItem;

                if (this.odTop != 0)
                {
                    return this.odTop;
                }
                else if (itemAbove == null || itemAbove is Root)
                {
                    return itemBelow == null ? this.OD : this.BottomThreadSize;
                }
                else
                {
                    return itemAbove.BottomThreadSize;
                }
            }

            set
            {
                this.odTop = value;
                this.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Same rule: a non-zero value wins, else the item below's TopThreadSize, or this tool's
        /// own TopThreadSize when nothing is below.
        /// </summary>
        internal double ODBottom
        {
            get
            {
                BaseTubularItem itemBelow = this.ConnectedBelow as BaseTubularItem;

                if (this.odBottom != 0)
                {
                    return this.odBottom;
                }
                else if (itemBelow == null)
                {
                    return this.TopThreadSize;
                }
                else
                {
                    return itemBelow.TopThreadSize;
                }
            }

            set
            {
                this.odBottom = value;
                this.InvalidateMeasure();
            }
        }

        public bool HasDualString
        {
            get { return this.dualString != null; }
        }

        public TubularString SecondaryTubularString
        {
            get
            {
                return dualString;
            }
            // Invalidates on every real change, but raises the SecondaryTubularString notification
            // only when one non-null string replaces another and the tool is not being dragged;
            // attaching the first string or removing it raises nothing.
            set
            {
                if (this.dualString == value)
                {
                    return;
                }

                this.InvalidateMeasure();
                this.InvalidateDrawing();


                bool changed = this.dualString != null && value != null;
                
                this.dualString = value;

                if (!changed || this.IsDragged)
                {
                    return;
                }

                this.OnPropertyChanged("SecondaryTubularString");
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        BaseTubularItem IDualStringContainer.SecondaryConnectedBelow
        {
            get
            {
                // The first item of the dual string whose ConnectedAbove is this tool.
                return this.dualString == null ? null : this.dualString.TubularItems.Where(item => item.ConnectedAbove == this).FirstOrDefault(); 
            }

            set
            {
                
            }
        }

        BaseTubularItem IDualStringContainer.SecondaryConnectedAbove
        {
            get
            {
                // Matched by exact double equality between the item's bottom depth and this tool's
                // top depth; the first match wins.
                return this.dualString == null ? null : this.dualString.TubularItems.Where(titem => titem.BottomDepth == this.TopDepth).FirstOrDefault();
            }
        }

        bool IDualStringContainer.IsDragItemOverSecondaryString
        {
            get
            {
                // Reads the cached activeHotSpot, so ActiveHotSpot must be read first during the
                // same drag; false when no right target exists.
                return this.rightHotSpot.IsEmpty == false && (this.rightHotSpot == this.activeHotSpot);
            }
        }

        /// <summary>
        /// Chooses by horizontal distance only, comparing the drag test point's X with each
        /// hotspot's left edge; the earliest of equal distances is kept and an exact hit stops the
        /// search. Example: X 120 against left edges 95 and 125 gives distances 25 and 5, so the
        /// second is chosen.
        /// </summary>
        Rect IDualStringContainer.ActiveHotSpot
        {
            get
            {
                this.activeHotSpot = Rect.Empty;

                if ((this.HotspotRects == null) || (this.HotspotRects.Length == 0))
                {
                    return activeHotSpot;
                }

                // The wellbore's DragItem must be set whenever hotspots exist.
                Point pointOfDraggedItem = this.Wellbore.DragItem.GetTestPointForDragItem();
                double shortestDistance = Double.NaN;

                foreach (Rect hotspotRect in this.HotspotRects)
                {
                    double newDistance = Math.Abs(pointOfDraggedItem.X - hotspotRect.TopLeft.X);
                    if (Double.IsNaN(shortestDistance) || newDistance < shortestDistance)
                    {
                        this.activeHotSpot = hotspotRect;
                        shortestDistance = newDistance;
                        if (newDistance == 0)
                        {
                            break;
                        }
                    }
                }

                return this.activeHotSpot;
            }
        }

        public override double TopThreadSize
        {
            // A fixed fraction of OD: 6.5 gives 2.925.
            get { return OD * 0.45; }
        }
        protected override System.Windows.Media.Drawing CalculateDrawing()
        {
            // If this item is not connected to an item above it, return the box as it is designed.
            if (ConnectedAbove == null || TransformedDrawing == null || TransformedDrawing.Drawing == null)
            {
                return base.CalculateDrawing();
            }
            
            // The bounds of the base drawing serve as the box that is reshaped.
            return CreateYTool(this.TransformedDrawing.Drawing.Bounds);
        }

        private Drawing CreateYTool(Rect bounds)
        {
            // Rect is a struct, so these are independent copies that can be inflated separately.
            var topBounds = bounds;
            var bottomBounds = bounds;

            // Center of topBounds
            topBounds.Inflate((this.Wellbore.Transform.ToDeltaXWellbore(this.ODTop) - topBounds.Width) / 2.0d, 0);
            // Each bound is inflated relative to its own width, so the bottom ends up ODBottom
            // wide around the same centre.
            bottomBounds.Inflate((this.Wellbore.Transform.ToDeltaXWellbore(this.ODBottom) - bottomBounds.Width) / 2.0d, 0);
            // A small overhang added at both top corners, scaled to the item width: a width of 65
            // gives 1.
            double lineWidth = this.Bounds.Width / 65;

            var group = new DrawingGroup();

            // The drawing gets its own copy of the border pen.
            var pen = this.BorderPen.Clone();

            var geometry = new StreamGeometry();

            // Depths below are turned into Y relative to the string top, which is the coordinate
            // the string's offsets are looked up by.
            double yTubOrig = this.TubularString != null ? this.Wellbore.Transform.ToYWellbore(this.TubularString.TopDepth) : 0; // Tubular string top, in wellbore coordinates

            var yTopOfYTool = this.Wellbore.Transform.ToYWellbore(this.TopDepth - 1) - yTubOrig;
            var yBottomOfYTool = this.Wellbore.Transform.ToYWellbore(this.BottomDepth) - yTubOrig;

            double offsetTopYTool = this.TubularString != null ? this.TubularString.OffsetsInVC.GetOffsetAtDepth(yTopOfYTool) : 0;
            double offsetBottomYTool = this.TubularString != null ? this.TubularString.OffsetsInVC.GetOffsetAtDepth(yBottomOfYTool) : 0;

            // Disposing the context closes it, which the StreamGeometry requires before it is
            // rendered.
            using (StreamGeometryContext ctx = geometry.Open())
            {
                // Outline: top-left and top-right (each shifted by the top offset and widened by
                // lineWidth), the right edge of the bottom width halfway down, the bottom-right
                // corner, then the bottom at the top width's left edge plus the bottom offset; the
                // figure closes back to the start.
                ctx.BeginFigure(new Point(topBounds.Left + offsetTopYTool - lineWidth, topBounds.Top), isFilled: true, isClosed: true);
                ctx.LineTo(new Point(topBounds.Right + offsetTopYTool + lineWidth, topBounds.Top), isStroked: true, isSmoothJoin: true);

                ctx.LineTo(new Point(bottomBounds.Right, (topBounds.Top + bottomBounds.Bottom) / 2), isStroked: true, isSmoothJoin: true);
                ctx.LineTo(bottomBounds.BottomRight, isStroked: true, isSmoothJoin: true);
                ctx.LineTo(new Point(topBounds.Left + offsetBottomYTool, bottomBounds.Bottom), isStroked: true, isSmoothJoin: true);
            }

            geometry.Transform = this.GeometryTransform;

            var fillPath = this.CreateGeometryDrawing(geometry);
            fillPath.Brush = this.CreateGradientBackgroundBrush();

            fillPath.Pen = pen;

            group.Children.Add(fillPath);

            this.FillGeometry = geometry;

            return group;
        }

        /// <summary>
        /// Passes the thread size of the item above through the tool; the base value is used only
        /// when nothing tubular other than the tool itself is above.
        /// </summary>
        public override double BottomThreadSize
        {
            get
            {
                double returnVal = base.BottomThreadSize;

                if (this.ConnectedAbove != this && this.ConnectedAbove is BaseTubularItem)
                {
                    returnVal = ((BaseTubularItem)this.ConnectedAbove).BottomThreadSize;
                }


                return returnVal;
            }
        }
        /// <summary>
        /// Does nothing without a secondary string or an item to dock.
        /// </summary>
        void IDualStringContainer.DockItemToSecondaryString(BaseTubularItem itemToDock)
        {
            if (this.SecondaryTubularString == null || itemToDock == null)
            {
                return;
            }

            // The docked item is linked directly under this tool: nothing below it, this tool
            // above, its top at the tool's bottom depth, and its top thread snapped to
            // TopThreadSize.
            itemToDock.ConnectedBelow = null;
            itemToDock.ConnectedAbove = this;
            itemToDock.TopDepth = this.BottomDepth;
            itemToDock.SnapToTopThreadSize(this.TopThreadSize);
            // Re-docking an item already in the secondary string only refreshes its links and
            // depth; it is not added twice.
            if (this.SecondaryTubularString.TubularItems.Contains(itemToDock))
            {
                return;
            }
            this.SecondaryTubularString.TubularItems.Add(itemToDock);
        }


    }
}
