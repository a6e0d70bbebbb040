/*
 * Hosts the vertical wellbore drawing as one element whose visual children are a root, three fixed
 * layer strings (formation layers, annotations, brush groups), a material layer plus the string
 * itself for each tubular string, and a selection overlay. GetVisualChild fixes the paint order.
 * Measure and arrange reach the children only once the element has a visual parent, and every
 * child is arranged in the wellbore transform's ViewRect. Sorted string lists are cached until
 * flagged dirty, and Clear must have run before layout because the fixed children are used without
 * null checks.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Collections;
    using System.Windows.Documents;
    using System.Windows.Automation.Provider;
    using System.Windows.Automation.Peers;

    /// <summary>
    /// Represents the visual for the wellbore.  
    /// </summary>
    /// <remarks>
    /// Only children of the wellbore are added to this.  Discovery of the children is up to the 
    /// wellbore and doesn't need to descend into children that are responsible for their own
    /// discovery.
    /// </remarks>
	internal class WellboreVerticalView : FrameworkElement
    {
        private readonly Wellbore wellbore;
        private Root root;
        private readonly TubularStringCollection tubularStrings;
        /// <summary>
        /// Created once and never replaced; Clear detaches and re-attaches this same instance, and
        /// RenderSelection redraws its content.
        /// </summary>
        private readonly DrawingVisual selectionVisual = new SelectionDrawingVisual();
        /// <summary>
        /// Cached sort results, rebuilt on the next read only when the matching dirty flag is true.
        /// </summary>
        private ReadOnlyCollection<TubularString> tubularStringsSortedByRunOrder;
        private ReadOnlyCollection<TubularString> tubularStringsSortedByZOrder;
        private TubularString formationLayers;
        private TubularString annotationItems;
        private TubularString brushGroupItems;
        /// <summary>
        /// Both caches start dirty, so the first read sorts.
        /// </summary>
        private bool isZOrderDirty = true;
        private bool isRunOrderDirty = true;
        /// <summary>
        /// Set whenever either order flag is set to true, and consumed by ArrangeOverride, which
        /// re-adds every string and material layer as visual children and then clears it.
        /// </summary>
        private bool isZStateDirty;

        /// <summary>
        /// Clear must run here: it creates the root and the three layer strings and attaches the
        /// selection visual, all of which GetVisualChild, measure and arrange use without null
        /// checks.
        /// </summary>
        public WellboreVerticalView(Wellbore wb)
        {
            this.wellbore = wb;
            this.tubularStrings = new TubularStringCollection(wellbore);
            this.tubularStrings.CollectionChanged += this.OnCollectionChanged;

            this.Clear();
            this.AllowDrop = true;
            this.ClipToBounds = false;
        }

        #region Properties
        protected override int VisualChildrenCount
        {
            // Root, formation layers, annotations, brush groups and the selection visual make five
            // fixed children, and each string adds two (its material layer and itself). With 3
            // strings this gives 3 * 2 + 5 = 11, matching what GetVisualChild lays out.
            get { return this.tubularStrings.Count * 2 + 5; }
        }

        protected override System.Collections.IEnumerator LogicalChildren
        {
            get { return LogicalChildrenHelper.GetEnumerator(this); }
        }

        public Root Root
        {
            get { return this.root; }
        }

        public TubularStringCollection TubularStrings
        {
            get { return this.tubularStrings; }
        }

        public TubularString FormationLayers
        {
            get { return this.formationLayers; }
        }

        public TubularString AnnotationItems
        {
            get { return this.annotationItems; }
        }

        internal TubularString BrushGroupItems
        {
            get
            {
                return this.brushGroupItems;
            }
        }

        public DrawingVisual SelectionVisual
        {
            get
            {
                return this.selectionVisual;
            }
        }

        /// <summary>
        /// Built lazily: the list is rebuilt only after IsZOrderDirty has been set to true, so
        /// callers must set it after adding, removing or reordering strings, or the old snapshot,
        /// with its old count, is returned.
        /// </summary>
        public ReadOnlyCollection<TubularString> TubularStringsSortedByZOrder
        {
            get
            {
                if (this.isZOrderDirty)
                {
                    this.tubularStringsSortedByZOrder = this.GetSortedTubularStrings(new TubularStringZOrderComparer());
                    this.isZOrderDirty = false;
                }

                return this.tubularStringsSortedByZOrder;
            }
        }

        /// <summary>
        /// Same caching as the z order list, driven by IsRunOrderDirty.
        /// </summary>
        public ReadOnlyCollection<TubularString> TubularStringsSortedByRunOrder
        {
            get
            {
                if (this.isRunOrderDirty)
                {
                    this.tubularStringsSortedByRunOrder = this.GetSortedTubularStrings(new TubularStringRunOrderComparer());
                    this.isRunOrderDirty = false;
                }

                return this.tubularStringsSortedByRunOrder;
            }
        }

        /// <summary>
        /// Not cached: every read copies and sorts the strings again, and GetVisualChild reads it
        /// once per call when drawing order is in use.
        /// </summary>
        public ReadOnlyCollection<TubularString> TubularStringsSortedDrawingOrder
        {
            get
            {
                return this.GetSortedTubularStrings(new TubularStringDrawingComparer());
            }
        }

        /// <summary>
        /// Also copied and sorted again on every read.
        /// </summary>
        public ReadOnlyCollection<TubularString> TubularStringsSortedByAnimationOrder
        {
            get
            {
                return this.GetSortedTubularStrings(new TubularStringAnimationOrderComparer());
            }
        }

        /// <summary>
        /// Setting true also marks the z state dirty, so the next arrange re-adds the children;
        /// setting false leaves that flag as it is.
        /// </summary>
        public bool IsZOrderDirty
        {
            get { return this.isZOrderDirty; }
            set
            {
                this.isZOrderDirty = value;
                if (value)
                {
                    this.isZStateDirty = true;
                }
            }
        }

        public bool IsRunOrderDirty
        {
            get { return this.isRunOrderDirty; }
            set
            {
                this.isRunOrderDirty = value;

                if (value)
                {
                    this.isZStateDirty = true;
                }
            }
        }

        /// <summary>
        /// Shows or hides the overlay through opacity only, so its content is kept; any non-zero
        /// opacity counts as visible.
        /// </summary>
        public bool IsSelectionVisible
        {
            get
            {
                return this.selectionVisual.Opacity != 0;
            }
            set
            {
                this.selectionVisual.Opacity = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Visual layers in the wellbore schematic (mainly graphics)
        /// are rendered in the order indicated by their RunOrder.
        /// If this flag is set to true, then instead of using the RunOrder, instead Drawing order is used
        /// which essentially keeps the order as the schematic was originally built.
        /// </summary>
        public bool UseDrawingOrderInseadOfRunOrder { get; set; }
        #endregion Properties

        /// <summary>
        /// Index map for two strings: 0 root, 1 formation layers, 2 and 3 material layers in run
        /// (or drawing) order, 4 and 5 the strings in z order, 6 annotations, 7 brush groups, 8 and
        /// any higher index the selection visual.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if (index < 1)
            {
                return this.root;
            }

            index--;
            if (index == 0)
            {
                return this.formationLayers;
            }

            index--;
            // Material layers follow run order, or drawing order when
            // UseDrawingOrderInseadOfRunOrder is set; the strings themselves always follow z
            // order.
            ReadOnlyCollection<TubularString> sortedTubularStrings = this.UseDrawingOrderInseadOfRunOrder ? this.TubularStringsSortedDrawingOrder : this.TubularStringsSortedByRunOrder;
            if (index < sortedTubularStrings.Count)
            {
                return sortedTubularStrings[index].MaterialLayer;
            }

            // Steps past the material layers; while the caches are fresh, the z order count equals
            // the string count because both lists come from the same collection.
            index -= this.TubularStringsSortedByZOrder.Count;
            if (index < this.TubularStringsSortedByZOrder.Count)
            {
                return this.TubularStringsSortedByZOrder[index];
            }

            index -= this.TubularStringsSortedByZOrder.Count;
            if (index == 0)
            {
                return this.annotationItems;
            }

            index--;
            if (index == 0)
            {
                return this.brushGroupItems;
            }

            index--;
            return this.selectionVisual;
        }

        /// <summary>
        /// Each child is invalidated and then measured against the full available size, so it
        /// re-measures on every pass; the element itself always reports a desired size of zero.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Before the element is attached to a parent, nothing is measured.
            if (this.VisualParent != null)
            {
                this.root.InvalidateMeasure();
                this.root.Measure(availableSize);

                this.formationLayers.InvalidateMeasure();
                this.formationLayers.Measure(availableSize);

                this.annotationItems.InvalidateMeasure();
                this.annotationItems.Measure(availableSize);

                this.brushGroupItems.InvalidateMeasure();
                this.brushGroupItems.Measure(availableSize);

                foreach (TubularString tstring in this.tubularStrings)
                {
                    tstring.MaterialLayer.InvalidateMeasure();
                    tstring.MaterialLayer.Measure(availableSize);

                    tstring.InvalidateMeasure();
                    tstring.Measure(availableSize);
                }
            }

            // We don't actually need to measure ourselves.
            return new Size(0, 0);
        }

        /// <summary>
        /// Every child is arranged into the same rectangle, the wellbore transform's ViewRect, so
        /// they share one coordinate space.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.VisualParent != null)
            {
                this.root.InvalidateVisual();
                this.root.Arrange(this.wellbore.Transform.ViewRect);

                this.formationLayers.InvalidateVisual();
                this.formationLayers.Arrange(this.wellbore.Transform.ViewRect);

                this.annotationItems.InvalidateVisual();
                this.annotationItems.Arrange(this.wellbore.Transform.ViewRect);

                this.brushGroupItems.InvalidateVisual();
                this.brushGroupItems.Arrange(this.wellbore.Transform.ViewRect);

                foreach (TubularString tstring in this.tubularStrings)
                {
                    // Runs only after an order flag was set; the flag is cleared at the end of
                    // this pass, so each string is re-attached once per change.
                    if (this.isZStateDirty)
                    {
                        // Resetting the order with remove/add restarts the OnArrange order.
                        tstring.SuppressRedraw = true;
                        this.RemoveVisualChild(tstring.MaterialLayer);
                        this.AddVisualChild(tstring.MaterialLayer);
                        this.RemoveVisualChild(tstring);
                        this.AddVisualChild(tstring);
                        tstring.SuppressRedraw = false;
                    }

                    tstring.InvalidateVisual();
                    tstring.Arrange(this.wellbore.Transform.ViewRect);
                }

                // Material layers get their own pass after every string has been arranged.
                foreach (TubularString tstring in this.tubularStrings)
                {
                    tstring.MaterialLayer.InvalidateVisual();
                    tstring.MaterialLayer.Arrange(this.wellbore.Transform.ViewRect);
                }

                // The clip spans the ViewRect width; vertically it stops FadeZoomHeight beyond a
                // zoomed viewport edge and 1000 units past an unzoomed one. Example: top zoomed,
                // Viewport.Top 100, FadeZoomHeight 20, bottom not zoomed, ViewRect.Bottom 800
                // gives a clip from y 80 to 1800.
                Rect actualRect = new Rect(
                    new Point(this.wellbore.Transform.ViewRect.Left, this.wellbore.IsTopZoomed ? this.wellbore.Transform.Viewport.Top - this.wellbore.FadeZoomHeight : -1000),
                    new Point(this.wellbore.Transform.ViewRect.Right, this.wellbore.IsBottomZoomed ? this.wellbore.Transform.Viewport.Bottom + this.wellbore.FadeZoomHeight : this.wellbore.Transform.ViewRect.Bottom + 1000)
                    );
                // With neither end zoomed, no clip is set at all.
                this.Clip = (this.wellbore.IsTopZoomed || this.wellbore.IsBottomZoomed) ? new RectangleGeometry(actualRect) : null;

                // Cleared only when a visual parent exists; without one, the re-attachment waits
                // for a later arrange.
                this.isZStateDirty = false;
            }

            return finalSize;
        }

        /// <summary>
        /// The element draws nothing of its own; rendering only refreshes the selection overlay.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (this.VisualParent == null)
            {
                return;
            }

            this.RenderSelection();
        }

        /// <summary>
        /// Causes any selected items to renders on the selection visual.
        /// </summary>
        public void RenderSelection()
        {
            // RenderOpen replaces the overlay's previous content; disposing the context at the end
            // of the using block commits the new drawing, including on the early return below.
            using (DrawingContext selectionDc = this.selectionVisual.RenderOpen())
            {
                this.formationLayers.RenderSelection(selectionDc);
                this.annotationItems.RenderSelection(selectionDc);
                this.brushGroupItems.RenderSelection(selectionDc);
                foreach (TubularString tstring in this.tubularStrings)
                {
                    tstring.RenderSelection(selectionDc);
                }

                // No fade bands are drawn when FadeZoomHeight is zero.
                if (this.wellbore.FadeZoomHeight == 0)
                {
                    return;
                }

                // Bands start to the left of the viewport by the larger of DiagramMargin.Left and
                // FormationLeftMargin: Viewport.Left 60 with margins 40 and 50 starts them at x
                // 10.
                if (this.wellbore.IsBottomZoomed)
                {
                    // A 90 degree gradient runs top to bottom, so this band fades from clear at
                    // the viewport bottom to white FadeZoomHeight below it.
                    LinearGradientBrush bgAtBottom = new LinearGradientBrush(Colors.Transparent, Colors.White, 90);
                    selectionDc.DrawRectangle(bgAtBottom, null,
                        new Rect(this.wellbore.Transform.Viewport.Left - Math.Max(this.wellbore.DiagramMargin.Left, this.wellbore.FormationLeftMargin), this.wellbore.Transform.Viewport.Bottom, this.wellbore.Transform.ViewRect.Width, this.wellbore.FadeZoomHeight));
                }

                if (this.wellbore.IsTopZoomed)
                {
                    // The top band mirrors it: white FadeZoomHeight above the viewport, fading to
                    // clear at Viewport.Top.
                    LinearGradientBrush bgAtTop = new LinearGradientBrush(Colors.White, Colors.Transparent, 90);
                    selectionDc.DrawRectangle(bgAtTop, null,
                        new Rect(this.wellbore.Transform.Viewport.Left - Math.Max(this.wellbore.DiagramMargin.Left, this.wellbore.FormationLeftMargin), this.wellbore.Transform.Viewport.Top - this.wellbore.FadeZoomHeight, this.wellbore.Transform.ViewRect.Width, this.wellbore.FadeZoomHeight));
                }
            }
        }

        /// <summary>
        /// The selection visual is overriden to stop it from painting.  Render sets the selection visuals content.  
        /// </summary>
        private class SelectionDrawingVisual : DrawingVisual
        {
            /// <summary>
            /// Point hits never report the overlay, so clicks reach the items drawn beneath it.
            /// </summary>
            protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
            {
                // Ignore hit testing against the selection visual.
                return null;
            }

            /// <summary>
            /// Geometry hit tests never report the overlay either.
            /// </summary>
            protected override GeometryHitTestResult HitTestCore(GeometryHitTestParameters hitTestParameters)
            {
                // Ignore hit testing against the selection visual.
                return null;
            }
        }

        /// <summary>
        /// Copies the live collection into a new list before sorting, so the result is a snapshot
        /// that neither reorders the collection nor follows later changes; List.Sort is not stable,
        /// so strings the comparer ranks equal may come back in any order.
        /// </summary>
        private ReadOnlyCollection<TubularString> GetSortedTubularStrings(IComparer<TubularString> comparer)
        {
            List<TubularString> tStringList = new List<TubularString>(this.tubularStrings.Count);
            tStringList.AddRange(this.tubularStrings);
            tStringList.Sort(comparer);
            return new ReadOnlyCollection<TubularString>(tStringList);
        }

        /// <summary>
        /// Resets the view to an empty state: clears the string collection and swaps in a fresh
        /// root and fresh formation, annotation and brush group strings. Each old child is detached
        /// from both trees before its replacement is attached.
        /// </summary>
        public void Clear()
        {
            this.tubularStrings.Clear();

            if (this.root != null)
            {
                this.RemoveVisualChild(this.root);
                this.RemoveLogicalChild(this.root);
            }
            // The root receives its wellbore through the initializer before it is attached; the
            // three layer strings receive theirs after attachment.
            this.root = new Root { Wellbore = this.wellbore };
            this.AddLogicalChild(this.root);
            this.AddVisualChild(this.root);

            if (this.formationLayers != null)
            {
                this.formationLayers.Clear();
                this.RemoveVisualChild(this.formationLayers);
                this.RemoveLogicalChild(this.formationLayers);
            }
            this.formationLayers = new TubularString();
            this.AddLogicalChild(this.formationLayers);
            this.AddVisualChild(this.formationLayers);
            this.formationLayers.Wellbore = this.wellbore;

            if (this.annotationItems != null)
            {
                this.annotationItems.Clear();
                this.RemoveVisualChild(this.annotationItems);
                this.RemoveLogicalChild(this.annotationItems);
            }
            this.annotationItems = new TubularString();
            this.AddLogicalChild(this.annotationItems);
            this.AddVisualChild(this.annotationItems);
            this.annotationItems.Wellbore = this.wellbore;

            if (this.brushGroupItems != null)
            {
                this.brushGroupItems.Clear();
                this.RemoveVisualChild(this.brushGroupItems);
                this.RemoveLogicalChild(this.brushGroupItems);
            }
            this.brushGroupItems = new TubularString();
            this.AddLogicalChild(this.brushGroupItems);
            this.AddVisualChild(this.brushGroupItems);
            this.brushGroupItems.Wellbore = this.wellbore;

            // The selection visual is the same readonly instance initialized at declaration, so it
            // is detached and attached again rather than replaced.
            if (this.selectionVisual != null)
            {
                this.RemoveVisualChild(this.selectionVisual);
                this.RemoveLogicalChild(this.selectionVisual);
            }
            this.AddLogicalChild(this.selectionVisual);
            this.AddVisualChild(this.selectionVisual);
        }

        /// <summary>
        /// Adds to the logical tree first and the visual tree second; RemoveFromElementTree undoes
        /// this in reverse order.
        /// </summary>
        public void AddToElementTree(UIElement element)
        {
            this.AddLogicalChild(element);
            this.AddVisualChild(element);
        }

        public void RemoveFromElementTree(UIElement element)
        {
            this.RemoveVisualChild(element);
            this.RemoveLogicalChild(element);
        }

        /// <summary>
        /// Changes are not reported while the wellbore is updating; otherwise the collection event
        /// is wrapped and raised on the wellbore as Wellbore.CollectionChangedEvent, with the
        /// collection as sender.
        /// </summary>
        private void OnCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.wellbore.IsUpdating)
            {
                return;
            }

            CollectionChangedEventArgs args = new CollectionChangedEventArgs(e, Wellbore.CollectionChangedEvent, sender);
            this.wellbore.RaiseEvent(args);
        }

    }

}
