using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// A packer that is displayed with a special upside-down "Y" type symbol to indicate
    /// that the packer can be docked to a short tubing and that can connected to a 
    /// dual string coming up below.  The dual string, is actually just another reference 
    /// to this packer with another display (i.e. composite transform) to make it appear 
    /// at the other dual connection.  In this way, it is possible to change/animate 
    /// both strings at the same time without trying to keep two string in sync instance-wise
    /// The correspondent property on the other end of the dual packer is SecondaryTubularString
    /// </summary>
    public class DualPacker : GenericTubularItem, IDualStringContainer
    {
        const double DefaultLongStringOdPercent = 0.45;
        TubularString dualString;
        Rect activeHotSpot = Rect.Empty;
        Rect rightHotSpot;
        BaseTubularItem secondaryConnectedBelow;
        SecondaryDualPacker secondaryPacker;

        /// <summary>
        /// Construct a new Dual Packer
        /// </summary>
        public DualPacker()
        {
            this.BorderPen = new Pen(Brushes.Black, 0.25);
            this.View = WellboreItemView.QUARTER;
            this.OD = 3.5;
            this.ID = this.OD * 0.9;
            this.TubularItemType = TubularItemType.Packer;
            RadialOffset = 0;
        }

        #region IHotSpottable members

        /// <summary>
        /// Creates the hotspot shapes for this instance
        /// </summary>
        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            this.activeHotSpot = Rect.Empty;
            this.rightHotSpot = Rect.Empty;
            double hsw = 10;
            List<Rect> rl = new List<Rect>();
            if (ConnectedAbove == null || ConnectedAbove is Root)
            {
                // position along tubing string, for tieback from a dual packer on this string
                double sdx = this.Wellbore.Transform.ToXWellbore((TopThreadSize == 0 ? OD : TopThreadSize) / 2);
                double sox = GetTubularStringOffsetAtWellboreY(this.Location.Y);
                rl.Add(new Rect(sox + sdx - hsw / 2, Location.Y - hsw / 2, hsw, hsw));
            }
            if (this.IsDockingEnabled)
            {
                if (dragItem is Tubing &&
                    ((BaseTubularItem)dragItem).TubularType == TubularType.ShortDualTubing)
                {
                    // The right-hand hotspot sits at the bottom-right corner of the bounds, where
                    // the short dual tubing joins; IsDragItemOverSecondaryString checks against
                    // it.
                    rightHotSpot = new Rect(this.Location.X + this.Bounds.Width - hsw / 2,
                        this.Location.Y + this.Bounds.Bottom - hsw / 2, hsw, hsw);
                    rl.Add(rightHotSpot);
                }
                else
                {
                    rl.Add(new Rect(Location.X, Location.Y + this.Bounds.Bottom - hsw / 2, hsw, hsw));
                }
            }
            this.HotspotRects = rl.ToArray();
            this.IsHotspotVisible = true;
        }

        #endregion

        #region IDualStringContainer members

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        BaseTubularItem IDualStringContainer.SecondaryConnectedBelow
        {
            get
            {
                BaseTubularItem baseItem = null;
                if (dualString != null)
                {
                    baseItem = dualString.TubularItems.
                        Where(item => item.ConnectedAbove == this).FirstOrDefault();
                }
                return baseItem;
            }
            set
            {
                // Only the stored field is compared; the getter instead searches the dual string,
                // so the two can differ.
                if (this.secondaryConnectedBelow == value)
                {
                    return;
                }
                this.secondaryConnectedBelow = value;
                if(value != null)
                {
                    value.ConnectedAbove = this;
                    // The packer takes on the docked item's top depth, so setting this moves the
                    // primary packer to match the secondary string.
                    TopDepth = value.TopDepth;
                }
                OnPropertyChanged("SecondaryConnectedBelow");
            }
        }

        /// <summary>
        /// The long tubing string that is dually connected to this instance and running
        /// back up to the surface
        /// </summary>
        public TubularString SecondaryTubularString
        {
            get
            { return dualString; }
            set
            {
                if (this.dualString == value)
                {
                    return;
                }
                // release any old dual string/secondary packer
                this.RemoveSecondaryPacker();
                // secondary packer will be created on demand by CreateSecondaryPacker
                if (value != null)
                {
                    // CreateSecondaryPacker reuses an existing instance, so the same
                    // SecondaryDualPacker moves from the old string to the new one instead of a
                    // second one being built.
                    this.CreateSecondaryPacker();
                    this.secondaryPacker.IsDragged = true;
                    // The insert index is worked out before dualString is assigned, and the loop
                    // in GetIndexToInsertSecondaryPacker skips the secondary packer itself, so its
                    // own position never affects the result.
                    value.TubularItems.Insert(this.GetIndexToInsertSecondaryPacker(value),
                        this.secondaryPacker);
                }
                InvalidateMeasure();
                InvalidateDrawing();
                // wasNull is true unless both the old and the new string are non-null, so
                // attaching a first string or detaching the last one raises no change
                // notification; it must be read before dualString is overwritten on the next line.
                bool wasNull = this.dualString != null && value != null ? false : true;
                this.dualString = value;
                // While this packer is being dragged, swapping strings also stays silent, so only
                // a replace between two strings on a settled packer notifies listeners.
                if (wasNull || IsDragged)
                {
                    return;
                }
                OnPropertyChanged("SecondaryTubularString");
            }
        }

        /// <summary>
        /// Tries to find an 'optimal' location to put the secondary packer in the array of items
        /// so that it will be consistently drawn either above or below the dual packer (depending)
        /// on what the client designates the dual string is meant to be.  For convention, its better
        /// to or either place the ortho-dual string either above or below the client dos-dos string.
        /// </summary>
        private int GetIndexToInsertSecondaryPacker(TubularString dualTubingString)
        {
            int newSecondaryPackerIndex = 0;
            if (dualTubingString != null && dualTubingString.TubularItems.Count > 0)
            {
                // below
                double lowestBelow = double.NaN;
                int lowestBelowIndex = 0;
                // above
                double highestAbove = double.NaN;
                int highestAboveIndex = 0;

                int index = -1;
                foreach (BaseTubularItem item in dualTubingString.TubularItems)
                {
                    index++;
                    if (item == this.secondaryPacker)
                    {
                        continue;
                    }
                    // Items that end at or above this packer's top depth are "below" in list
                    // terms; the one with the greatest top depth wins, so the secondary packer
                    // lands right after it.
                    if (item.BottomDepth <= this.TopDepth)
                    {
                        if (double.IsNaN(lowestBelow) || item.TopDepth > lowestBelow)
                        {
                            lowestBelow = item.TopDepth;
                            lowestBelowIndex = index;
                        }
                    }
                    else if (item.TopDepth >= this.BottomDepth)
                    {
                        // Items starting at or below this packer's bottom depth are candidates for
                        // "above"; on equal top depths the later one wins because of the <= test.
                        if (double.IsNaN(highestAbove) || item.TopDepth <= highestAbove)
                        {
                            highestAbove = item.TopDepth;
                            highestAboveIndex = index;
                        }
                    }
                }
                if (!double.IsNaN(lowestBelow))
                {
                    // there is an item below us, so put packer below the dual packer
                    newSecondaryPackerIndex = lowestBelowIndex < dualTubingString.TubularItems.Count ?
                        lowestBelowIndex + 1 : dualTubingString.TubularItems.Count;
                }
                else if (!double.IsNaN(highestAbove))
                {
                    // there is an item above us
                    newSecondaryPackerIndex = highestAboveIndex;
                }
            }
            return newSecondaryPackerIndex;
        }

        /// <summary>
        /// Removes the secondary packer from its parent dual string
        /// </summary>
        private void RemoveSecondaryPacker()
        {
            if (this.dualString == null || this.secondaryPacker == null ||
                !this.dualString.TubularItems.Contains(secondaryPacker))
            {
                return;
            }
            this.dualString.TubularItems.Remove(secondaryPacker);
        }

        private void CreateSecondaryPacker()
        {
            if (this.secondaryPacker != null)
            {
                return;
            }
            this.secondaryPacker = new SecondaryDualPacker(this);
        }

        bool IDualStringContainer.HasDualString
        {
            get { return dualString != null; }
        }

        bool IDualStringContainer.IsDragItemOverSecondaryString
        {
            get 
            {
                CalculateActiveHotSpot();
                // rightHotSpot is only set while a short dual tubing is being dragged, so for any
                // other drag item this is false even if the active hotspot sits at the same spot.
                return this.rightHotSpot != Rect.Empty && this.rightHotSpot == activeHotSpot;
            }
        }

        BaseTubularItem IDualStringContainer.SecondaryConnectedAbove
        {
            get 
            {
                BaseTubularItem baseItem = null;
                if (dualString != null)
                {
                    baseItem = dualString.TubularItems.
                        Where(titem => titem.BottomDepth == this.TopDepth).FirstOrDefault();
                }
                return baseItem;
            }
        }

        /// <summary>
        /// Returns the hotspot that is closest to the center of the dragged item
        /// or Rect.Empty if not found
        /// </summary>
        Rect IDualStringContainer.ActiveHotSpot
        {
            get 
            {
                this.activeHotSpot = Rect.Empty;
                if (this.HotspotRects == null || this.HotspotRects.Length == 0)
                {
                    return this.activeHotSpot;
                }
                Point dragItemCenter = this.Wellbore.DragItem.GetTestPointForDragItem();
                double minDistance = double.NaN;
                foreach (Rect r in this.HotspotRects)
                {
                    // Only horizontal distance counts, so among hotspots at the same X the first
                    // in the array wins; the loop stops early on an exact X match.
                    double distx = Math.Abs(dragItemCenter.X - r.TopLeft.X);
                    if (double.IsNaN(minDistance) || distx < minDistance)
                    {
                        this.activeHotSpot = r;
                        minDistance = distx;
                        if (distx == 0)
                        {
                            break;
                        }
                    }
                }
                // CalculateActiveHotSpot may replace the closest-by-X choice with the top or
                // bottom hotspot while the drag item is docked to this packer.
                CalculateActiveHotSpot();
                return this.activeHotSpot;
            }
        }

        #endregion

        #region Properties

        public override double TopThreadSize
        {
            get
            {
                double size = base.TopThreadSize;
                // A crossover below gets a fixed 45% of OD, e.g. 0.45 × 3.5 = 1.575 with the
                // default OD, so the symbol lines up with the crossover's curve.
                if (ConnectedBelow is Crossover)
                {
                    // to accomodate for the crossover's curve
                    size = OD * DefaultLongStringOdPercent;
                }
                else if (ConnectedBelow is BaseTubularItem)
                {
                    BaseTubularItem below = (BaseTubularItem)ConnectedBelow;
                    size = below.TopThreadSize;
                }
                return size;
            }
        }

        public override double BottomThreadSize
        {
            get
            {
                double size = base.BottomThreadSize;
                if (ConnectedAbove is Crossover)
                {
                    // to accomodate for the crossover's curve
                    size = OD * DefaultLongStringOdPercent;
                }
                else if (ConnectedAbove is BaseTubularItem)
                {
                    // The variable name says below, but this reads the item connected above and
                    // takes its bottom thread size.
                    BaseTubularItem below = (BaseTubularItem)ConnectedAbove;
                    size = below.BottomThreadSize;
                }
                return size;
            }
        }

        #endregion

        #region BaseWellboreItem Overrides

        protected internal override void OnBeforeDelete()
        {
            this.RemoveSecondaryPacker();
            // The handler is removed so the primary packer's IsVisibleChanged event keeps no
            // reference to the discarded secondary packer.
            if (this.secondaryPacker != null)
            {
                this.secondaryPacker.BeforeDualPackerDelete();
                this.secondaryPacker = null;
            }
            base.OnBeforeDelete();
        }

        #endregion

        #region private methods

        private void CalculateActiveHotSpot()
        {
            if (!this.IsHotspotVisible || this.HotspotRects == null || this.HotspotRects.Length == 0)
            {
                return;
            }
            // HotspotRects holds at least one rect here; CreateHotspot always sets
            // IsHotspotVisible, even when it builds an empty array, so that case returns above.
            Rect topRect = this.HotspotRects[0];
            Rect bottomRect = this.HotspotRects[0];
            bool dragItemIsDocking = this.Wellbore.DragItem.SnappedDragedItem.SnappedToItem == this &&
                this.Wellbore.DragItem.IsDocked;
            foreach (Rect rect in this.HotspotRects)
            {
                Point midPoint = new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
                if (this.Wellbore.IsTrajectoryView)
                {
                    midPoint = this.Wellbore.Transform.ToTrajectoryViewFromWellbore(midPoint);
                }
                if (dragItemIsDocking)
                {
                    // Comparisons are against the Y of the rects chosen so far, not their
                    // midpoints, and both start from the first rect.
                    if (midPoint.Y > topRect.Y)
                    {
                        topRect = rect;
                    }
                    if (midPoint.Y < bottomRect.Y)
                    {
                        bottomRect = rect;
                    }
                }
            }
            if (!dragItemIsDocking || (BaseWellboreItem)this == this.Wellbore.Root)
            {
                return;
            }
            // With a single hotspot the top and bottom are the same rect and it is used whatever
            // SnapOnTop says.
            this.activeHotSpot = (topRect == bottomRect || this.Wellbore.DragItem.SnappedDragedItem.SnapOnTop) ?
                topRect : bottomRect;
        }

        void IDualStringContainer.DockItemToSecondaryString(BaseTubularItem itemToDock)
        {
            if (dualString == null || this.secondaryPacker == null)
            {
                return;
            }
            if (itemToDock.Location.Y > Location.Y)
            {
                // dock to bottom of dual string
                itemToDock.DockToItem(this.secondaryPacker);
            }
            else
            {
                // docked above dual packer so make a hole in the tubing string for insertion
                itemToDock.ConnectedAbove = null;
                itemToDock.ConnectedBelow = this.secondaryPacker;
                // The item is placed its own length above the secondary packer's top
                // depth, so its bottom meets the secondary packer.
                itemToDock.TopDepth = this.secondaryPacker.TopDepth - itemToDock.Length;
            }
        }
        internal void DockBelowToDualPacker(BaseTubularItem itemToDock)
        {
            if (dualString == null || this.secondaryPacker == null)
            {
                return;
            }
            // dock to bottom of dual string as it is only moved to be displayed on the right, side, 
            // so start down from the dualPacker, not secondaryPacker if we were to dock to one
            // or the other from within this scope
            itemToDock.ConnectedAbove = null;
            itemToDock.ConnectedBelow = this.secondaryPacker;
            itemToDock.TopDepth = this.secondaryPacker.TopDepth - itemToDock.Length;
        }
        #endregion

        /// <summary>
        /// An in-memory object for holding a secondary packer.  The secondary packer is the
        /// packer that is displayed as the dual packer, but to the right side a ways down
        /// the hole. It is placed inside a tubing dual joint list with the same length as
        /// the primary packer that it maintains forming a snapping point for the ortho-dual
        /// joint and attach/detach points for the normal tubing string down below.
        /// </summary>
        internal class SecondaryDualPacker : BaseTubularItem
        {
            private DualPacker dpacker;
            private Brush internalFillBrush;

            internal SecondaryDualPacker(DualPacker dpacker)
            {
                this.dpacker = dpacker;
                this.TopDepth = dpacker.TopDepth;
                this.Length = dpacker.Length;
                this.Visibility = System.Windows.Visibility.Hidden;
                this.TubularItemType = TubularItemType.Packer;
                dpacker.IsVisibleChanged += OnPacker_VisibleChanged;
            }

            private void OnPacker_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if ((bool)e.NewValue)
                {
                    // The secondary packer stays Hidden, taking up layout space but not drawn,
                    // while the primary is visible; it becomes Collapsed when the primary is not.
                    this.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }

            public override double TopDepth
            {
                // Depth and length always come from the primary packer and setters are ignored, so
                // moving or resizing the primary moves the secondary in the dual string.
                get { return this.dpacker.TopDepth; }
                set 
                {
                    // do nothing
                }
            }

            private BaseTubularItem GetItemAbove()
            {
                if (dpacker.dualString == null)
                {
                    return null;
                }
                BaseTubularItem aboveItem = null;
                int ourIndex = dpacker.dualString.TubularItems.IndexOf(this);
                // Index 0 or not found (-1) gives no neighbour; only the item just before this one
                // in the list is checked.
                if (ourIndex > 0 && ourIndex < dpacker.dualString.TubularItems.Count)
                {
                    BaseTubularItem potentiallyAbovePipe = dpacker.dualString.TubularItems[ourIndex - 1];
                    if (this.TopDepth > potentiallyAbovePipe.TopDepth)
                    {
                        aboveItem = potentiallyAbovePipe;
                    }
                }
                return aboveItem;
            }

            private BaseTubularItem GetItemBelow()
            {
                if (dpacker.dualString == null)
                {
                    return null;
                }
                BaseTubularItem belowItem = null;
                int ourIndex = dpacker.dualString.TubularItems.IndexOf(this);
                if (ourIndex >= 0 && ourIndex < dpacker.dualString.TubularItems.Count - 1)
                {
                    BaseTubularItem potentiallyAbovePipe = dpacker.dualString.TubularItems[ourIndex + 1];
                    // This looks at the item after this one in the list, and reports it as
                    // below only when its top depth is greater than this packer's.
                    if (this.TopDepth < potentiallyAbovePipe.TopDepth)
                    {
                        belowItem = potentiallyAbovePipe;
                    }
                }
                return belowItem;
            }

            public override double TopThreadSize
            {
                get
                {
                    double size = base.TopThreadSize;
                    if (dpacker.dualString != null)
                    {
                        BaseTubularItem below = GetItemBelow();
                        if (below is Crossover)
                        {
                            // to accomodate for the crossover's curve
                            size = DualPacker.DefaultLongStringOdPercent * this.OD;
                        }
                        else if (below != null)
                        {
                            size = below.TopThreadSize;
                        }
                    }
                    return size;
                }
            }

            public override double BottomThreadSize
            {
                get
                {
                    double size = base.BottomThreadSize;
                    if (dpacker.dualString != null)
                    {
                        BaseTubularItem above = GetItemAbove();
                        if (above is Crossover)
                        {
                            // to accomodate for the crossover's curve
                            size = DualPacker.DefaultLongStringOdPercent * this.OD;
                        }
                        else if (above != null)
                        {
                            size = above.BottomThreadSize;
                        }
                    }
                    return size;
                }
            }

            public override double Length
            {
                get
                {
                    return dpacker.Length;
                }
                set
                {
                    // do nothing
                }
            }

            internal void BeforeDualPackerDelete()
            {
                dpacker.IsVisibleChanged -= OnPacker_VisibleChanged;
            }

            protected override System.Windows.Media.Drawing CalculateDrawing()
            {
                this.internalFillBrush = this.FillBrush;
                Rect right = this.RightBounds;
                Rect left = this.LeftBounds;
                // hacked for now to maintain consistent drawing between web and ex
                if (this.View == WellboreItemView.QUARTER)
                {
                    // In quarter view the left part is drawn at half the full width, no matter how
                    // wide the left bounds are.
                    left.Width = this.Bounds.Width / 2;
                }
                Rect newBounds = Bounds;
                newBounds.Height = left.Height;
                // The bounds height is cut to the left part's height before the fill geometry is
                // built from it.
                Bounds = newBounds;
                double topy = this.Wellbore.Transform.ToYWellbore(this.TopDepth);
                double bottomy = this.Wellbore.Transform.ToYWellbore(this.BottomDepth);
                GeometryGroup group = new GeometryGroup();
                Geometry leftGeometry = new RectangleGeometry(left);
                leftGeometry.Transform = GeometryTransform;
                group.Children.Add(leftGeometry);
                Geometry rightGeometry = new RectangleGeometry(right);
                rightGeometry.Transform = GeometryTransform;
                group.Children.Add(rightGeometry);
                Geometry topGeometry = new RectangleGeometry(newBounds);
                topGeometry.Transform = GeometryTransform;
                this.FillGeometry = topGeometry;
                if (this.View != WellboreItemView.FULL)
                {
                    DrawingGroup dgroup = new DrawingGroup();
                    dgroup.Children.Add(
                        new GeometryDrawing(this.CreateGradientBackgroundBrush(), this.BorderPen,
                        group.Children[0]));
                    if (group.Children.Count > 1)
                    {
                        dgroup.Children.Add(this.CreateGeometryDrawing(group.Children[1]));
                    }
                    return dgroup;
                }
                else
                {
                    return this.CreateGeometryDrawing(group);
                }
            }
        }
    }
}
