/*
 * Keeps a layer's legend entries as an observable list and tracks which entry is the default and
 * which is selected. It handles its own CollectionChanged event: added items get their Parent set
 * to this collection and may become Default, and a removal rescans the remaining items for a
 * Default. Selecting an item, directly or by label through SelectLegendItem, raises
 * OnLegendItemSelected.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using Velroren.Production.Gis.Data;
using System.Linq;

namespace Velroren.Production.Gis.Toc
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach it
    /// only through interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LegendItemCollection : ObservableCollection<LegendItem>
    {
        private string _name;
        private LegendItem _default;
        private LegendItem _selectedLegendItem;
        private object _renderer;
        private object _layer;
        public event EventHandler<EventArgs> OnLegendItemSelected;

        public LegendItemCollection()
        {
            CollectionChanged +=
                new NotifyCollectionChangedEventHandler(LegendItemCollection_CollectionChanged);
        }

        /// <summary>
        /// Both constructors subscribe the same handler; this one also stores the layer object,
        /// which the class itself never reads.
        /// </summary>
        public LegendItemCollection(object layer)
        {
            _layer = layer;
            CollectionChanged +=
                new NotifyCollectionChangedEventHandler(LegendItemCollection_CollectionChanged);
            
        }

        public object Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        public LegendItem SelectedLegendItem
        {
            get { return _selectedLegendItem; }
            set
            {
                _selectedLegendItem = value;
                RaiseSelectedLegendItem(); 
            }
        }

        /// <summary>
        /// The event is raised with null rather than EventArgs.Empty, so handlers must not
        /// dereference the args.
        /// </summary>
        private void RaiseSelectedLegendItem()
        {
            var evt = OnLegendItemSelected;
            if (evt != null) evt(this, null);
        }

        /// <summary>
        /// Picks the first item whose Label equals tag, an ordinal match that is case-sensitive; if
        /// no item matches, the selection is cleared to null. Either way the setter raises
        /// OnLegendItemSelected, even when the selection is unchanged.
        /// </summary>
        public void SelectLegendItem(string tag)
        {
            LegendItem item = this.Where(t => t.Label == tag).FirstOrDefault();
            if (item != null)
            {
                SelectedLegendItem = item;
                return;
            }
            SelectedLegendItem = null;

        }


        /// <summary>
        /// On Add, each new item gets Parent set to this collection, and the last new item flagged
        /// Default wins. For example, adding A(Default) then B(Default) leaves Default as B. On
        /// Remove, Default is cleared and the whole list is rescanned, so the last remaining
        /// flagged item becomes Default, or null if none is flagged. Replace, Move and Reset
        /// actions leave Parent and Default untouched.
        /// </summary>
        private void LegendItemCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LegendItemCollection collection = (LegendItemCollection)sender;
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (LegendItem item in e.NewItems)
                {
                    if (item.Default) Default = item;
                    item.Parent = collection;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                Default = null;
                foreach (LegendItem item in this)
                {
                    if (item.Default) Default = item;

                }
            }
        }
        public LegendItem Default
        {
            get { return _default; }
            set { _default = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public object Renderer
        {
            get { return _renderer; }
            set { _renderer = value; }
        }
    }
}
