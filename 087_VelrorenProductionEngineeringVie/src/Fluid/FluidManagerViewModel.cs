/*
 * Backs a dialog that lists the model's fluids in a grid and keeps the grid's selection in step
 * with the shared input context. The constructor loads the model's non-template fluids in name
 * order, and it subscribes to model, creation, deletion and collection events so that Sources
 * stays current. ApplyFilter then shows only the fluid class that matches the model's current
 * FluidType. Selection flows both ways: an InputContext state change rebuilds SelectedSources, and
 * a change to SelectedSources sends the selected DurableIds back through SetInputContext. Each
 * direction suspends the other direction's subscription while it runs, which stops the two
 * handlers from calling each other in a loop.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;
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
    using Velroren.Production.Engineering.UI.Infrastructure;

    /// <summary>
    /// view model for fluid manager dialog
    /// </summary>
    public class FluidManagerViewModel : BusyViewModel
    {
        /// <summary>
        /// service representing communications with the active context
        /// </summary>
        private readonly IStateService _stateService;
        /// <summary>
        /// Carries out deletions by DurableId inside DeleteSelectedFluids.
        /// </summary>
        private readonly IPresentationService _presentationService;
        private readonly IPropertyViewModelFactory _propertyViewModelFactory;

        /// <summary>
        /// the filtered view over the model's collection of Fluids
        /// </summary>
        private readonly ICollectionView _filteredView;
        /// <summary>
        /// Optional and may be null, since the single-argument constructor passes null; it is only
        /// handed on to FluidFlashPhaseRatiosViewModel.
        /// </summary>
        private readonly IFlashResultProvider _flashResultProvider;
        /// <summary>
        /// Kept so that SelectedSources_CollectionChanged can suspend it while it pushes a new
        /// input context.
        /// </summary>
        private readonly ISubscription _stateChangedSubscription;
        /// <summary>
        /// Kept so that SynchToActiveContext can suspend it while it rebuilds SelectedSources.
        /// </summary>
        private readonly ISubscription _collectionChangedSubscription;
        /// <summary>
        /// Supplies the fluid list, FluidType and change events, and is read by several members
        /// without a null check.
        /// </summary>
        private readonly Model _model;
        /// <summary>
        /// When FluidCreated gets a fluid that is in this set, it removes the fluid from the set
        /// and does not add a grid row for it.
        /// </summary>
        private readonly HashSet<Fluid> _pendingCreates = new HashSet<Fluid>();

        /// <summary>
        /// Builds the view model with no flash result provider.
        /// </summary>
        public FluidManagerViewModel(Model model) : this(model, null)
        {
        }

        /// <summary>
        /// Any of the three required services being absent stops construction with
        /// NullReferenceException before any collection or subscription exists.
        /// </summary>
        public FluidManagerViewModel(Model model, IFlashResultProvider flashResultProvider)
        {
            this._model = model;
            this._flashResultProvider = flashResultProvider;
            if ( (this._stateService = ServiceDirectory.GetService<IStateService>()) == null )
                throw new NullReferenceException("_stateService");
            if ( (this._presentationService = ServiceDirectory.GetService<IPresentationService>()) == null )
                throw new NullReferenceException("_presentationService");
            if ( (this._propertyViewModelFactory = ServiceDirectory.GetService<IPropertyViewModelFactory>()) == null )
                throw new NullReferenceException("_propertyViewModelFactory");

            // Sources is created before PopulateFluids and the subscriptions below, because all of
            // them read from it or write to it.
            this.Sources = this.RegisterContent(new GridItemCollection<ViewModelGridItem<Fluid>>(ViewModel.CurrentDispatcher, null, null));
            this.SelectedSources = new ObservableCollection<ViewModelGridItem<Fluid>>();
            // Both delete and edit take the grid's selected items, or a single grid item, as their
            // command parameter.
            this.DeleteFluidsCommand = new RelayCommand(this.DeleteSelectedFluids, this.CanDeleteSelectedFluids);
            this.EditFluidCommand = new RelayCommand(this.EditFluid, this.CanEditFluid);
            // Runs the shared new-fluid command, but is enabled only when CanUserAddRow also
            // allows a new row.
            this.NewFluidCommand = new RelayCommand(Commands.NewFluidCommand.Execute, o => this.CanCreateFluid());
            // Queues one AddFluid call per fluid instead of adding the rows straight away.
            this.PopulateFluids();

            if ( this._model != null )
            {
                // Watches the model so that a FluidType change can refilter the grid.
                this.RegisterSubscription(new DomainObjectChangedSubscription(this._model, this.Model_Changed, false));

                // The accessor's created and deleted events add and remove grid rows for fluids
                // that change after the initial load.
                var accessor = FluidAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());

                this.RegisterSubscription(new AccessorCreatedSubscription(accessor, this.FluidCreated, false));
                this.RegisterSubscription(new AccessorDeletedSubscription(accessor, this.FluidDeleted, false));
                // Any change to Sources can change CanUserAddRow, because PVT mode allows only one
                // PVTFluid.
                this.RegisterSubscription(new CollectionChangedSubscription(this.Sources, this.SourcesChanged, false));
            }

            // The filter is applied to the default view of Sources, which is the view a grid bound
            // to Sources uses.
            this._filteredView = CollectionViewSource.GetDefaultView(this.Sources);

            this._stateService = ServiceDirectory.GetService<IStateService>();
            // Reacts to shared state changes; StateService_StateChanged acts only on the
            // InputContext key.
            this._stateChangedSubscription = this.RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, Object, Object>>(this._stateService, this.StateService_StateChanged));
            // Sends every selection change back to the state service.
            this._collectionChangedSubscription = this.RegisterSubscription(new CollectionChangedSubscription(this.SelectedSources, this.SelectedSources_CollectionChanged, false));
            // ApplyFilter needs _filteredView, which is assigned just above, and it returns
            // without doing anything if the view is null.
            this.ApplyFilter();
            // Starts with the grid selection matching the current input context.
            this.SynchToActiveContext();
        }

        /// <summary>
        /// Gets the command used to delete selected fluids
        /// </summary>
        public ICommand DeleteFluidsCommand { get; private set; }

        /// <summary>
        /// Gets the command used to edit a fluid
        /// </summary>
        public ICommand EditFluidCommand { get; private set; }

        /// <summary>
        /// Gets the command used to create a new fluid
        /// </summary>
        public ICommand NewFluidCommand { get; private set; }

        /// <summary>
        /// Gets an optional dialog title.
        /// </summary>
        public override string Title
        {
            get
            {
                return CoreStrings.FluidCatalog;
            }
        }

        /// <summary>
        /// gets a value indicating whether a user is allowed to manually add a row 
        /// to the DataGrid sources content
        /// </summary>
        private bool CanUserAddRow
        {
            // In PVT mode a row counts as addable only while no PVTFluid is present; for example,
            // one PVTFluid in Sources gives false and none gives true.
            get
            {
                // PVT fluids must be created by selecting the correct PVT file 
                // row is therefore added by Accessor
                if (this._model.FluidType == FluidMode.fluidPVT)
                    return !this.Sources.Any(x => x.Data is PVTFluid);

                // In every other fluid mode, rows can always be added.
                return true;
            }
        }

        #region New fluid Command
                
        private Boolean CanCreateFluid()
        {
            // Both conditions must hold, so a PVT model that already has a PVTFluid disables the
            // new-fluid command.
            return this.CanUserAddRow && Commands.NewFluidCommand.CanExecute(null);
        }

        #endregion

        /// <summary>
        /// gets the collection of selected fluids
        /// </summary>
        public ObservableCollection<ViewModelGridItem<Fluid>> SelectedSources { get; private set; }

        /// <summary>
        /// gets the collection of fluids
        /// </summary>
        public GridItemCollection<ViewModelGridItem<Fluid>> Sources { get; private set; }

        #region Delete Command

        private bool CanDeleteSelectedFluids(object parameter)
        {
            var gridItems = parameter as System.Collections.IList;

            // True only for a list holding at least one fluid grid item; a single item, null or an
            // empty list all give false.
            return gridItems != null && gridItems.OfType<ViewModelGridItem<Fluid>>().Any();
        }

        private void DeleteSelectedFluids(object parameter)
        {
            // Repeats the can-execute check, because Execute can be called without it.
            if ( !this.CanDeleteSelectedFluids(parameter) )
                return;

            // Take a copy of the parameter as the collection will be manipulated
            // when the deletions are performed.
            var gridItems =
                ((System.Collections.IList) parameter).OfType<ViewModelGridItem<Fluid>>().ToList();

            // Each fluid is deleted in its own transaction, so the deletion of one fluid is
            // committed before the next fluid is locked.
            foreach ( var fluidGridItem in gridItems )
            {
                var fluid = fluidGridItem.Data;

                if ( fluid != null )
                    using ( var transaction = NuDataManager.NewTransaction() )
                    {
                        // The fluid is locked before the delete, and the transaction is committed
                        // after it.
                        transaction.Lock(fluid);
                        this._presentationService.Delete(new[] { fluid.DurableId }, true);
                        transaction.Commit();
                    }
            }
        }

        #endregion

        #region Edit Command

        private bool CanEditFluid(object parameter)
        {
            var selectedItems = parameter != null ? parameter as System.Collections.IList : null;
            // True for a single fluid grid item, or for any non-empty list, even when the list
            // holds no fluid grid items; for example, a list with two items gives true and an
            // empty list gives false.
            return parameter is ViewModelGridItem<Fluid> || (selectedItems != null && selectedItems.Count > 0);
        }

        private void EditFluid(object parameter)
        {
            // The item is edited when the parameter is a single fluid grid item, or the first
            // fluid grid item of a list; any other parameter does nothing.
            var fluidItem = parameter as ViewModelGridItem<Fluid>;
            var selectedItems = parameter as System.Collections.IList;
            // A list is searched only when the parameter is not a single grid item.
            if ( fluidItem == null && selectedItems != null )
                fluidItem = selectedItems.OfType<ViewModelGridItem<Fluid>>().FirstOrDefault();

            if ( fluidItem != null )
            {
                var fluid = fluidItem.Data;
                // Hands the domain fluid itself, not the grid item, to the shared edit command.
                Velroren.Production.Engineering.UI.Commands.Edit.Execute(fluid);
            }
        }

        #endregion

        /// <summary>
        /// Makes a view model for the specified fluid and adds it to the collection.
        /// </summary>
        /// <param name="fluid"></param>
        private void AddFluid(Fluid fluid)
        {
            // Ignore deleted or deleting fluid.
            if ( !fluid.IsGood )
                return;

            // Fluids that implement IFluidRatios get a view model built from their ratios; all
            // other fluids get a flash-based view model that uses the optional provider.
            if ( fluid is IFluidRatios )
            {
                // RegisterContent ties the row's view model to this view model; the row wraps what
                // RegisterContent returns.
                this.Sources.Add(new ViewModelGridItem<Fluid>(this.RegisterContent(new FluidPhaseRatiosViewModel(fluid, this._model, this._propertyViewModelFactory))));
            }
            else
            {
                this.Sources.Add(new ViewModelGridItem<Fluid>(this.RegisterContent(new FluidFlashPhaseRatiosViewModel(fluid, this._model, this._flashResultProvider, this._propertyViewModelFactory))));
            }
        }

        /// <summary>
        /// apply filter to fluids according to the fluid type of the model
        /// </summary>
        private void ApplyFilter()
        {
            if ( _filteredView != null )
            {
                var iEditableCollectionView = this._filteredView as IEditableCollectionView;
                if ( iEditableCollectionView != null && iEditableCollectionView.IsEditingItem )
                    iEditableCollectionView.CommitEdit();

                // Black oil is the fallback for any FluidType that is not compositional, PVT or
                // MFL.
                Type fluidType = typeof(BlackOilFluid);

                if ( this._model.FluidType == FluidMode.fluidCompositional )
                {
                    fluidType = typeof(CompositionalFluid);
                }
                else if ( this._model.FluidType == FluidMode.fluidPVT )
                {
                    fluidType = typeof(PVTFluid);
                }
                else if ( this._model.FluidType == FluidMode.fluidMFL )
                {
                    fluidType = typeof(MFLFluid);
                }

                // The lambda captures the fluid type chosen on this call, so the filter has to be
                // applied again whenever FluidType changes.
                this._filteredView.Filter = item =>
                                    {
                                        var viewModel = (ViewModelGridItem<Fluid>) item;
                                        // Rows whose Data is null are always hidden, as are rows
                                        // whose fluid is not of the chosen type.
                                        return viewModel.Data != null && fluidType.IsInstanceOfType(viewModel.Data);
                                    };
            }
        }

        /// <summary>
        /// Populate the fluids collection that drives the fluid grid. 
        /// </summary>
        private void PopulateFluids()
        {
            // Sorting by Name sets the order in which the AddFluid calls are queued.
            foreach ( Fluid fluid in this._model.Fluids.OrderBy(x => x.Name) )
            {
                // Template fluids never get a row, here or in FluidCreated.
                if ( !fluid.IsTemplate )
                    this.BeginInvoke(() => this.AddFluid(fluid), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }

        private void Model_Changed(Object sender, DomainObjectChangeEventArgs args)
        {
            // Only a FluidType change affects this view: it can change both the visible rows and
            // whether a row may be added.
            if ( args.PropertyNames.Contains("FluidType") )
            {
                this.ApplyFilter();
                this.OnPropertyChanged("CanUserAddRow");
            }
        }

        private void FluidCreated(Object sender, DomainObjectEventGroup args)
        {
            // Only affected objects that are Fluids are handled; other objects in the event group
            // are ignored.
            foreach ( Fluid fluid in args.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<Fluid>() )
            {
                if ( !fluid.IsTemplate )
                {
                    if ( this._pendingCreates.Contains(fluid) )
                    {
                        this._pendingCreates.Remove(fluid);
                    }
                    else
                    {
                        // Queued at idle priority, in the same way as the initial load.
                        this.BeginInvoke(() => this.AddFluid(fluid), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                    }
                }
            }
        }

        private void FluidDeleted(Object sender, DomainObjectEventGroup args)
        {
            foreach ( Fluid fluid in args.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<Fluid>() )
            {
                // Rows are matched by calling Equals on the deleted fluid; a fluid with no row is
                // ignored.
                var fluidGridItem = this.Sources.FirstOrDefault(x => fluid.Equals(x.Data));
                if ( fluidGridItem != null )
                    this.Sources.Remove(fluidGridItem);
            }
        }

        /// <summary>
        /// called when collection of known fluids changes
        /// </summary>
        /// <remarks>
        /// Notifies that CanUserAddRow may have changed
        /// </remarks>
        private void SourcesChanged(Object sender, NotifyCollectionChangedEventArgs args)
        {
            // Raised on every add, remove or reset, whether or not the value actually changed.
            OnPropertyChanged("CanUserAddRow");
        }

        /// <summary>
        /// called when the state of some key object changes
        /// </summary>
        /// <remarks>
        /// Currently only used to detect InputContext changes
        /// </remarks>
        /// <param name="args"></param>
        private void StateService_StateChanged(ActionEventArgs<String, Object, Object> args)
        {
            var key = args.Key;

            switch ( key )
            {
                // Only the input-context topic causes a resync; all other keys are ignored.
                case "topic://InputContext":
                    this.SynchToActiveContext();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Synchs the grid selection to the current context
        /// </summary>
        private void SynchToActiveContext()
        {
            // While suspended, clearing and refilling the selection does not push an intermediate,
            // emptied context back to the state service.
            using ( this._collectionChangedSubscription.Suspend() )
            {
                this.SelectedSources.Clear();
                // Copied into a list once, so the query below does not read the state service
                // again for each row.
                var listDroids = this._stateService.InputContext.ToList();
                // A row is selected when its fluid's DurableId equals an id in the context; rows
                // filtered out of the view are still checked, and ids without a matching row are
                // ignored.
                var fluidsToSelect = from fluid in this.Sources
                                     where
                                        listDroids.Any(
                                                 droid => droid.Equals(
                                                        fluid.Data.DurableId))
                                     select fluid;

                foreach ( var fluid in fluidsToSelect )
                {
                    this.SelectedSources.Add(fluid);
                }
            }
        }

        /// <summary>
        /// Notifies context about selection change
        /// </summary>
        private void SelectedSources_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            using ( this._stateChangedSubscription.Suspend() )
            {
                // Projects each selected row to its fluid's DurableId, keeping the selection
                // order.
                var selectedDroids = this.SelectedSources.Select(i => i.Data.DurableId).ToList();
                // Passes this view model as the source of the change; the state subscription is
                // suspended around the call so the resulting InputContext change does not rebuild
                // this selection.
                this._stateService.SetInputContext(selectedDroids, this);
            }
        }
    }
}
