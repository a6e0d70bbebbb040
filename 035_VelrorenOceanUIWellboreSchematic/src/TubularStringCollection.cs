/*
 * Holds the tubular strings of one wellbore and keeps that wellbore in step with the list. Insert,
 * replace, remove and clear go through overrides that do four things: set or drop each string's
 * Wellbore link, mark z-order and run order dirty, update the vertical view element tree, and
 * invalidate the model. Without a wellbore the list still changes, and removed or replaced strings
 * are still cleared and unlinked. The hit-test helpers scan strings in collection order and return
 * the first match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Collection of TubularString objects
    /// </summary>
    public class TubularStringCollection : ObservableCollection<TubularString> 
    {
        private Wellbore wellbore;
        public Wellbore Wellbore { get { return wellbore; } }

        internal TubularStringCollection(Wellbore wellbore)
        {
            this.wellbore = wellbore;
        }

        internal BaseWellboreItem GetItemWithAnnularVolumeAtPoint(Point ptTest)
        {
            
            BaseWellboreItem item = null;
            
            // Stops at the first string that reports an item, so when strings overlap the point
            // the earlier one wins; returns null if none does.
            for (int i = 0; item == null && i < Count; i++)
                item = this[i].GetItemForSelectedAnnularVolume(ptTest);

            return item; 
        }

        internal BaseWellboreItem GetItemWithTubularVolumeAtPoint(Point ptTest)
        {
            
            BaseWellboreItem item = null;
            
            // Same first-match scan as the annular search, over tubular volumes instead.
            for (int i = 0; item == null && i < Count; i++)
                item = this[i].GetItemForSelectedTubularVolume(ptTest);

            return item; 
        }

        /// <summary>
        /// This is used primarily for setting the calc point
        /// </summary>
        internal BaseWellboreItem GetInnerMostCasingVolumeAtPoint(Point ptTest)
        {
            BaseWellboreItem item = GetItemWithTubularVolumeAtPoint(ptTest);
            if (item != null)
            {
                // Among casing strings whose depth span fully encloses the hit item, the one with
                // the smallest Width comes first and is treated as the innermost.
                IOrderedEnumerable<TubularString> casingStrings =this.Items.Where(ii => ii.TubularType == TubularType.Casing).Where(ii => item.TopDepth >= ii.TopDepth && item.BottomDepth <= ii.BottomDepth).OrderBy(ii => ii.Width); ;
                if (casingStrings != null && casingStrings.Count() > 0)
                {
                    IEnumerable<BaseTubularItem> tubularItems = casingStrings.First().TubularItems;
                    // Takes the first item of that casing that lies wholly inside the hit item's
                    // depth range; if none does, the hit item itself is returned.
                    foreach (BaseTubularItem ti in tubularItems)
                    {
                        if (ti.TopDepth >= item.TopDepth && ti.BottomDepth <= item.BottomDepth)
                        {
                            item = ti;
                            break;
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Get collection of items at a specific depth
        /// </summary>
        /// <param name="depth"></param>
        /// <returns></returns>
        public ReadOnlyCollection<BaseDownholeItem> GetDownholeItemsAtDepth(Double depth)
        {
            // Items from every string are appended in collection order, and a depth matching
            // nothing yields an empty read-only collection.
            List<BaseDownholeItem> list = new List<BaseDownholeItem>();

            foreach (TubularString str in this)
                list.AddRange(str.DownholeItems.GetItemsAtDepth(depth));

            return new ReadOnlyCollection<BaseDownholeItem>(list);
        }

        #region members overridden
        protected override void InsertItem(int index, TubularString item)
        {
            base.InsertItem(index, item);
            // The string stays in the list even without a wellbore; it is just not linked or added
            // to the tree.
            if (wellbore == null) return;

            item.Wellbore = wellbore;
            wellbore.IsZOrderDirty = true;
            wellbore.IsRunOrderDirty = true;
			wellbore.AddToVerticalViewElementTree( item );
			
			wellbore.InvalidateModel();
        }

        protected override void RemoveItem(int index)
        {
            TubularString item = this[index];
            // The string is cleared and unlinked before the base removal, so the Remove
            // notification reports an already detached string.
            item.Clear();
            item.Wellbore = null;
            base.RemoveItem(index);
            if (wellbore == null) return;

            wellbore.IsZOrderDirty = true;
            wellbore.IsRunOrderDirty = true;
			wellbore.RemoveFromVerticalViewElementTree( item );
			
			wellbore.InvalidateModel();
        }

        protected override void SetItem(int index, TubularString item)
        {
            TubularString old = this[index];
            if (old != null)
            {
                old.Clear();
                old.Wellbore = null;
            }
            if (wellbore != null)
            {
				wellbore.RemoveFromVerticalViewElementTree( old );
                item.Wellbore = wellbore;
                wellbore.IsZOrderDirty = true;
                wellbore.IsRunOrderDirty = true;
				wellbore.AddToVerticalViewElementTree( item );
                wellbore.InvalidateModel();
            }
            // The base replace runs last, so its Replace notification fires after the wellbore
            // already holds the new string.
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            // Removing one string at a time through RemoveItem unlinks and unregisters every
            // string, giving one Remove notification per string instead of a single Reset.
            while (Count > 0)
                RemoveItem(0);
        }
        #endregion members overridden

    }
}
