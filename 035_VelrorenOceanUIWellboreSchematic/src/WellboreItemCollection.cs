using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// The strongly typed collection for the Wellbore items.
    /// </summary>
    public class WellboreItemCollection<T> : ObservableCollection<T> where T : BaseWellboreItem
    {
        #region Private Fields
        private TubularString tubularString;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the one item in the collection that has a bottom depth that is larger than 
        /// any of the others.
        /// </summary>
        public T LastItem
        {
            get
            {
                // Returns the last item in list order. The deepest-bottom claim above only holds
                // if the items are kept sorted by depth.
                return this.Count > 0 ? this[this.Count - 1] : default(T);
            }
        }

        /// <summary>
        /// Gets the one item in the collection that has a top depth that is smaller than 
        /// any of the others.
        /// </summary>
        public T FirstItem
        {
            get
            {
                return this.Count > 0 ? this[0] : default(T);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WellboreItemCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="tubularString">The tubular string.</param>
        internal WellboreItemCollection(TubularString tubularString)
        {
            this.tubularString = tubularString;
        }
        #endregion

        internal TubularString TubularString 
        {
            get { return tubularString; }
            set { this.tubularString = value; }
        }
        #region Public Methods
        /// <summary>
        /// Gets the item or items that are located at the given depth.
        /// 
        /// If more than one items are found at the given depth then the second item is the one in the
        /// outer annulus. This is useful when trying to find the items that are on either side of the
        /// given depth.
        /// </summary>
        /// <param name="depth">The depth.</param>
        /// <param name="upperItem">The upper item.</param>
        /// <param name="lowerItem">The lower item.</param>
        /// <returns>True if an item was located</returns>
        public bool GetItemAtDepth(double depth, out T upperItem, out T lowerItem)
        {
            var found = false;
            upperItem = default(T);
            lowerItem = default(T);

            // Stops at the first match. The next item is taken as lowerItem only when it also
            // contains the depth; otherwise both outputs hold the same item.
            for (var index = 0; !found && index < this.Count; index++)
            {
                if (this[index].ContainsDepth(depth))
                {
                    upperItem = this[index];
                    lowerItem = this[index];

                    if (++index < this.Count && this[index].ContainsDepth(depth))
                        lowerItem = this[index];
  
                    found = true;
                }
            }

            return found;
        }

        /// <summary>
        /// Gets all of the item that are located at the given depth.
        /// </summary>
        /// <param name="depth">The depth.</param>
        public ReadOnlyCollection<T> GetItemsAtDepth(double depth)
        {
            var items = new List<T>();

            for(var index = 0; index < this.Count; index++)
            {
            	if (this[index].ContainsDepth(depth))
                    items.Add(this[index]);
            }
            return new ReadOnlyCollection<T>(items);

        }

        /// <summary>
        /// Gets all of the item that are inside the specified depth range.
        /// </summary>
        /// <param name="topDepth">The upper depth of the range</param>
        /// <param name="bottomDepth">The lower depth of the range</param>
        public ReadOnlyCollection<T> GetItemsForRange(double topDepth, double bottomDepth)
        {
            var items = new List<T>();

            for (var index = 0; index < this.Count; index++)
            {
                // Takes items that touch either end of the range or lie fully inside it. The
                // result is sorted by top depth.
                if (this[index].ContainsDepth(topDepth) ||
                    this[index].ContainsDepth(bottomDepth) ||
                    (this[index].TopDepth > topDepth && this[index].BottomDepth < bottomDepth))
                    items.Add(this[index]);
            }

            items.Sort(new TopDepthComparer<T>());

            return new ReadOnlyCollection<T>(items);
        }

        /// <summary>
        /// Inserts an item to the collection at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void InsertItem(int index, T item)
        {
            // The item's string and wellbore are set before it is inserted, so listeners of the
            // change event see a fully attached item.
            item.TubularString = this.tubularString;
            item.Wellbore = this.tubularString.Wellbore;
            base.InsertItem(index, item);
            this.tubularString.AfterAddChild(item);
        }

        /// <summary>
        /// Removes an item from the collection at the specified index
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            T item = this[index];
            if (item != null)
            {
                item.IsSelected = false;
                item.OnBeforeDelete();
                this.tubularString.BeforeRemoveChild(item);
                // The item is disposed before it leaves the list, so a removed item cannot be
                // reused.
                item.Dispose();
            }
            base.RemoveItem(index);
        }

        /// <summary>
        /// Replaces an item in the collection at the specified index, with the provided new item.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void SetItem(int index, T item)
        {
            BaseWellboreItem newItem = item;
            // An item that already belongs to a string is rejected, so one item cannot sit in two
            // collections.
            if (item.TubularString != null)
                throw new ArgumentException( WellboreResourceManager.GetInstance().GetString("WellboreItemCantBeAddedTwice"));
            newItem.TubularString = this.tubularString;

            T oldItem = this[index];
            if (oldItem != null)
            {
                oldItem.OnBeforeDelete();
                this.tubularString.BeforeRemoveChild(oldItem);
                oldItem.Dispose();
            }

            item.TubularString = this.tubularString;
            item.Wellbore = this.tubularString.Wellbore;
            base.SetItem(index, item);
            this.tubularString.AfterAddChild(item);
        }

        /// <summary>
        /// Clears all items from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // Removes one item at a time so each goes through RemoveItem teardown and raises its
            // own remove event, instead of a single reset.
            while(this.Count > 0)           
                this.RemoveItem(0);            
        }

        #endregion
    }
}
