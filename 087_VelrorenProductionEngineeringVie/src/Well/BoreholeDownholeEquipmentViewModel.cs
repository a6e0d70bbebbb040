/*
 * Shows a borehole's downhole equipment and measurement points as rows of a sorted grid. Tubing
 * sections, fluid links, ESPs, gas lift injections, PCPs, rod pumps and surface user equipment are
 * left out. Initialize rebuilds the rows and the per-well-string section subscriptions, and
 * RefreshInternal wraps it so the last selected item is selected again afterwards. The grid
 * selection and the shared active-item notifier update each other, and each direction suspends the
 * subscription of the other so the update does not loop back. Child DownholeEquipmentViewModels
 * get this instance as their parent and call back here to relocate, switch type or delete items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Rebuilds its rows when the well head's tubing config or well type changes, when a Refresh
    /// comes from another sender, or when the state service reports a modified item of a kind it
    /// tracks.
    /// </summary>
    public class BoreholeDownholeEquipmentViewModel : DomainObjectPropertyBagViewModel<Borehole>, IWellRefresh, IDownholeItemChanged
    {
        private readonly Borehole _borehole;
        private readonly ITabbedActiveItemNotifier _activeWellItemNotifier;
        private ISubscription _wellActiveItemSubscription;
        private ISubscription _selectedEquipmentsChangedSubscription;
        /// <summary>
        /// Backs SelectedEquipmentViewModel; holds the ActualViewModel of the last selected child,
        /// or null when nothing is shown in detail.
        /// </summary>
        private ViewModel _selectedEquipmentViewModel;
        /// <summary>
        /// Cached by the DownholeEquipmentsView getter; until that getter runs it is null and
        /// CommitChanges does nothing.
        /// </summary>
        private ICollectionView _collectionView;
        /// <summary>
        /// False while the constructor's first Initialize runs, so the active-item subscription is
        /// registered there and never again on later rebuilds.
        /// </summary>
        private readonly bool _subscriptionInitialized;

        public BoreholeDownholeEquipmentViewModel(Borehole borehole, ITabbedActiveItemNotifier activeWellItemNotifier)
            : this(borehole, activeWellItemNotifier, ServiceDirectory.GetService<IDomainObjectHost>())
        {
        }

        /// <summary>
        /// One Sections collection-changed subscription per valid well string, replaced on every
        /// Initialize and dropped and restored by the SuspendDownholeCollectionChanged token.
        /// </summary>
        private readonly List<ISubscription> _wellStringSubscriptions = new List<ISubscription>();

        /// <summary>
        /// Initialize must run before _subscriptionInitialized is set, otherwise the active-item
        /// subscription would never be registered.
        /// </summary>
        private BoreholeDownholeEquipmentViewModel(Borehole borehole, ITabbedActiveItemNotifier activeWellItemNotifier, IDomainObjectHost domainObjectHost)
            : base(borehole)
        {
            if (domainObjectHost == null)
            {
                throw new ArgumentNullException(nameof(domainObjectHost));
            }

            _borehole = borehole ?? throw new ArgumentNullException(nameof(borehole));
            _activeWellItemNotifier = activeWellItemNotifier ?? throw new ArgumentNullException(nameof(activeWellItemNotifier));

            // OnWellHeadChanged itself filters the changed property names, so unrelated well head
            // edits cause no rebuild.
            RegisterSubscription(new DomainObjectChangedSubscription(borehole.WellHead, OnWellHeadChanged, false));

            Initialize();
            _subscriptionInitialized = true;
            // The command parameter is expected to be the grid's selected items as an IList;
            // anything else makes CanDeleteSelectedItems return false.
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItems, CanDeleteSelectedItems);
            // Without a state service, equipment modified in other views does not trigger a
            // refresh here.
            IStateService stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, StateService_StateChanged));
            }
        }

        private void Initialize()
        {
            // A fresh selection collection on each rebuild, so the previous collection's change
            // subscription is disposed and a new one is attached to this instance.
            SelectedDownholeEquipments = new ObservableCollection<ViewModelGridItem<NamedItem>>();
            _selectedEquipmentsChangedSubscription?.Dispose();
            _selectedEquipmentsChangedSubscription = RegisterSubscription(new CollectionChangedSubscription(SelectedDownholeEquipments, SelectedEquipmentsChanged, false));
            if (!_subscriptionInitialized)
            {
                _wellActiveItemSubscription = RegisterSubscription(new ActiveItemSelectionChangedSubscription(_activeWellItemNotifier, WellActiveItemChanged, false));
            }

            // Section subscriptions are dropped first and re-added at the end, so they always
            // match the valid well strings read at that point.
            UnSubscribeToWellStringItemsChanged();

            // Null only on the first call; later calls unregister the old collection before it is
            // replaced.
            if (DownholeEquipments != null)
            {
                UnregisterContentCollection(DownholeEquipments);
                UnregisterContent(DownholeEquipments);
            }

            // The collection gets InitializeEquipment, which fills a grid item with the view model
            // of a newly created packer.
            DownholeEquipments = RegisterContent(new GridItemCollection<ViewModelGridItem<NamedItem>>(CurrentDispatcher, InitializeEquipment));
            // Rows are added per well string, measurement points before equipment; the order shown
            // comes from the EquipmentComparer set in DownholeEquipmentsView.
            foreach (WellString wellString in _borehole.GetValidWellStrings())
            {
                foreach (MeasurementPoint measurement in wellString.Measurements.Where(IsEquipmentSupportedByThisViewModel))
                {
                    DownholeEquipmentViewModel equipmentViewModel = RegisterContent(new DownholeEquipmentViewModel(measurement, _borehole, this));
                    DownholeEquipments.Add(new ViewModelGridItem<NamedItem>(equipmentViewModel));
                }

                foreach (Equipment equipment in wellString.DownholeEquipment.Where(IsEquipmentSupportedByThisViewModel))
                {
                    DownholeEquipmentViewModel equipmentViewModel = RegisterContent(new DownholeEquipmentViewModel(equipment, _borehole, this));
                    DownholeEquipments.Add(new ViewModelGridItem<NamedItem>(equipmentViewModel));
                }
            }

            // Makes the binding read DownholeEquipmentsView again, which fetches the default view
            // of the new collection and applies the custom sort.
            OnPropertyChanged(nameof(DownholeEquipmentsView));
            SubscribeToWellStringItemsChanged();
        }

        private void UnSubscribeToWellStringItemsChanged()
        {
            foreach (ISubscription subscription in _wellStringSubscriptions)
            {
                UnregisterSubscription(subscription);
            }

            _wellStringSubscriptions.Clear();
        }

        /// <summary>
        /// Any change to a valid well string's sections raises IsValid again through
        /// WellStringSections_ModelCollectionChanged, since validity counts casing sections.
        /// </summary>
        private void SubscribeToWellStringItemsChanged()
        {
            _wellStringSubscriptions.Clear();
            foreach (WellString wellString in _borehole.GetValidWellStrings())
            {
                _wellStringSubscriptions.Add(
                    RegisterSubscription(new CollectionChangedSubscription(
                        wellString.Sections, WellStringSections_ModelCollectionChanged)));
            }
        }

        /// <summary>
        /// Called by a child through LocationChangedAction. Pending grid edits are committed first,
        /// then the last selected data item is remembered and the selection cleared.
        /// </summary>
        private void OnLocationChanged()
        {
            CommitChanges();
            NamedItem lastSelectedEquipment = GetLastSelectedItem();

            // Under heavy system load, after relocating an existing equipment we may detect
            // the removal and addition of the same equipment (representing the location change).
            // To avoid possible UI flashing, we suspend inserting of equipment when the
            // CollectionChanged event fires (which is caused by the collection being cleared).
            // We resume and refresh the downholeEquipments collection later after all the CollectionChanged
            // events have been raised asynchronously on a different thread.
            DownholeEquipments.SuspendInsertItem = true;
            // ApplicationIdle priority lets the queued collection changes be processed before
            // inserting resumes and the selection is restored.
            BeginInvoke(() => OnLocationChangedDelayed(lastSelectedEquipment), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Restores the selection by data item equality, because the grid row for the relocated
        /// item may have been replaced.
        /// </summary>
        private void OnLocationChangedDelayed(NamedItem lastSelectedEquipment)
        {
            DownholeEquipments.SuspendInsertItem = false;
            OnPropertyChanged(nameof(DownholeEquipmentsView));

            SetLastSelectedItem(lastSelectedEquipment);
            OnPropertyChanged(nameof(SelectedDownholeEquipments));
        }

        /// <summary>
        /// Has a side effect: when a selection exists it is cleared after reading its last item,
        /// the most recently added one. Returns null when nothing is selected.
        /// </summary>
        private NamedItem GetLastSelectedItem()
        {
            NamedItem lastSelectedEquipment = null;
            if (SelectedDownholeEquipments != null
                && SelectedDownholeEquipments.Count > 0)
            {
                lastSelectedEquipment = SelectedDownholeEquipments.Last().ViewModel.DataSource;
                SelectedDownholeEquipments.Clear();
            }

            return lastSelectedEquipment;
        }

        /// <summary>
        /// The match uses DataSource.Equals, so a new row wrapping the same model item is found
        /// again. A null argument or no match clears the detail view instead.
        /// </summary>
        private void SetLastSelectedItem(NamedItem lastSelectedEquipment)
        {
            if (lastSelectedEquipment != null)
            {
                ViewModelGridItem<NamedItem> equipmentToSelect =
                    DownholeEquipments.FirstOrDefault(x => x.ViewModel.DataSource.Equals(lastSelectedEquipment));
                if (equipmentToSelect != null)
                {
                    SelectedDownholeEquipments.Clear();
                    SelectedDownholeEquipments.Add(equipmentToSelect);
                    return;
                }
            }

            SelectedEquipmentViewModel = null;
        }

        /// <summary>
        /// A sender that is this instance is ignored; DeleteSelectedItems passes this as the sender
        /// to _activeWellItemNotifier.Refresh.
        /// </summary>
        public void Refresh(object sender)
        {
            if (sender == this)
            {
                return;
            }

            RefreshInternal();
        }

        /// <summary>
        /// Only TubingConfig or WellType changes matter, e.g. a change list holding just the well
        /// head's name is ignored. Both values decide IsTubularNameVisible, which is raised again
        /// after the rebuild.
        /// </summary>
        private void OnWellHeadChanged(object sender, DomainObjectChangeEventArgs e)
        {
            string[] wellHeads = { nameof(WellHead.TubingConfig), nameof(WellHead.WellType) };
            if (wellHeads.Any(validWellPropertyName => e.PropertyNames.Contains(validWellPropertyName)))
            {
                RefreshInternal();
                OnPropertyChanged(nameof(IsTubularNameVisible));
                SelectedEquipmentViewModel = null;
            }
        }

        /// <summary>
        /// Only the last selected row drives the notifier and the detail view. An empty selection
        /// sets the active item to null but keeps the current SelectedEquipmentViewModel.
        /// </summary>
        private void SelectedEquipmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ViewModelGridItem<NamedItem> selectedItem = SelectedDownholeEquipments.LastOrDefault();
            // Suspending the active-item subscription stops the notifier's change from coming back
            // into WellActiveItemChanged.
            using (_wellActiveItemSubscription.Suspend())
            {
                _activeWellItemNotifier.ActiveItem = selectedItem?.Data;
            }
            if (selectedItem != null)
            {
                SelectedEquipmentViewModel = ((DownholeEquipmentViewModel)selectedItem.AssociatedData).ActualViewModel;
            }
        }

        /// <summary>
        /// Applies an active item chosen elsewhere to this grid; unsupported items never match a
        /// row.
        /// </summary>
        private void WellActiveItemChanged(object sender, EventArgs e)
        {
            ViewModelGridItem<NamedItem> selectedItem = IsEquipmentSupportedByThisViewModel(_activeWellItemNotifier.ActiveItem)
                    ? DownholeEquipments.FirstOrDefault(i => i.ViewModel.DataSource.Equals(_activeWellItemNotifier.ActiveItem))
                    : null;
            // Suspended so that changing the selection here does not write the active item back to
            // the notifier.
            using (_selectedEquipmentsChangedSubscription.Suspend())
            {
                // A non-null active item that is not in this grid clears the selection; a null
                // active item leaves the selection as it is.
                if (selectedItem != null )
                {
                    SelectedDownholeEquipments.Clear();
                    SelectedDownholeEquipments.Add(selectedItem);
                    SelectedEquipmentViewModel = ((DownholeEquipmentViewModel)selectedItem.AssociatedData).ActualViewModel;
                }
                else if (_activeWellItemNotifier.ActiveItem != null)
                {
                    SelectedDownholeEquipments.Clear();
                }
            }
        }

        /// <summary>
        /// Reacts to supported equipment, any measurement point, or any tubing section on the
        /// modified-equipment topic; other keys and data are ignored.
        /// </summary>
        private void StateService_StateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://WellEquipmentModified")
            {
                if ((e.Data is Equipment equipment && IsEquipmentSupportedByThisViewModel(equipment))
                    || e.Data is MeasurementPoint
                    || e.Data is TubingSection)
                {
                    // Deferred to idle so the rebuild runs after the current change finishes; the
                    // modified item, when it is a NamedItem, becomes the one to reselect.
                    BeginInvoke(() => RefreshInternal(e.Data as NamedItem), DispatcherPriority.ApplicationIdle);
                }
            }
        }

        /// <summary>
        /// A given item takes precedence over the current selection; otherwise the current
        /// selection is read and cleared before the rebuild.
        /// </summary>
        private void RefreshInternal(NamedItem lastSelectedObject = null)
        {
            NamedItem lastSelectedEquipment = lastSelectedObject ?? GetLastSelectedItem();
            Initialize();

            SetLastSelectedItem(lastSelectedEquipment);
            OnPropertyChanged(nameof(SelectedDownholeEquipments));
            OnPropertyChanged(nameof(DownholeEquipmentsView));
        }

        public override string Title => string.Empty;

        /// <summary>
        /// True only for an advanced well head whose tubing config is not single string.
        /// </summary>
        public bool IsTubularNameVisible => DataSource.WellHead.IsAdvancedType() && DataSource.TubingConfig != TubingConfigType.SingleString;

        public GridItemCollection<ViewModelGridItem<NamedItem>> DownholeEquipments { get; private set; }

        /// <summary>
        /// Each read commits pending edits, caches the default view and sets a new comparer, which
        /// re-sorts the view.
        /// </summary>
        public ICollectionView DownholeEquipmentsView
        {
            get
            {
                CommitChanges();            // Just to make sure that we should return the latest view
                _collectionView = CollectionViewSource.GetDefaultView(DownholeEquipments);
                ListCollectionView listCollectionView = (ListCollectionView)_collectionView;
                listCollectionView.CustomSort = new EquipmentComparer<NamedItem>();
                return _collectionView;
            }
        }

        /// <summary>
        /// Ends an add-new or edit in progress so rebuilds and reads don't lose or clash with an
        /// open grid transaction.
        /// </summary>
        private void CommitChanges()
        {
            if ((_collectionView as ListCollectionView ) == null)
            {
                return;
            }

            if (((ListCollectionView)_collectionView).IsAddingNew)
            {
                ((ListCollectionView)_collectionView).CommitNew();
            }

            if (((ListCollectionView)_collectionView).IsEditingItem)
            {
                ((ListCollectionView)_collectionView).CommitEdit();
            }
        }

        public ICommand DeleteSelectedItemsCommand { get; private set; }

        public ObservableCollection<ViewModelGridItem<NamedItem>> SelectedDownholeEquipments { get; private set; }

        /// <summary>
        /// Notifies only when the reference changes, so setting the same view model again raises
        /// nothing.
        /// </summary>
        public ViewModel SelectedEquipmentViewModel
        {
            get => _selectedEquipmentViewModel;
            set
            {
                if (_selectedEquipmentViewModel != value)
                {
                    _selectedEquipmentViewModel = value;
                    OnPropertyChanged(nameof(SelectedEquipmentViewModel));
                }
            }
        }

        /// <summary>
        /// Counts non-null casing sections across all well strings; e.g. two strings with one
        /// casing section each give 2 and pass, no casing sections give 0 and fail.
        /// </summary>
        protected override bool OnValidate()
        {
            int tubingNestedLevel = DataSource.WellStrings.Sum(ws => ws.GetSections().Count(x => x != null && x.IsCasing));
            return tubingNestedLevel > 0;
        }

        /// <summary>
        /// Null is unsupported. For non-user equipment the surface check compares null with
        /// Surface, which is false, so only the listed types are excluded.
        /// </summary>
        private bool IsEquipmentSupportedByThisViewModel(ModelItem equipment)
        {
            if (equipment == null)
            {
                return false;
            }

            UserEquipment userEquipment = equipment as UserEquipment;

            bool isSupported = !(equipment is TubingSection)
                && !(equipment is FluidLink)
                && !(equipment is ESP)
                && !(equipment is GasLiftInjection)
                && !(equipment is PCP)
                && !(equipment is RodPump)
                && !(userEquipment?.UserEquipmentType == UserEquipmentType.Surface);

            return isSupported;
        }

        /// <summary>
        /// Creates a packer at depth 0 on the innermost casing in its own transaction, with section
        /// subscriptions suspended while the model changes.
        /// </summary>
        private void InitializeEquipment(ViewModelGridItem<NamedItem> item)
        {
            using (SuspendDownholeCollectionChanged())
            {
                WellString casing = DataSource.GetInnerMostCasing();
                Equipment equipment;
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    equipment = casing.CreatePacker(0);
                    trans.Commit();
                }

                var equipmentViewModel = RegisterContent(new DownholeEquipmentViewModel(equipment, _borehole, this));
                item.ViewModel = equipmentViewModel;
            }
        }

        private bool CanDeleteSelectedItems(object parameter)
        {
            return parameter is System.Collections.IList selectedItems && selectedItems.OfType<ViewModelGridItem<NamedItem>>().Any();
        }

        /// <summary>
        /// Deletes the selected equipment and measurement points in one transaction, then removes
        /// their rows once the transaction and the suspension have ended.
        /// </summary>
        private void DeleteSelectedItems(object parameter)
        {
            List<ViewModelGridItem<NamedItem>> selectedItems = ((System.Collections.IList)parameter).OfType<ViewModelGridItem<NamedItem>>().ToList();
            List<NamedItem> deletedItems = new List<NamedItem>();
            using (SuspendDownholeCollectionChanged())
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    foreach (NamedItem equipment in selectedItems.Select(x => x.Data).Where(x => x != null))
                    {
                        // Items that are no longer good are only removed from the grid and not
                        // deleted again.
                        if (!equipment.IsGood)
                        {
                            OnEquipmentDeleted(equipment);
                            continue;
                        }

                        // The item is locked in the transaction before its operation context data
                        // and the item itself are deleted.
                        trans.Lock(equipment);

                        if (equipment is IOperationContext operationContext)
                        {
                            operationContext.DeleteOperationContextData(operationContext.GetOperationContextInfo());
                        }

                        if (equipment is Equipment equip)
                        {
                            FacadeAccessor.Delete(equip);
                        }
                        else
                        {
                            // Items that are neither equipment nor measurement points are skipped
                            // and stay in deletedItems' complement, so their rows remain.
                            if (!(equipment is MeasurementPoint measurement))
                            {
                                continue;
                            }

                            FacadeAccessor.Delete(measurement);
                        }

                        deletedItems.Add(equipment);
                    }

                    // The flow path is refreshed inside the same transaction, before commit, so it
                    // reflects the deletions.
                    _borehole.WellHead.RefreshFlowPath();
                    trans.Commit();
                }
            }

            // OnEquipmentDeleted removes a row only when its item is no longer good, so items
            // whose deletion did not take effect keep their rows.
            foreach (NamedItem equipment in deletedItems)
            {
                OnEquipmentDeleted(equipment);
            }

            _activeWellItemNotifier.Refresh(this);
        }

        private void WellStringSections_ModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsValid));
        }

        /// <summary>
        /// Leaves the row when the item is still good, not in the grid, or its view model is in the
        /// middle of switching equipment type.
        /// </summary>
        private void OnEquipmentDeleted(NamedItem equipment)
        {
            if (equipment.IsGood)
            {
                return;
            }

            ViewModelGridItem<NamedItem> item = DownholeEquipments.FirstOrDefault(x => x.ViewModel.DataSource.Equals(equipment));
            if (item == null)
            {
                return;
            }

            var viewModel = (DownholeEquipmentViewModel)item.ViewModel;
            if (viewModel.IsSwitchingEquipmentType)
            {
                return;
            }

            UnregisterContent(item);
            DownholeEquipments.Remove(item);
            SelectedEquipmentViewModel = null;
        }

        /// <summary>
        /// Returns two tokens per well string, for all well strings and not just valid ones; the
        /// caller must dispose every token to resume listening.
        /// </summary>
        private List<IDisposable> SuspendWellStringListeners()
        {
            var suspendedListeners = new List<IDisposable>();
            foreach (WellString wellString in DataSource.WellStrings)
            {
                suspendedListeners.Add(SuspendSubscriptions(wellString.Measurements));
                suspendedListeners.Add(SuspendSubscriptions(wellString.DownholeEquipment));
            }

            return suspendedListeners;
        }

        /// <summary>
        /// Called by a child through NewItemAction. Creates the new item with the child's factory
        /// at the given depth and puts its row where the old row was.
        /// </summary>
        private void SwitchEquipmentType(DownholeEquipmentViewModel vm, WellString wellString, double topMeasuredDepth)
        {
            ViewModelGridItem<NamedItem> viewModelToRemove = DownholeEquipments.FirstOrDefault(x => x.ViewModel.Equals(vm));
            if (viewModelToRemove == null)
            {
                return;
            }

            WellStringItemFactory equipmentFactory = vm.EquipmentFactory;
            int indexOfViewModelToAdd = DownholeEquipments.IndexOf(viewModelToRemove);
            WellString wellString1 = GetWellStringFromFactory(equipmentFactory);
            if (wellString1 != null)
            {
                // When both the factory's target and the child's well string are tubing strings,
                // the child's own string is kept rather than the first valid tubing.
                if (wellString1.IsTubingString && wellString.IsTubingString)
                {
                    wellString1 = wellString;
                }

                // Don't fire ItemPropertyChanged events while we are swapping the equipment view models
                List<IDisposable> suspendSubscriptions = SuspendWellStringListeners();
                try
                {
                    ModelItem newItem = equipmentFactory.CreateWellStringItem(wellString1, topMeasuredDepth);

                    // associate the new view model with this view model
                    // allows us to set the new item as selected if the original was selected
                    var newChildViewModel = RegisterContent(new DownholeEquipmentViewModel(newItem as NamedItem, _borehole, this));
                    var newGridItem = new ViewModelGridItem<NamedItem>(newChildViewModel);

                    // Inserting before removing keeps the position: the new row takes the index,
                    // the old row moves to index + 1 and is then removed.
                    DownholeEquipments.Insert(indexOfViewModelToAdd, newGridItem);
                    DownholeEquipments.Remove(viewModelToRemove);
                    SelectedDownholeEquipments.Clear();
                    // Set before the row is selected, and while the well string listeners are
                    // suspended, so the detail view already matches the new item.
                    SelectedEquipmentViewModel = ((DownholeEquipmentViewModel)newGridItem.AssociatedData).ActualViewModel;
                    SelectedDownholeEquipments.Add(newGridItem);
                }
                finally
                {
                    suspendSubscriptions.ForEach(x => x.Dispose());
                    // Disposal waits for idle so the old row and view model outlive the handlers
                    // that are still running.
                    BeginInvoke(() =>
                        {
                            viewModelToRemove.Dispose();
                            vm.Dispose();
                        }, DispatcherPriority.ApplicationIdle);
                }
            }
            else
            {
                // With no target well string the row is removed and a warning is logged instead of
                // creating an item.
                DownholeEquipments.Remove(viewModelToRemove);
                NuLogger.Write(CoreResourceStrings.Unsupported_Downhole_Equipment, default(LogCategories), TraceEventType.Warning);
            }
        }

        /// <summary>
        /// Packers go to the innermost casing and other types to the first valid tubing. A choke
        /// falls back to the innermost casing when there is no valid tubing; any other type returns
        /// null then.
        /// </summary>
        private WellString GetWellStringFromFactory(WellStringItemFactory equipmentFactory)
        {
            WellString wellString1 = equipmentFactory.ToString() == CoreStrings.Packer ? DataSource.GetInnerMostCasing() : DataSource.WellStrings.FirstOrDefault(x => x.IsValidTubing);
            if (wellString1 == null && equipmentFactory.ToString() == CoreStrings.Choke)
            {
                wellString1 = DataSource.GetInnerMostCasing();
            }

            return wellString1;
        }

        public Action<DownholeEquipmentViewModel, WellString, double> NewItemAction => SwitchEquipmentType;

        public Action LocationChangedAction => OnLocationChanged;

        /// <summary>
        /// Unsubscribes the section listeners now and subscribes them again when the returned token
        /// is disposed.
        /// </summary>
        public IDisposable SuspendDownholeCollectionChanged()
        {
            return new DisposableToken(UnSubscribeToWellStringItemsChanged, SubscribeToWellStringItemsChanged, true);
        }
    }
}
