/*
 * Holds depth-keyed brush and marker entries for one tubular item and turns the named or
 * depth-labelled ones into GenericDownholeItem overlays in the owning wellbore's BrushGroupItems
 * collection. Entries sit in sorted lists, so they are walked in ascending depth. AddGenericItems
 * runs a brush pass and then a marker pass, and both draw overlay objects from a shared pool
 * before creating new ones. TubularString must be set, or AddGenericItems returns at once, and
 * Parent must be a BaseTubularItem for any overlay to be positioned. RemoveGenericItems only hides
 * overlays, while DeleteGenericItems empties both the wellbore collection and the pool.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Linq;
using System;
namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class BrushGroup
    {
        /// <summary>
        /// Brush entries keyed by depth in ascending order; AddBrush ignores a depth already
        /// present, so the first brush added at a depth is kept.
        /// </summary>
        private readonly SortedList<double, BrushInfo> brushList = new SortedList<double, BrushInfo>();
        /// <summary>
        /// Pool of overlay items kept across AddGenericItems calls, so repeated refreshes reuse the
        /// same objects instead of adding new ones to the wellbore.
        /// </summary>
        private readonly List<GenericDownholeItem> Items = new List<GenericDownholeItem>();
        private readonly SortedList<double, MarkerInfo> brushMarkerList = new SortedList<double, MarkerInfo>();
        /// <summary>
        /// Number of pool items handed out in the current AddGenericItems pass; items at or after
        /// this index are unused in that pass.
        /// </summary>
        private int reuseItemCount = 0;
        private double labelFontSize = 10;

        internal TubularString TubularString;
        internal BaseWellboreItem Parent;

        internal void AddGenericItems()
        {
            if (this.TubularString == null) return;

            // Resetting first makes the brush pass reuse pooled items from the start; the marker
            // pass then continues from wherever the brush pass stopped.
            reuseItemCount = 0;
            AddBrushGenericItems();
            AddMarkerGenericItems();
        }

        /// <summary>
        /// Overlays stay in both the pool and the wellbore collection, so the next AddGenericItems
        /// call can reuse them and make them visible again.
        /// </summary>
        internal void RemoveGenericItems()
        {
            foreach (GenericDownholeItem item in Items)
            {
                if (this.TubularString.Wellbore.BrushGroupItems.Contains(item))
                {
                    item.Visibility = Visibility.Hidden;
                }
            }
        }

        private void AddBrushGenericItems()
        {
            double topDepth = this.TubularString.TopDepth;
            double bottomDepth = this.TubularString.BottomDepth;
            for (int i = 0; i < brushList.Count; i++)
            {
                // The strict comparisons skip entries lying exactly on the string's ends; e.g. for
                // a string from 100 to 500, keys 100 and 500 are skipped and 250 is used.
                if (brushList.Keys[i] > topDepth && brushList.Keys[i] < bottomDepth)
                {
                    // Entries with neither a name nor a depth label, such as those from the
                    // two-argument AddBrush, produce no overlay and use no pool slot.
                    if (!string.IsNullOrEmpty(brushList.Values[i].Name) || brushList.Values[i].IsDepthLabelVisible)
                    {
                        GenericDownholeItem item;
                        if (reuseItemCount < Items.Count)
                            item = Items[reuseItemCount];
                        else
                        {
                            item = new GenericDownholeItem();
                            Items.Add(item);
                        }
                        // The slot is counted even when IsInRange below fails, and in that case
                        // the pooled item keeps whatever state and visibility it already had.
                        reuseItemCount++;
                        double startDepth, endDepth;
                        BaseTubularItem tubularItemParent = Parent as BaseTubularItem;
                        // IsInRange supplies the depth span for entry i of the sorted list; the
                        // overlay covers that span and is drawn at the parent's inner diameter,
                        // since OD and ID both take Parent.ID.
                        if (tubularItemParent != null && tubularItemParent.IsInRange(brushList, i, out startDepth, out endDepth))
                        {
                            item.TopDepth = startDepth;
                            item.Length = endDepth - startDepth;
                            item.OD = Parent.ID;
                            item.ID = Parent.ID;
                            item.IsBottomDepthLabelVisible = false;
                            item.Name = brushList.Values[i].Name;
                            item.IsDepthLabelVisible = brushList.Values[i].IsDepthLabelVisible;
                            // A depth label can show without a name, but the name label shows only
                            // when a name was given.
                            item.IsLabelVisible = (!string.IsNullOrEmpty(brushList.Values[i].Name));
                            item.Tag = "Dynamic";
                            item.Label.FontSize = labelFontSize;
                            // An overlay is added to the wellbore collection only once; on later
                            // passes it is already there and only needs to be made visible.
                            if (!this.TubularString.Wellbore.BrushGroupItems.Contains(item))
                            {
                                item.Visibility = Visibility.Visible;
                                this.TubularString.Wellbore.BrushGroupItems.Add(item);
                            }
                            else
                            {
                                item.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
            }

        }
        private void AddMarkerGenericItems()
        {
            double topDepth = this.TubularString.TopDepth;
            double bottomDepth = this.TubularString.BottomDepth;
            for (int i = 0; i < brushMarkerList.Count; i++)
            {
                if (brushMarkerList.Keys[i] > topDepth && brushMarkerList.Keys[i] < bottomDepth)
                {
                    if (!string.IsNullOrEmpty(brushMarkerList.Values[i].Name))
                    {
                        GenericDownholeItem item;
                        if (reuseItemCount < Items.Count)
                            item = Items[reuseItemCount];
                        else
                        {
                            item = new GenericDownholeItem();
                            Items.Add(item);
                        }
                        reuseItemCount++;
                        double startDepth, endDepth;
                        BaseTubularItem tubularItemParent = Parent as BaseTubularItem;
                        if (tubularItemParent != null && tubularItemParent.IsInRange(brushMarkerList, i, out startDepth, out endDepth))
                        {
                            // Marker thickness is in view units, so the start depth is converted
                            // to view depth, the thickness minus half a unit is added, and the
                            // result is converted back. For example, a start at view depth 200
                            // with thickness 3 ends at view depth 202.5, and Length becomes that
                            // point's depth minus startDepth.
                            double viewEndDepth = tubularItemParent.Wellbore.Transform.ConvertToViewDepth(startDepth) - 0.5 +
                                 brushMarkerList.Values[i].MarkerThickness;
                            double depthThickness = tubularItemParent.Wellbore.Transform.ConvertToDepth(viewEndDepth) - startDepth;
                            item.TopDepth = startDepth;
                            item.Length = depthThickness;
                            item.OD = Parent.ID;
                            item.ID = Parent.ID;
                            item.IsBottomDepthLabelVisible = false;
                            item.Name = brushMarkerList.Values[i].Name;
                            item.IsDepthLabelVisible = false;

                            // The name was already checked as non-empty before this point, so here
                            // only a thickness of zero or less hides the label.
                            if (string.IsNullOrEmpty(brushMarkerList.Values[i].Name) || brushMarkerList.Values[i].MarkerThickness <= 0)
                            {
                                item.IsLabelVisible = false;
                            }
                            else
                            {
                                item.IsLabelVisible = true;
                            }
                            item.Tag = "Dynamic";
                            item.Label.FontSize = labelFontSize;
                            if (!this.TubularString.Wellbore.BrushGroupItems.Contains(item))
                            {
                                item.Visibility = Visibility.Visible;
                                this.TubularString.Wellbore.BrushGroupItems.Add(item);
                            }
                            else
                            {
                                item.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
            }
        }
        internal void DeleteGenericItems()
        {
            // Returns without touching the pool when there is no wellbore collection to clear;
            // otherwise the whole collection is cleared, including overlays from other sources.
            if (TubularString == null || TubularString.Wellbore == null || TubularString.Wellbore.BrushGroupItems == null) return;
            this.TubularString.Wellbore.BrushGroupItems.Clear();

            if (Items == null) return;
            Items.Clear();

        }
        /// <summary>
        /// Adds an unnamed entry with no depth label. It sets a brush at that depth but never
        /// becomes an overlay.
        /// </summary>
        public void AddBrush(double depth, Brush brush)
        {
            if (brushList.ContainsKey(depth)) return;
            BrushInfo brushInfo = new BrushInfo(brush, "", false);
            brushList.Add(depth, brushInfo);
        }

        public void AddMarker(double depth, Brush brush, string name, double thickness)
        {
            // A marker at a depth already in the list is ignored and leaves the existing entry
            // unchanged.
            if (brushMarkerList.ContainsKey(depth)) return;
            MarkerInfo brushInfo = new MarkerInfo(brush, name, thickness);
            brushMarkerList.Add(depth, brushInfo);
        }

        public void AddBrush(double depth, Brush brush, string name, bool isDepthLabelVisible)
        {
            if (brushList.ContainsKey(depth)) return;
            BrushInfo brushInfo = new BrushInfo(brush, name, isDepthLabelVisible);
            brushList.Add(depth, brushInfo);
        }


        public SortedList<double, BrushInfo> BrushList
        {
            get { return brushList; }
        }

        public SortedList<double, MarkerInfo> MarkerList
        {
            get { return brushMarkerList; }
        }

        /// <summary>
        /// Hides the overlays first, then drops the brush and name of every entry before emptying
        /// both lists. The pooled overlay objects themselves are kept.
        /// </summary>
        public void Clear()
        {
            this.RemoveGenericItems();
            foreach (BrushInfo info in brushList.Values)
            {
                info.Brush = null;
                info.Name = null;
            }
            brushList.Clear();

            foreach (MarkerInfo info in brushMarkerList.Values)
            {
                info.Brush = null;
                info.Name = null;
            }
            brushMarkerList.Clear();


        }

        /// <summary>
        /// Counts brush entries only; markers are not included.
        /// </summary>
        public int Count
        {
            get { return brushList.Count; }
        }

        /// <summary>
        /// The new size reaches overlay labels only on the next AddGenericItems pass.
        /// </summary>
        public double LabelFontSize
        {
            set { labelFontSize = value; }
            get { return labelFontSize; }
        }
    }

    /// <summary>
    /// One brush-list entry: the fill brush, an optional label name, and whether the overlay shows
    /// its depth label.
    /// </summary>
    public class BrushInfo
    {
        public string Name;
        public Brush Brush;
        public bool IsDepthLabelVisible;
        public BrushInfo(Brush brush, string name, bool isDepthLabelVisible)
        {
            this.Brush = brush;
            this.Name = name;
            this.IsDepthLabelVisible = isDepthLabelVisible;
        }
    }

}
