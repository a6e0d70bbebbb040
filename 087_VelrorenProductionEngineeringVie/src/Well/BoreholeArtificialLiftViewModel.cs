/*
 * Shows a borehole's artificial lift equipment as a grid. Each row wraps one ESP, PCP, rod pump or
 * user-device item from a non-casing well string. The grid selection is kept in step with a shared
 * active-item notifier, and the selected item's detail view model is exposed. Initialize rebuilds
 * the grid and its subscriptions from the domain model, and RefreshInternal wraps it to restore
 * the selection afterwards. Handlers on each well string's equipment list add or remove rows one
 * at a time, while create, delete and switch operations suspend those handlers and update the grid
 * themselves. Follow-up work such as disposal and re-sorting is queued at ApplicationIdle
 * priority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Also answers IWellRefresh calls from other well views, and gives each equipment view model
    /// callbacks (NewItemAction, LocationChangedAction) that run on this instance.
    /// </summary>
    public class BoreholeArtificialLiftViewModel : DomainObjectPropertyBagViewModel<Borehole>, IWellRefresh, IArtificialLiftItemChanged
    {
        #region Private members

        private readonly IPluginService _pluginService;
        private readonly IPresentationService _presentationService;
        private readonly ITabbedActiveItemNotifier _activeWellItemNotifier;
        /// <summary>
        /// Suspended while this view pushes its own selection into the notifier, so that change
        /// does not come back into WellActiveItemChanged.
        /// </summary>
        private readonly ISubscription _wellActiveItemSubscription;
        /// <summary>
        /// Suspended while WellActiveItemChanged rewrites the selection, so those edits do not
        /// write back to the notifier.
        /// </summary>
        private readonly ISubscription _selectedEquipmentsChangedSubscription;
        private ViewModel _selectedEquipmentViewModel;
        /// <summary>
        /// Last default view handed out for ArtificialLiftEquipments; CommitChanges uses it to
        /// finish pending grid edits before the view is fetched again or rows are reshaped.
        /// </summary>
        private ICollectionView _collectionView;
        private readonly IPelriTecNavigationService _pelriTecNavigationService;
        private readonly Borehole _borehole;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Resolves the presentation service from the service directory; the navigation service may
        /// be null and is only passed on to the equipment view models.
        /// </summary>
        public BoreholeArtificialLiftViewModel(Borehole borehole, ITabbedActiveItemNotifier activeWellItemNotifier, IPelriTecNavigationService pelriTecNavigationService = null)
            : this(borehole, activeWellItemNotifier,
                   ServiceDirectory.GetService<IPresentationService>(),
                   pelriTecNavigationService)
        {
        }

        /// <summary>
        /// Subscriptions on each valid well string's DownholeEquipment and Sections collections;
        /// SuspendDownholeCollectionChanged suspends these to mute the incremental grid updates.
        /// </summary>
        private readonly List<ISubscription> _wellStringSubscriptions = new List<ISubscription>();
        /// <summary>
        /// One change subscription per equipment row; all are unregistered and the list cleared on
        /// every Initialize.
        /// </summary>
        private readonly List<ISubscription> _equipmentSubscriptions = new List<ISubscription>();

        private BoreholeArtificialLiftViewModel(Borehole borehole,
                                                ITabbedActiveItemNotifier activeWellItemNotifier,
                                                IPresentationService presentationService,
                                                IPelriTecNavigationService pelriTecNavigationService)
            : base(borehole)
        {
            _borehole = borehole ?? throw new ArgumentNullException("borehole");
            _pelriTecNavigationService = pelriTecNavigationService;
            _activeWellItemNotifier = activeWellItemNotifier ?? throw new ArgumentNullException("activeWellItemNotifier");
            _presentationService = presentationService ?? throw new ArgumentNullException("presentationService");
            this.CreateNewItemCommand = new RelayCommand(CreateNewItem);
            this.DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItems, CanDeleteSelectedItems);

            _pluginService = ServiceDirectory.GetService<IPluginService>();
            if (_pluginService != null)
            {
                _pluginService.PluginsCollectionChanged += PluginService_PluginsCollectionChanged;
            }

            _wellActiveItemSubscription = RegisterSubscription(new ActiveItemSelectionChangedSubscription(_activeWellItemNotifier, WellActiveItemChanged));
            SelectedArtificalLiftEquipments = new ObservableCollection<ViewModelGridItem<Equipment>>();
            _selectedEquipmentsChangedSubscription = RegisterSubscription(new CollectionChangedSubscription(SelectedArtificalLiftEquipments, SelectedArtificalLiftEquipmentsChanged));
            RegisterSubscription(new DomainObjectChangedSubscription(borehole.WellHead, OnWellHeadDataSourceChanged));
            // Must run after SelectedArtificalLiftEquipments is created, because Initialize starts
            // by clearing it.
            Initialize();

            // The gas lift list shares the notifier and reports its selection through this
            // callback, so SelectedEquipmentViewModel can hold either a gas lift injection view
            // model or an equipment detail view model.
            GasLiftInjectionListViewModel = RegisterContent(new GasLiftInjectionListViewModel(borehole, activeWellItemNotifier,
                    (ViewModel model) =>
                    {
                        SelectedEquipmentViewModel = model;
                        return;
                    }));

            // The state service is optional; without it, equipment-modified notifications
            // published elsewhere do not refresh this grid.
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, StateService_StateChanged));
            }
        }

        private void OnWellHeadDataSourceChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // A well type change only re-raises the view so the grid rebinds and re-sorts; a
            // tubing configuration change needs a full rebuild.
            if (e.PropertyNames.Contains("WellType"))
            {
                OnPropertyChanged("ArtificialLiftEquipmentsView");
            }

            if(e.PropertyNames.Contains("TubingConfig"))
            {
                OnTubingConfigChanged();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: drops the selection, the well-string and equipment
        /// subscriptions and the old grid collection, then creates a row for every supported item
        /// and re-subscribes to well-string changes. Callers that want the selection kept must
        /// capture it first, as RefreshInternal does.
        /// </summary>
        private void Initialize()
        {
            SelectedArtificalLiftEquipments.Clear();
            UnSubscribeToWellStringItemsChanged();
            foreach (ISubscription sub in _equipmentSubscriptions)
            {
                UnregisterSubscription(sub);
            }
            _equipmentSubscriptions.Clear();
            // Null on the first call from the constructor, so there is nothing to unregister yet.
            if (ArtificialLiftEquipments != null)
            {
                UnregisterContentCollection(ArtificialLiftEquipments);
                UnregisterContent(ArtificialLiftEquipments);
            }

            // A new collection is created each time, so any earlier view refers to the old list
            // until ArtificialLiftEquipmentsView is read again.
            ArtificialLiftEquipments = RegisterContent(new GridItemCollection<ViewModelGridItem<Equipment>>(CurrentDispatcher, null, null));

            // Only non-casing strings give rows. Each row gets a change subscription so that
            // IsActive edits re-sort the grid.
            foreach (WellString wellString in _borehole.WellStrings.Where(s => !s.IsCasingString))
            {
                foreach (var equipment in wellString.DownholeEquipment.Where(IsEquipmentSupportedByThisViewModel))
                {
                    _equipmentSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(equipment, ArtificialLiftEquipment_Changed)));
                    var viewModels = RegisterContent(new BoreholeArtificialLiftEquipmentViewModel(equipment, this, _pelriTecNavigationService));
                    ArtificialLiftEquipments.Add(new ViewModelGridItem<Equipment>(viewModels));
                }
            }

            SubscribeToWellStringItemsChanged();
        }

        /// <summary>
        /// Runs at the start of every rebuild so the handlers for the previous strings stop firing.
        /// </summary>
        private void UnSubscribeToWellStringItemsChanged()
        {
            foreach (ISubscription sub in _wellStringSubscriptions)
            {
                UnregisterSubscription(sub);
            }
        }

        /// <summary>
        /// Adds two subscriptions per string: equipment additions and removals update rows one at a
        /// time, and section changes only re-evaluate IsValid.
        /// </summary>
        private void SubscribeToWellStringItemsChanged()
        {
            foreach (WellString wellString in _borehole.GetValidWellStrings())
            {
                _wellStringSubscriptions.Add(RegisterSubscription(new CollectionChangedSubscription(wellString.DownholeEquipment, WellStringDownholeEquipment_ModelCollectionChanged)));
                _wellStringSubscriptions.Add(RegisterSubscription(new CollectionChangedSubscription(wellString.Sections, WellStringSectionsCollection_ModelCollectionChanged)));
            }
        }

        /// <summary>
        /// The tubular name visibility and validity both depend on the tubing layout, so they are
        /// re-raised before the grid is rebuilt with its selection kept.
        /// </summary>
        private void OnTubingConfigChanged()
        {
            OnPropertyChanged("IsTubularNameVisible");
            OnPropertyChanged("IsValid");
            RefreshInternal(null);

            // The detail pane is cleared only when it shows equipment on the second tubing string.
            if (ShouldResetEquipmentViewModel())
            {
                SelectedEquipmentViewModel = null;
            }
        }

        /// <summary>
        /// A change in the plugin collection triggers a full rebuild that keeps the current
        /// selection.
        /// </summary>
        private void PluginService_PluginsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshInternal(null);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// True only when the well has a second tubing string and the detail pane shows a PCP, ESP,
        /// rod pump or user equipment view model whose item lies on that string. Example: an ESP on
        /// the second tubing gives true; the same ESP on the first tubing gives false, and so does
        /// any gas lift selection.
        /// </summary>
        private bool ShouldResetEquipmentViewModel()
        {
            var wellString = _borehole.WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.SecondTubing);
            if (wellString == null || SelectedEquipmentViewModel == null || SelectedEquipmentViewModel is GasLiftInjectionViewModel)
            {
                return false;
            }

            switch (SelectedEquipmentViewModel)
            {
                case PCPViewModel vm:
                    return vm.DataSource.WellString.TubingSectionsType == TubingSectionsType.SecondTubing;
                case ESPViewModel vm:
                    return vm.DataSource.WellString.TubingSectionsType == TubingSectionsType.SecondTubing;
                case RodPumpViewModel vm:
                    return vm.DataSource.WellString.TubingSectionsType == TubingSectionsType.SecondTubing;
                case UserEquipmentViewModel vm:
                    return vm.DataSource.WellString.TubingSectionsType == TubingSectionsType.SecondTubing;
                default:
                    return false;
            }
        }

        #endregion
        #region Public Properties
        /// <summary>
        /// Reads the wellhead on every access; bindings learn of changes through
        /// OnTubingConfigChanged.
        /// </summary>
        public bool IsTubularNameVisible => DataSource.WellHead.IsTwoTubingConfiguration();

        public GasLiftInjectionListViewModel GasLiftInjectionListViewModel { get; set; }

        /// <summary>
        /// Content of the detail pane. It is set from the grid selection or from the gas lift list
        /// callback, or it is cleared. A change is raised only when the reference differs.
        /// </summary>
        public ViewModel SelectedEquipmentViewModel
        {
            get => _selectedEquipmentViewModel;
            private set
            {
                if (_selectedEquipmentViewModel != value)
                {
                    _selectedEquipmentViewModel = value;
                    OnPropertyChanged("SelectedEquipmentViewModel");
                }
            }
        }

        public GridItemCollection<ViewModelGridItem<Equipment>> ArtificialLiftEquipments { get; private set; }

        /// <summary>
        /// Each read first commits pending add or edit work on the previous view, then fetches the
        /// default view of the current collection and reapplies the equipment comparer. Raising a
        /// change for this property is how the view forces a re-sort, for example after an IsActive
        /// or WellType change.
        /// </summary>
        public ICollectionView ArtificialLiftEquipmentsView
        {
            get
            {
                CommitChanges();

                _collectionView = CollectionViewSource.GetDefaultView(ArtificialLiftEquipments);
                // The cast relies on WPF giving IList sources a ListCollectionView as their
                // default view.
                ListCollectionView view = (ListCollectionView)_collectionView;
                view.CustomSort = new EquipmentComparer<Equipment>();

                return _collectionView;
            }
        }

        /// <summary>
        /// Does nothing before the first view is fetched. Otherwise it commits a half-finished new
        /// row or row edit so it is not lost when rows move.
        /// </summary>
        private void CommitChanges()
        {
            if (!(_collectionView is ListCollectionView view))
            {
                return;
            }

            if (view.IsAddingNew)
            {
                ((ListCollectionView)_collectionView).CommitNew();
            }

            if (IsEditing())
            {
                ((ListCollectionView)_collectionView).CommitEdit();
            }
        }

        private bool IsEditing()
        {
            if (!(_collectionView is ListCollectionView view))
            {
                return false;
            }

            return view.IsEditingItem;
        }

        public ICommand CreateNewItemCommand { get; }
        public ICommand DeleteSelectedItemsCommand { get; }
        public ObservableCollection<ViewModelGridItem<Equipment>> SelectedArtificalLiftEquipments { get; private set; }
        #endregion

        #region Private CanExecute Methods

        /// <summary>
        /// The grid passes its selected items as an IList. A null parameter, an empty list or a
        /// list with no equipment rows disables the command.
        /// </summary>
        private static bool CanDeleteSelectedItems(object parameter)
        {
            IList items = parameter as IList;
            return items != null && items.OfType<ViewModelGridItem<Equipment>>().Any();
        }

        /// <summary>
        /// ESP, PCP and rod pump items always qualify, and UserEquipment only with type UserDevice;
        /// null matches none of these types and yields false.
        /// </summary>
        private bool IsEquipmentSupportedByThisViewModel(ModelItem equipment)
        {
            return equipment is ESP || equipment is PCP || equipment is RodPump || 
                   equipment is UserEquipment userDeviceEquipment && userDeviceEquipment.UserEquipmentType == UserEquipmentType.UserDevice;
        }
        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Only IsActive affects the sort order, so other property edits leave the view alone.
        /// </summary>
        private void ArtificialLiftEquipment_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("IsActive"))
            {
                OnPropertyChanged("ArtificialLiftEquipmentsView");
            }
        }

        /// <summary>
        /// With several rows selected, the last one is the active item. An emptied selection sets
        /// the active item to null but leaves the detail pane as it was.
        /// </summary>
        private void SelectedArtificalLiftEquipmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ViewModelGridItem<Equipment> selectedEquipment = SelectedArtificalLiftEquipments.LastOrDefault();
            using (_wellActiveItemSubscription.Suspend())
            {
                _activeWellItemNotifier.ActiveItem = selectedEquipment?.Data;
            }

            if (selectedEquipment != null && selectedEquipment.AssociatedData != null)
            {
                SelectedEquipmentViewModel = ((BoreholeArtificialLiftEquipmentViewModel)selectedEquipment.AssociatedData).ActualViewModel;
            }
        }

        /// <summary>
        /// Mirrors an active item chosen elsewhere into the grid. A supported item found in the
        /// grid becomes the only selection and its detail view model is shown. A non-null item that
        /// is unsupported or not in the grid clears the selection, and a null active item changes
        /// nothing.
        /// </summary>
        private void WellActiveItemChanged(object sender, EventArgs eventArgs)
        {
            ViewModelGridItem<Equipment> viewModel = IsEquipmentSupportedByThisViewModel(_activeWellItemNotifier.ActiveItem)
                        ? ArtificialLiftEquipments.FirstOrDefault(i => i.ViewModel.DataSource.Equals(_activeWellItemNotifier.ActiveItem))
                        : null;
            using (_selectedEquipmentsChangedSubscription.Suspend())
            {
                if (viewModel != null)
                {
                    SelectedArtificalLiftEquipments.Clear();
                    SelectedArtificalLiftEquipments.Add(viewModel);

                    SelectedEquipmentViewModel = ((BoreholeArtificialLiftEquipmentViewModel)viewModel.AssociatedData).ActualViewModel;
                }
                else if (_activeWellItemNotifier.ActiveItem != null)
                {
                    SelectedArtificalLiftEquipments.Clear();
                }
            }
        }

        private void WellStringSectionsCollection_ModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("IsValid");
        }

        /// <summary>
        /// For a well-equipment-modified notice, rebuilds the grid once the dispatcher is idle. The
        /// published item is selected if it is a NamedItem; otherwise the current selection is
        /// kept.
        /// </summary>
        private void StateService_StateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://WellEquipmentModified")
            {
                BeginInvoke(new Action(() => RefreshInternal(e.Data as NamedItem)), DispatcherPriority.ApplicationIdle);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Suspends the registered subscriptions on every string's Measurements and
        /// DownholeEquipment; disposing the returned tokens resumes them.
        /// </summary>
        private List<IDisposable> SuspendWellStringListeners()
        {
            List<IDisposable> disposables = new List<IDisposable>();
            foreach (WellString wellString in DataSource.WellStrings)
            {
                disposables.Add(SuspendSubscriptions(wellString.Measurements));
                disposables.Add(SuspendSubscriptions(wellString.DownholeEquipment));
            }
            return disposables;
        }

        /// <summary>
        /// First well string marked IsValidTubing, or null when there is none.
        /// </summary>
        private WellString GetWellStringFromFactory()
        {
            var wellString = DataSource.WellStrings.FirstOrDefault(x => x.IsValidTubing);
            return wellString;
        }

        /// <summary>
        /// ToList makes every Suspend call run now; a lazy sequence would suspend nothing until it
        /// was enumerated.
        /// </summary>
        private IEnumerable<IDisposable> SuspendWellStringSubscriptions()
        {
            return _wellStringSubscriptions
                .Where(subscription => subscription != null)
                .Select(subscription => subscription.Suspend()).ToList();
        }

        private void ResumeWellStringSubscriptions(IEnumerable<IDisposable> disposables)
        {
            foreach (IDisposable disposable in disposables)
            {
                disposable?.Dispose();
            }
        }

        /// <summary>
        /// Replaces a row when its equipment type is switched. The factory creates a new item at
        /// topMeasuredDepth, and its row is inserted at the old row's index before the old row is
        /// removed, so the order stays. Example: switching the third row puts the new row at index
        /// 2. The old wrapper and view model are disposed at idle priority, after the calling view
        /// model has finished. With no valid tubing string, the row is only removed and a warning
        /// is logged.
        /// </summary>
        private void SwitchEquipmentType(BoreholeArtificialLiftEquipmentViewModel vm, WellString wellString, double topMeasuredDepth)
        {
            ViewModelGridItem<Equipment> viewModelToRemove = ArtificialLiftEquipments.FirstOrDefault(x => x.ViewModel.Equals(vm));
            if (viewModelToRemove == null)
            {
                return;
            }

            WellStringItemFactory equipmentFactory = vm.EquipmentFactory;
            int equipmentIndex = ArtificialLiftEquipments.IndexOf(viewModelToRemove);

            WellString targetWellString = GetWellStringFromFactory();

            if (targetWellString != null)
            {
                // When both are tubing strings, the new item stays on the original string instead
                // of the first valid tubing.
                if (targetWellString.IsTubingString && wellString.IsTubingString)
                {
                    targetWellString = wellString;
                }

                // Muted so the collection-change handler does not add a second row for the created
                // item.
                List<IDisposable> wellStringListeners = SuspendWellStringListeners();

                try
                {
                    ModelItem equipment = equipmentFactory.CreateWellStringItem(targetWellString, topMeasuredDepth);
                    _equipmentSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(equipment, ArtificialLiftEquipment_Changed)));
                    var viewModel = RegisterContent(new BoreholeArtificialLiftEquipmentViewModel(equipment as Equipment, this, _pelriTecNavigationService));
                    ViewModelGridItem<Equipment> viewModelGridItem = new ViewModelGridItem<Equipment>(viewModel);

                    ArtificialLiftEquipments.Insert(equipmentIndex, viewModelGridItem);
                    ArtificialLiftEquipments.Remove(viewModelToRemove);

                    // The new item's detail view model is set directly, then the row becomes the
                    // only selection.
                    SelectedArtificalLiftEquipments.Clear();
                    SelectedEquipmentViewModel = ((BoreholeArtificialLiftEquipmentViewModel)viewModelGridItem.AssociatedData).ActualViewModel;
                    SelectedArtificalLiftEquipments.Add(viewModelGridItem);
                }
                finally
                {
                    wellStringListeners.ForEach(x => x.Dispose());
                    BeginInvoke(new Action(() =>
                    {
                        viewModelToRemove.Dispose();
                        vm.Dispose();
                    }), DispatcherPriority.ApplicationIdle);
                }
            }
            else
            {
                ArtificialLiftEquipments.Remove(viewModelToRemove);
                Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger.Write(CoreResourceStrings.Unsupported_Downhole_Equipment, LogCategories.Application, TraceEventType.Warning);
            }
        }

        /// <summary>
        /// Updates the rows for one string's equipment list. Additions create rows for supported
        /// items not yet in the grid, or for items whose row is in the middle of a factory switch.
        /// Removals drop matching rows through OnEquipmentDeleted. The view is raised at the end so
        /// the grid re-sorts.
        /// </summary>
        private void WellStringDownholeEquipment_ModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IEnumerable<Equipment> collection = sender as IEnumerable<Equipment>;
            // Events other than removals from a collection that holds no supported equipment are ignored.
            if (e.Action != NotifyCollectionChangedAction.Remove && collection != null && collection.All(ep => !IsEquipmentSupportedByThisViewModel(ep)))
            {
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null
                && e.NewItems.OfType<Equipment>().Any(IsEquipmentSupportedByThisViewModel))
            {
                foreach (var equipment in e.NewItems.OfType<Equipment>().Where(IsEquipmentSupportedByThisViewModel))
                {
                    var viewModel = ArtificialLiftEquipments.FirstOrDefault(i => i.ViewModel.DataSource.Equals(equipment));
                    if (viewModel == null || ((BoreholeArtificialLiftEquipmentViewModel)viewModel.ViewModel).IsSwitchingEquipmentFactory)
                    {
                        AddEquipmentToGrid(equipment);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null
                 && e.OldItems.OfType<Equipment>().Any(IsEquipmentSupportedByThisViewModel))
            {
                foreach (var equipment in e.OldItems.OfType<Equipment>().Where(IsEquipmentSupportedByThisViewModel))
                {
                    OnEquipmentDeleted(equipment);
                }
            }

            OnPropertyChanged("ArtificialLiftEquipmentsView");
        }

        /// <summary>
        /// Removes the item's row and clears the detail pane. A row whose view model is switching
        /// factories is skipped, because SwitchEquipmentType replaces it itself.
        /// </summary>
        private void OnEquipmentDeleted(NamedItem equipment)
        {
            ViewModelGridItem<Equipment> viewModel = ArtificialLiftEquipments.FirstOrDefault(x => x.ViewModel.DataSource.Equals(equipment));
            if (viewModel == null)
            {
                return;
            }

            BoreholeArtificialLiftEquipmentViewModel modelValue = (BoreholeArtificialLiftEquipmentViewModel)viewModel.ViewModel;
            if (modelValue.IsSwitchingEquipmentFactory)
            {
                return;
            }

            ArtificialLiftEquipments.Remove(viewModel);
            SelectedEquipmentViewModel = null;
        }

        /// <summary>
        /// Deletes every selected equipment row's item in one transaction while the downhole
        /// handlers are suspended. Rows are removed only after the commit. Refreshing the notifier
        /// with this as sender lets other views rebuild, while Refresh here ignores the call.
        /// </summary>
        private void DeleteSelectedItems(object parameter)
        {
            if (!CanDeleteSelectedItems(parameter))
            {
                return;
            }

            var models = ((IList)parameter).OfType<ViewModelGridItem<Equipment>>().ToList();

            List<NamedItem> deletedEquipments = new List<NamedItem>();
            using (SuspendDownholeCollectionChanged())
            {
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    // Rows without data are skipped; each item is locked before it is deleted.
                    foreach (var equipment in models.Select(x => x.Data).Where(x => x != null))
                    {
                        transaction.Lock(equipment);
                        FacadeAccessor.Delete(equipment);
                        deletedEquipments.Add(equipment);
                    }

                    transaction.Commit();
                }
            }

            foreach (NamedItem equipment in deletedEquipments)
            {
                OnEquipmentDeleted(equipment);
            }

            _activeWellItemNotifier.Refresh(this);
        }

        /// <summary>
        /// Adds a PCP at depth 0 on the first valid tubing string. Ignored while a location change
        /// is pending (SuspendInsertItem), and does nothing when no valid tubing string exists.
        /// </summary>
        private void CreateNewItem(object parameter)
        {
            if (ArtificialLiftEquipments?.SuspendInsertItem == true)
            {
                return;
            }

            var targetWellString = DataSource.WellStrings.FirstOrDefault(x => x.IsValidTubing);
            if (targetWellString != null)
            {
                // Handlers are suspended so that the new item gets exactly one row, the one
                // AddEquipmentToGrid adds.
                using (SuspendDownholeCollectionChanged())
                {
                    DurableId equipmentId = _presentationService.CreateDownholeItem(
                        targetWellString, ModelItemType.PCP, 0);

                    var equipment = FacadeAccessor.Resolve<PCP>(equipmentId);

                    AddEquipmentToGrid(equipment);
                }
            }
        }

        /// <summary>
        /// Creates the subscription, wrapper and row for one item and makes that row the only
        /// selection; SuspendInsertItem is reset so the insert is accepted.
        /// </summary>
        private void AddEquipmentToGrid(Equipment equipment)
        {
            _equipmentSubscriptions.Add(RegisterSubscription(new DomainObjectChangedSubscription(equipment, ArtificialLiftEquipment_Changed)));
            BoreholeArtificialLiftEquipmentViewModel artificialLiftEquipmentViewModel = RegisterContent(new BoreholeArtificialLiftEquipmentViewModel(equipment, this, _pelriTecNavigationService));
            ViewModelGridItem<Equipment> viewModelItem = new ViewModelGridItem<Equipment>(artificialLiftEquipmentViewModel);
            ArtificialLiftEquipments.SuspendInsertItem = false;
            ArtificialLiftEquipments.Add(viewModelItem);

            SelectedArtificalLiftEquipments.Clear();
            SelectedArtificalLiftEquipments.Add(viewModelItem);
            OnPropertyChanged("SelectedArtificalLiftEquipments");
        }
        #endregion

        #region Implementing DataValidatingViewModel

        /// <summary>
        /// Valid when any well string has at least one non-null tubing section; a borehole with no
        /// well strings is invalid.
        /// </summary>
        protected override bool OnValidate()
        {
            return DataSource.WellStrings.Any(wellString => wellString.GetSections().Any(section => section != null && section.IsTubing));
        }

        #endregion

        /// <summary>
        /// Callbacks handed to the equipment view models: NewItemAction runs SwitchEquipmentType
        /// and LocationChangedAction runs OnLocationChanged on this instance.
        /// </summary>
        public Action<BoreholeArtificialLiftEquipmentViewModel, WellString, double> NewItemAction => SwitchEquipmentType;

        public Action LocationChangedAction => OnLocationChanged;

        /// <summary>
        /// Commits any pending grid edit, saves and clears the selection, and blocks new row
        /// inserts. The idle-priority callback then re-sorts the view and restores the selection.
        /// </summary>
        private void OnLocationChanged()
        {
            CommitChanges();
            NamedItem lastSelectedEquipment = GetLastSelectedItem();
            ArtificialLiftEquipments.SuspendInsertItem = true;

            BeginInvoke(new Action(() => OnLocationChangedDelayed(lastSelectedEquipment)), DispatcherPriority.ApplicationIdle);
        }

        private void OnLocationChangedDelayed(NamedItem lastSelectedEquipment)
        {
            ArtificialLiftEquipments.SuspendInsertItem = false;
            OnPropertyChanged("ArtificialLiftEquipmentsView");
            SetLastSelectedItem(lastSelectedEquipment);
            OnPropertyChanged("SelectedArtificalLiftEquipments");
        }

        /// <summary>
        /// Returns the last selected row's item and clears the selection as a side effect; returns
        /// null when nothing is selected.
        /// </summary>
        private NamedItem GetLastSelectedItem()
        {
            NamedItem lastSelectedEquipment = null;
            if (SelectedArtificalLiftEquipments != null && SelectedArtificalLiftEquipments.Count > 0)
            {
                lastSelectedEquipment = SelectedArtificalLiftEquipments.Last().ViewModel.DataSource;
                SelectedArtificalLiftEquipments.Clear();
            }
            return lastSelectedEquipment;
        }

        /// <summary>
        /// Restores the selection by reference equality on the domain item. With no item or an
        /// empty grid, an equipment detail pane is cleared but a gas lift one is kept. If the item
        /// is no longer in the grid, the selection stays empty.
        /// </summary>
        private void SetLastSelectedItem(NamedItem lastSelectedEquipment)
        {
            if (lastSelectedEquipment == null || ArtificialLiftEquipments.Count == 0)
            {
                if (SelectedEquipmentViewModel != null && !(SelectedEquipmentViewModel is GasLiftInjectionViewModel))
                {
                    SelectedEquipmentViewModel = null;
                }
                return;
            }

            foreach (ViewModelGridItem<Equipment> equipment in ArtificialLiftEquipments)
            {
                if (equipment.ViewModel.DataSource == lastSelectedEquipment)
                {
                    SelectedArtificalLiftEquipments.Clear();
                    SelectedArtificalLiftEquipments.Add(equipment);
                    return;
                }
            }
        }

        #region IWellRefresh

        /// <summary>
        /// Ignores refreshes this view started itself, such as the one at the end of
        /// DeleteSelectedItems.
        /// </summary>
        public void Refresh(object sender)
        {
            if (sender == this)
                return;

            RefreshInternal();
        }

        /// <summary>
        /// The selection is read before Initialize clears it; an item passed in takes precedence
        /// over the current selection.
        /// </summary>
        private void RefreshInternal(NamedItem lastSelectedObject = null)
        {
            NamedItem localLastSelectedItem = lastSelectedObject ?? GetLastSelectedItem();
            Initialize();
            SetLastSelectedItem(localLastSelectedItem);
            OnPropertyChanged("SelectedArtificalLiftEquipments");
            OnPropertyChanged("ArtificialLiftEquipmentsView");
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Suspends the current well-string subscriptions at once and resumes them when the
        /// returned token is disposed, so it fits a using block around model edits.
        /// </summary>
        public IDisposable SuspendDownholeCollectionChanged()
        {
            IEnumerable<IDisposable> disposables = SuspendWellStringSubscriptions();
            return new DisposableToken(() => { /*no need of code*/ }, () => ResumeWellStringSubscriptions(disposables));
        }

        /// <summary>
        /// The plugin event is attached directly rather than through RegisterSubscription, so it is
        /// detached here by hand.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_pluginService != null)
            {
                _pluginService.PluginsCollectionChanged -= PluginService_PluginsCollectionChanged;
            }
        }

        #endregion
    }
}
