/*
 * Presents a perforation operation's guns as grid rows and keeps those rows, the grid selection
 * and an active-item notifier in step with the operation's Guns collection. Each row wraps a gun
 * view model that carries a detail view model. Construction subscribes to selection changes and to
 * Guns changes, fills the grid in DurableId.Instance order, and creates a gun in a transaction
 * when the operation has none. It then queues selection of the first row at application-idle
 * priority. Rows added through the grid get their gun from InitializeEquipment, while deletions go
 * through the data layer and reach the grid only as Guns Remove notifications.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views;
using Velroren.Production.Engineering.Views.Catalog;
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    public class PerforationAnalysisGunDataViewModel : ViewModel
    {
        #region Fields
        private readonly PerforationAnalysisOperation _perforationOperation;
        private readonly IViewService _viewService;
        private readonly IDomainObjectHost _domainObjectHost;
        private readonly IActiveItemNotifier _activeItemNotifier;
        /// <summary>
        /// Kept so InitializeEquipment can suspend Guns notifications while it creates a gun for a
        /// grid row itself.
        /// </summary>
        private readonly ISubscription _gunSensitivitiesChangedSubscription;
        /// <summary>
        /// Backing field for the detail pane content, taken from the most recently selected row's
        /// gun view model.
        /// </summary>
        private ViewModel _selectedGunDetailViewModel;
        public static ImmutableList<GunPositionType> GunPositions;
        #endregion

        #region Methods
        /// <summary>
        /// Resolves the view service and domain object host from ServiceDirectory and delegates to
        /// the full constructor.
        /// </summary>
        public PerforationAnalysisGunDataViewModel(PerforationAnalysisOperation perforationOperation, IActiveItemNotifier activeItemNotifier)
            : this(perforationOperation,
                    activeItemNotifier,
                    ServiceDirectory.GetService<IViewService>(),
                    ServiceDirectory.GetService<IDomainObjectHost>())
        {
        }

        /// <summary>
        /// Order matters: SelectedGuns must exist before it is subscribed to, and both
        /// subscriptions are registered before AddGunData, so a gun created there for an empty
        /// operation passes through GunCollectionChanged.
        /// </summary>
        public PerforationAnalysisGunDataViewModel(PerforationAnalysisOperation perforationOperation, IActiveItemNotifier activeItemNotifier, IViewService viewService, IDomainObjectHost domainObjectHost)
        {
            _perforationOperation = perforationOperation;
            _viewService = viewService;
            _domainObjectHost = domainObjectHost;
            _activeItemNotifier = activeItemNotifier;
            SelectedGuns = new ObservableCollection<ViewModelGridItem<PerforationGun>>();
            RegisterSubscription(new CollectionChangedSubscription(SelectedGuns, SelectedGunsChanged));
            _gunSensitivitiesChangedSubscription = RegisterSubscription(new CollectionChangedSubscription(_perforationOperation.Guns, GunCollectionChanged));
            // The delete command is gated by CanDeleteSelectedItems, which keeps at least one row.
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItems, CanDeleteSelectedItems);
            GunCatalogCommand = new RelayCommand(LaunchGunCatalog);
            // Runs last because it uses the subscription field, SelectedGuns and the commands'
            // state.
            AddGunData();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the title of the view model for display.
        /// </summary>
        public override string Title
        {
            get
            {
                return CoreStrings.Gun_Systems;
            }
        }

        /// <summary>
        /// Gets or sets the selected gun detail view model to be displayed in Gun Systems(SPAN).
        /// </summary>
        public ViewModel SelectedGunDetailViewModel
        {
            get { return _selectedGunDetailViewModel; }
            set
            {
                // Raises PropertyChanged only on an actual change, so assigning the same view
                // model again does not refresh the detail pane.
                if (_selectedGunDetailViewModel != value)
                {
                    _selectedGunDetailViewModel = value;
                    OnPropertyChanged(nameof(SelectedGunDetailViewModel));
                }
            }
        }

        /// <summary>
        /// Gets the full list of guns displayed in Gun Systems
        /// </summary>
        public GridItemCollection<ViewModelGridItem<PerforationGun>> GunSensitivities { get; private set; }

        /// <summary>
        /// Its last item drives the detail pane and the active item; see SelectedGunsChanged.
        /// </summary>
        public ObservableCollection<ViewModelGridItem<PerforationGun>> SelectedGuns { get; }

        /// <summary>
        /// Gets delete guns command for the gun grid
        /// </summary>
        public ICommand DeleteSelectedItemsCommand { get; }

        /// <summary>
        /// Get the command action relay for catalog.
        /// </summary>
        public ICommand GunCatalogCommand { get; }

        /// <summary>
        /// Computed on each read, so it is refreshed by hand with OnPropertyChanged whenever the
        /// grid's rows change.
        /// </summary>
        public bool GunSystemsSelected => _perforationOperation.Guns.Any();

        public PerforationGun SelectedGun { get; set; }
        #endregion
        /// <summary>
        /// With several rows selected, the last one in the collection decides the detail pane and
        /// the active item.
        /// </summary>
        private void SelectedGunsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var selectedGun = SelectedGuns.LastOrDefault();
            if (selectedGun != null)
            {
                // The cast holds for every row built in this class, since each one wraps a
                // PerforationGunViewModel.
                SelectedGunDetailViewModel = ((PerforationGunViewModel)selectedGun.ViewModel).DetailViewModel;
                _activeItemNotifier.ActiveItem = selectedGun.DataSource;
            }
            else
            {
                // When the selection empties, the active item is cleared only if it is a gun that
                // has left the operation, so plain deselection keeps it.
                var lastActiveItem = _activeItemNotifier.ActiveItem as PerforationGun;
                if (lastActiveItem != null && !_perforationOperation.Guns.Contains(lastActiveItem))
                {
                    _activeItemNotifier.ActiveItem = null;
                }
            }
        }

        private void AddGunData()
        {
            // InitializeEquipment is handed to the collection as the routine that gives a new row
            // its gun and view models.
            GunSensitivities = RegisterContent(
                new GridItemCollection<ViewModelGridItem<PerforationGun>>(
                    ViewModel.CurrentDispatcher,
                    InitializeEquipment,
                    null));

            // Sorted by DurableId.Instance so rows load in a stable order; for example, instances
            // 3, 1, 2 load as 1, 2, 3.
            var sortedEquipment = _perforationOperation.Guns
                                                       .OrderBy(x => x.DurableId.Instance)
                                                       .ToList();

            foreach (var gun in sortedEquipment)
            {
                var vm = new PerforationGunViewModel(gun);
                vm.DetailViewModel = RegisterContent(new GunDataDetailViewModel(gun));
                GunSensitivities.Add(new ViewModelGridItem<PerforationGun>(vm));
            }

            // An empty operation gets one gun here, created from null, whereas InitializeEquipment
            // passes the last gun.
            if (!_perforationOperation.Guns.Any())
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    _perforationOperation.CreatePerforationGun(null);
                    transaction.Commit();
                }
            }

            //Select the first gun
            BeginInvoke(SetGunSelection, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Runs at ApplicationIdle, after pending dispatcher work. It selects the first row only
        /// when nothing is selected yet, so a selection the user has already made is kept.
        /// </summary>
        private void SetGunSelection()
        {
            if (SelectedGuns != null &&
                !SelectedGuns.Any() &&
                GunSensitivities != null)
            {
                SelectedGuns.Add(GunSensitivities.First());
            }
        }

        /// <summary>
        /// Initializes the equipment in the gun grid.
        /// </summary>
        /// <param name="item">The item.</param>
        private void InitializeEquipment(ViewModelGridItem<PerforationGun> item)
        {
            // Suspended so the gun created below is not also turned into a second row by
            // GunCollectionChanged while this item has no view model yet.
            using (_gunSensitivitiesChangedSubscription.Suspend())
            {
                PerforationGun newGun;
                // Ordered so that LastOrDefault yields the gun with the highest Instance.
                var borderAnnulusSummaries = _perforationOperation.Guns.OrderBy(x => x.DurableId.Instance).ToList();

                using (var transaction = NuDataManager.NewTransaction())
                {
                    var lastGun = borderAnnulusSummaries.LastOrDefault();

                    // The default view reflects any sort applied in the grid, so its last row,
                    // when there is one, takes precedence over the Instance order.
                    // MoveCurrentToLast also moves the view's current item.
                    var view = CollectionViewSource.GetDefaultView(GunSensitivities);
                    if (lastGun != null && !view.IsEmpty && view.MoveCurrentToLast())
                    {
                        var changedItem = view.CurrentItem as ViewModelGridItem<PerforationGun>;
                        if (changedItem != null)
                        {
                            lastGun = changedItem.ViewModel.DataSource;
                        }
                    }
                    // Creation runs inside the transaction and is committed before the row's view
                    // models are built from the new gun.
                    newGun = _perforationOperation.CreatePerforationGun(lastGun);

                    transaction.Commit();
                }

                var viewModel = new PerforationGunViewModel(newGun);
                viewModel.DetailViewModel = RegisterContent(new GunDataDetailViewModel(newGun));
                item.ViewModel = viewModel;
            }
            // Raised after the suspension ends, because the operation now has at least one more
            // gun.
            OnPropertyChanged(() => GunSystemsSelected);
        }

        /// <summary>
        /// Guns Collection changed event.
        /// </summary>
        private void GunCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // On Add, rows are created only for guns that have none yet, so guns already given a
            // row by AddGunData or InitializeEquipment are not duplicated.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                if (!e.NewItems.OfType<PerforationGun>().Any())
                {
                    return;
                }
                foreach (var gun in e.NewItems.OfType<PerforationGun>())
                {
                    var viewModel = GunSensitivities.FirstOrDefault(x => x.ViewModel.DataSource.Equals(gun));
                    if (viewModel == null)
                    {
                        var vm = new PerforationGunViewModel(gun);
                        vm.DetailViewModel = RegisterContent(new GunDataDetailViewModel(gun));
                        GunSensitivities.Add(new ViewModelGridItem<PerforationGun>(vm));
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                if (!e.OldItems.OfType<PerforationGun>().Any())
                {
                    return;
                }
                foreach (var gun in e.OldItems.OfType<PerforationGun>())
                {
                    var viewModel = GunSensitivities.FirstOrDefault(x => x.ViewModel.DataSource.Equals(gun));
                    if (viewModel == null)
                    {
                        return;
                    }
                    GunSensitivities.Remove(viewModel);
                    SelectedGunDetailViewModel = null;
                }
            }

            // Other actions, such as Reset, Replace or Move, change no rows and only reach this
            // notification.
            OnPropertyChanged(() => GunSystemsSelected);
        }

        /// <summary>
        /// Launches the gun catalog dialog
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void LaunchGunCatalog(object parameter)
        {
            // The command parameter is expected to be the grid row; anything else leaves the
            // dialog unopened.
            var item = parameter as ViewModelGridItem<PerforationGun>;
            if (item == null)
            {
                return;
            }

            // The wait cursor covers building the selector and showing the dialog; the dialog
            // result is not used here.
            using (Utilities.NewWaitCursorScope())
            {
                var selectedEquipment = item.DataSource;
                var vm = new GunCatalogSelectorViewModel(selectedEquipment);
                _viewService.ShowDialog<GunCatalogSelectorView>(vm, CommonInterfaces.Enums.DialogMode.OkCancel);
            }
        }

        /// <summary>
        /// Determines whether this instance can delete selected items the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        ///   <c>true</c> if this instance can delete selected items the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDeleteSelectedItems(object parameter)
        {
            // Requires the selection to be smaller than the grid. For example, 2 of 3 rows
            // selected gives true and 3 of 3 gives false. A parameter that is not an IList gives
            // false.
            return GunSensitivities != null && parameter is IList list && GunSensitivities.Count > list.Count;
        }

        /// <summary>
        /// Deletes the selected items.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void DeleteSelectedItems(object parameter)
        {
            // Rechecked because Execute can be invoked without a preceding CanExecute.
            if (!CanDeleteSelectedItems(parameter))
            {
                return;
            }

            // OfType drops any selected entries that are not gun rows.
            var gunSensitivities = ((IList)parameter).OfType<ViewModelGridItem<PerforationGun>>().ToList();

            using (var transaction = NuDataManager.NewTransaction())
            {
                // Rows with no gun are skipped, and each gun is locked before it is deleted. All
                // deletions commit together, and the grid learns of them only through Guns Remove
                // notifications.
                foreach (var gunSensitivity in gunSensitivities.Select(x => x.DataSource).Where(x => x != null))
                {
                    transaction.Lock(gunSensitivity);
                    PerforationGunAccessor.GetFacadeAccessor(_domainObjectHost).Delete(gunSensitivity);
                }

                transaction.Commit();
            }
        }
    }
}
