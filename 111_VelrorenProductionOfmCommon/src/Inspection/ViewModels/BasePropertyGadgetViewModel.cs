// Written for this build: the first commit uses this class of the Ofm common inspector (the base
// of the property panels) but no part holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A property panel of the inspector. Update takes a pick: when the panel applies to it, the
    /// panel prepares itself and collects its property items (Items); ItemList holds the parts of
    /// the analysis that can be picked next, as a subclass sets them. A pick the panel does not
    /// apply to clears it.
    /// </summary>
    public abstract class BasePropertyGadgetViewModel : IGadget, INotifyPropertyChanged
    {
        private IList<InspectorItem> itemList;

        private IList<BaseItem> items = new List<BaseItem>();

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<InspectorItem> ItemList
        {
            get { return itemList; }
            protected set
            {
                itemList = value;
                OnPropertyChanged(nameof(ItemList));
            }
        }

        public IList<BaseItem> Items => items;

        public bool IsDisposed { get; private set; }

        public void Update(PickInfo pickInfo)
        {
            if (pickInfo == null || !IsApplicableCore(pickInfo))
            {
                ClearContent();
                return;
            }

            PrepareCore(pickInfo);
            DisposeItems(items);
            var newItems = new List<BaseItem>();
            AddCustomItemsCore(newItems, pickInfo);
            items = newItems;
            OnPropertyChanged(nameof(Items));
        }

        public void Dispose()
        {
            Dispose(true);
            IsDisposed = true;
        }

        protected abstract bool IsApplicableCore(PickInfo pickInfo);

        protected abstract void PrepareCore(PickInfo pickInfo);

        /// <summary>
        /// Adds the panel's own items for the pick.
        /// </summary>
        protected virtual void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
        }

        /// <summary>
        /// Empties the panel.
        /// </summary>
        protected virtual void ClearContent()
        {
            DisposeItems(items);
            items = new List<BaseItem>();
            OnPropertyChanged(nameof(Items));
            ItemList = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearContent();
            }
        }

        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private static void DisposeItems(IEnumerable<BaseItem> items)
        {
            foreach (var item in items)
            {
                item.Dispose();
            }
        }
    }
}
