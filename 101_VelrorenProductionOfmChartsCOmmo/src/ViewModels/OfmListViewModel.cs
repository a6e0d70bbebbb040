/*
 * Mirrors a list of data models as an observable collection of view models built by a factory, and
 * keeps the two in step through the data list's change notifications. Construction subscribes to
 * the data list first and then wraps its current items. Later Add, Remove and Reset notifications
 * insert, drop or clear view models here. Each view model that supports it gets this collection as
 * its parent. Its property changes are either forwarded or folded into a delayed
 * CollectionMemberChanged notification. Disposing or clearing detaches from the data list, and
 * changes made there after that are no longer reflected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class OfmListViewModel : ObservableCollection<IOfmViewModel>, IDisposableObject, INotifyPropertyChanged
    {
        private readonly INotifyCollectionChanged _collection;
        /// <summary>
        /// Set only by the public constructor. When the protected constructor is used it stays
        /// null, and Add notifications then do not place the new view model here.
        /// </summary>
        protected internal readonly OfmList _ofmCollection;
        private OfmViewModelFactory Factory;
        private readonly DelayedActionInvoker _collectionMemberChangeActionInvoker;
        /// <summary>
        /// Starts false. When true, every member property change is forwarded; when false, only
        /// names listed in the member's DataPropertyNames are forwarded.
        /// </summary>
        private bool _shouldNotifyMemberPropertyChange;

        public OfmListViewModel(OfmViewModelFactory factory, OfmList collection) : this(factory, (INotifyCollectionChanged)collection)
        {
            _ofmCollection = collection;

            // Items for which the factory returns null are skipped here, whereas a type with no
            // view model that arrives later through an Add notification throws.
            for (int i = 0; i < _ofmCollection.Count; i++)
            {
                IOfmViewModel vmModel = factory.CreateViewModel(_ofmCollection[i]);
                if (vmModel == null)
                    continue;
                var childVm = vmModel as IParentable;
                if (childVm != null)
                {
                    childVm.Parent = this;
                }
                vmModel.PropertyChanged += vm_PropertyChanged;
                Add(vmModel);
            }
        }

        protected OfmListViewModel(OfmViewModelFactory factory, INotifyCollectionChanged collection)
        {
            // A null list is rejected before any subscription is made.
            if (collection == null)
            {
                throw new ArgumentNullException("Collection", "Collection does not implement INotifyCollectionChanged");
            }
            Factory = factory;
            _collectionMemberChangeActionInvoker = new DelayedActionInvoker(() => OnPropertyChanged("CollectionMemberChanged"));
            _collection = collection;
            _shouldNotifyMemberPropertyChange = false;
            _collection.CollectionChanged += collection_CollectionChanged;
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
            if(_collection != null) _collection.CollectionChanged -= collection_CollectionChanged;
            // Passing false disposes the view models without removing their models from the data
            // list.
            ClearViewModelCollection(false);
        }
        public void Remove(IOfmViewModel vmModel)
        {
            // Removal goes through the data list rather than this collection, so the view model
            // leaves only when that list's Remove notification is handled. A view model with no
            // model is ignored.
            if (vmModel.OfmModel == null) return;
            _ofmCollection.Remove(vmModel.OfmModel);
        }

        public void ClearViewModelCollection(bool remove = true)
        {
            foreach (var vm in this.ToList())
            {
                if(remove) this.Remove(vm);
                vm.PropertyChanged -= vm_PropertyChanged;
                vm.Dispose();
            }
            // After this clear, later data-list changes are no longer mirrored.
            if (_collection != null) _collection.CollectionChanged -= collection_CollectionChanged;
        }

        protected virtual void collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var newVm = Factory.CreateViewModel(e.NewItems[0]);
                if (newVm == null) throw new Exception("No viewmodel type registered for the type in the ofmList");
                var childVm = newVm as IParentable;
                if (childVm != null)
                {
                    childVm.Parent = this;
                }
                newVm.PropertyChanged += vm_PropertyChanged;

                var ofmCollection = _ofmCollection;
                if (ofmCollection != null)
                {
                    // The view model goes at the model's index in the data list when that index
                    // fits. For example, a model that lands at index 1 while this holds 3 view
                    // models is inserted at 1. A model at index 3 with Count 3, or one not found
                    // (-1), is appended.
                    var indexOf = ofmCollection.IndexOf(e.NewItems[0]);
                    if (indexOf < 0 | indexOf >= Count)
                        Add(newVm);
                    else
                        Insert(indexOf, newVm);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                var removedItem = e.OldItems[0];
                // Matches by model instance; if nothing matches, nothing is removed or disposed.
                var itemToRemove = this.FirstOrDefault(vm => vm.OfmModel == removedItem);
                if (Contains(itemToRemove))
                {
                    base.Remove(itemToRemove);
                    if (itemToRemove != null)
                    {
                        itemToRemove.PropertyChanged -= vm_PropertyChanged;
                        itemToRemove.Dispose();
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (var vm in this.ToList())
                {
                    vm.PropertyChanged -= vm_PropertyChanged;
                    vm.Dispose();
                }
                // The data list is not re-read, so this stays empty until later Add notifications
                // arrive.
                base.Clear();
            }
            OnPropertyChanged("CollectionChanged");
        }

        private void vm_PropertyChanged(object sender,PropertyChangedEventArgs e)
        {
            var vmItem = sender as IOfmViewModel;
            // Forwarded events carry the member view model as sender, not this collection.
            if (vmItem != null && (_shouldNotifyMemberPropertyChange || vmItem.DataPropertyNames.Contains(e.PropertyName)))
            {
                if (PropertyChanged != null)
                    PropertyChanged(vmItem, new PropertyChangedEventArgs(e.PropertyName));
            }
            else
                _collectionMemberChangeActionInvoker.InvokeDelayed(() => OnPropertyChanged("CollectionMemberChanged"));
        }

        public void NotifyMemberPropertyWhenChanged(bool notify)
        {
            _shouldNotifyMemberPropertyChange = notify;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsDisposed { get; set; }
    }
}
