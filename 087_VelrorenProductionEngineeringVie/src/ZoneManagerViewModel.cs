/*
 * Shows the zones of the model's default network as grid rows and keeps those rows in step with
 * the domain. The constructor fills Sources, builds a sorted list of non-template fluids, and
 * subscribes to zone creation and deletion events and to changes in the model's fluid collection.
 * A zone created here is marked in _pendingCreates, so ZoneCreated uses up that mark and adds no
 * row for it; it adds rows only for zones created elsewhere. Deleting runs in one transaction, and
 * ZoneDeleted then drops the rows whose DurableId matches a deleted zone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Views
{
    public class ZoneManagerViewModel : ManagerViewModel<Zone>, IContextRestorer
    {
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;
        private readonly IViewService _viewService;
        /// <summary>
        /// Holds zones this view model created whose creation event has not been handled yet;
        /// ZoneCreated removes each entry, so each zone is skipped once.
        /// </summary>
        private readonly HashSet<Zone> _pendingCreates = new HashSet<Zone>();

        /// <summary>
        /// Resolves the view service from ServiceDirectory so callers only need to supply the
        /// model.
        /// </summary>
        public ZoneManagerViewModel(Velroren.Production.Engineering.Model.StandardDomain.Model model) : this(model, ServiceDirectory.GetService<IViewService>()) { }

        public ZoneManagerViewModel(Velroren.Production.Engineering.Model.StandardDomain.Model model, IViewService viewService)
        {
            if (model == null)
                throw new ArgumentNullException("model");
            if (viewService == null)
                throw new ArgumentNullException("viewService");

            _model = model;
            _viewService = viewService;

            // Both commands share one enable rule: the parameter must be a non-empty IList, such
            // as the grid's selected items.
            EditZoneCommand = new RelayCommand(this.EditZoneData, this.CanEditOrDeleteEnable);
            DeleteZoneCommand = new RelayCommand(this.DeleteZoneData, this.CanEditOrDeleteEnable);

            // The accessor is looked up on the same domain object host that DeleteZoneInstance
            // later uses to delete zones.
            var accessor = ZoneAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
            this.RegisterSubscription(new AccessorCreatedSubscription(accessor, ZoneCreated));
            this.RegisterSubscription(new AccessorDeletedSubscription(accessor, ZoneDeleted));

            // PopulateZones clears Sources first, so it builds every row from the current zone
            // list.
            PopulateZones();

            PopulateFluidsList();
        }

        public override string Title
        {
            get { return CoreStrings.ZoneManager; }
        }

        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.ZoneCatalog.ToImageSource(ImageSizes.Image16); }
        }

        public ObservableCollection<Velroren.Production.Engineering.Model.StandardDomain.Fluid> Fluids { get; private set; }

        public ICommand EditZoneCommand { get; private set; }
        public ICommand DeleteZoneCommand { get; private set; }

        protected override DomainObjectPropertyBagViewModel<Zone> CreateNewInstanceViewModel()
        {
            // Locks the data source so the name check and the creation happen in the same
            // transaction.
            using (var nuTransaction = NuDataManager.NewTransaction())
            {
                nuTransaction.Lock(_model.DataSource);
                // Picks a name based on CoreStrings.Zone that does not clash with the names of
                // existing zones in the default network.
                var name = DataHelper.GetUniqueName(CoreStrings.Zone, _model.DefaultNetwork.Zones.Select(item => item.Name), false);
                var zone = _model.DefaultNetwork.CreateZone(name);
                // The zone is marked before Commit, so the mark is there when ZoneCreated handles
                // this zone's creation event.
                _pendingCreates.Add(zone);
                nuTransaction.Commit();
                return this.RegisterContent<ZoneViewModel>(new ZoneViewModel(zone));
            }
        }

        private void PopulateZones()
        {
            Sources.Clear();
            foreach (var zone in _model.DefaultNetwork.Zones)
            {
                Sources.Add(new ViewModelGridItem<Zone>(this.RegisterContent<ZoneViewModel>(new ZoneViewModel(zone))));
            }
        }

        private void PopulateFluidsList()
        {
            // Takes a snapshot of the active non-template fluids, sorted by name.
            // Fluids_CollectionChanged appends later additions to the end, so name order holds
            // only for the initial list.
            Fluids = new ObservableCollection<Velroren.Production.Engineering.Model.StandardDomain.Fluid>(_model.GetActiveFluids().Where(i => !i.IsTemplate).OrderBy(i => i.Name));

            // Watches the model's full Fluids collection, not the filtered list, and filters each
            // change in the handler.
            RegisterSubscription(new CollectionChangedSubscription(_model.Fluids, this.Fluids_CollectionChanged));
        }

        private bool CanEditOrDeleteEnable(object parameter)
        {
            // A single grid item is not an IList, so it gives false here, and so does an empty
            // selection.
            var selectedItems = parameter as IList;
            return selectedItems != null && selectedItems.Count > 0;
        }

        private void EditZoneData(object parameter)
        {
            // Edit acts on a single grid item, or on the first item of a non-empty list parameter;
            // for anything else nothing happens.
            if (this.CanEditOrDeleteEnable(parameter))
            {
                parameter = ((IList)parameter)[0];
            }
            var selectedItem = parameter as ViewModelGridItem<Zone>;
            if (selectedItem != null)
            {
                var zone = selectedItem.Data;
                // Opens the active-context view for the zone's domain object.
                _viewService.ShowActiveContextView(zone, null);
            }
        }

        private void DeleteZoneData(object parameter)
        {
            if (this.CanEditOrDeleteEnable(parameter))
            {
                // The selection is copied first, so the loop does not depend on the selection
                // collection while rows are removed. Cast throws if any item is not a
                // ViewModelGridItem<Zone>.
                var selectedItems = (parameter as IList).Cast<ViewModelGridItem<Zone>>().ToList();

                // All selected zones are deleted in one transaction; if a deletion throws before
                // Commit, the transaction is disposed without being committed.
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(_model);
                    foreach (var item in selectedItems)
                    {
                        DeleteZoneInstance(item.Data, transaction);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Zone associations are removed first and then the zone itself is deleted, both inside the
        /// caller's transaction.
        /// </summary>
        private void DeleteZoneInstance(Zone zone, INuTransaction transaction)
        {
            Velroren.Production.Engineering.Model.StandardDomain.ModelItemHandler.DeleteZoneAssociations(transaction, zone, _model);
            var domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
            ZoneAccessor.GetFacadeAccessor(domainObjectHost).Delete(zone);
        }

        private void Fluids_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Changes can arrive from another thread, so the handler re-queues itself on the UI
            // dispatcher. With no dispatcher it runs on the current thread.
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.BeginInvoke(new Action(() => this.Fluids_CollectionChanged(sender, args)), new object[] { });
                return;
            }

            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in args.NewItems)
                {
                    var fluid = item as Velroren.Production.Engineering.Model.StandardDomain.Fluid;
                    // Keeps only fluids that are non-null, match the model's current fluid type
                    // and are not templates.
                    if (!DataHelper.IsNullObject(fluid) && fluid.FluidModelType == _model.FluidType && !fluid.IsTemplate)
                    {
                        Fluids.Add(fluid);
                    }
                }
            }
            else if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in args.OldItems)
                {
                    var fluid = item as Velroren.Production.Engineering.Model.StandardDomain.Fluid;
                    // Fluids are matched by DurableId rather than by reference.
                    var obj = Fluids.FirstOrDefault(fld => fld.DurableId.Equals(fluid.DurableId));
                    if (obj != null) Fluids.Remove(obj as Velroren.Production.Engineering.Model.StandardDomain.Fluid);
                }
            }
        }

        private void ZoneCreated(object sender, DomainObjectEventGroup args)
        {
            // The event group can hold events of several kinds; only created objects that are
            // Zones are handled.
            foreach (var zone in args.OfType<DomainObjectCreatedEventArgs>().Select(x => x.AffectedObject).OfType<Zone>())
            {
                // Remove returns true when the zone carried a pending mark, which uses up the
                // mark; only unmarked zones get a new row.
                if (!this._pendingCreates.Remove(zone))
                {
                    this.Sources.Add(new ViewModelGridItem<Zone>(this.RegisterContent<ZoneViewModel>(new ZoneViewModel(zone))));
                }
            }
        }

        private void ZoneDeleted(object sender, DomainObjectEventGroup args)
        {
            // Collects the ids of the deleted zones; deleting zones A and B gives the set
            // {A.DurableId, B.DurableId}.
            var deletedDroids = new HashSet<DurableId>(args.OfType<DomainObjectDeletedEventArgs>().Select(x => x.AffectedObject).OfType<Zone>().Select(x => x.DurableId));

            // ToList copies the matches before removal, so Sources is not changed while it is
            // being enumerated.
            foreach (var listItem in this.Sources.Where(x => deletedDroids.Contains(x.Data.DurableId)).ToList())
            {
                this.Sources.Remove(listItem);
            }
        }

        public byte[] GetContextStream()
        {
            // The saved context is built from this manager's model.
            return StreamSerializer.Serialize(new ZoneManagerModelContext(_model));
        }
    }
}
