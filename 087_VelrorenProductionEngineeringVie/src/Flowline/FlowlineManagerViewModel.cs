/*
 * Backs the flowline manager grid and keeps its selection in step with the shared input context of
 * the state service. The constructor loads the default network's flowlines in one priming pass and
 * then tracks creations and deletions through accessor subscriptions. Selection runs both ways: a
 * state change rebuilds SelectedSources, and an edit to SelectedSources writes the ids back to the
 * state service. Each direction suspends the other's subscription, so an update is not echoed
 * back. The order of steps in the constructor matters for this, because the first selection fill
 * runs before the collection subscription exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using StandardDomainIStateService = Velroren.Production.Engineering.Model.StandardDomain.IStateService;

namespace Velroren.Production.Engineering.Views.Flowline
{
    using Flowline = Velroren.Production.Engineering.Model.StandardDomain.Flowline;
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    public class FlowlineManagerViewModel : ViewModel, IContextRestorer
    {
        #region Fields

        private readonly Model _model;
        private readonly Network _network;
        private readonly ServiceReference<IDomainObjectHost> _domainObjectHost = new ServiceReference<IDomainObjectHost>();
        private readonly StandardDomainIStateService _stateService;
        private readonly IViewService _viewService;
        private readonly ISubscription _stateChangedSubscription;
        private readonly ISubscription _collectionChangedSubscription;

        #endregion

        #region Constructors

        public FlowlineManagerViewModel(Model model)
            : this(model, ServiceDirectory.GetService<StandardDomainIStateService>(),
                ServiceDirectory.GetService<IViewService>())
        {
        }

        public FlowlineManagerViewModel(Model model, StandardDomainIStateService stateService,
            IViewService viewService)
        {
            if (stateService == null)
            {
                throw new ArgumentNullException("stateService");
            }
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            _stateService = stateService;
            _viewService = viewService;
            _model = model;
            // The model is not null-checked, and its DefaultNetwork scopes both the initial query
            // and the Flowline_Created filter.
            _network = model.DefaultNetwork;

            Flowlines = RegisterContent(
                new GridItemCollection<ViewModelGridItem<Flowline>>(CurrentDispatcher));
            
            SelectedSources = new ObservableCollection<ViewModelGridItem<Flowline>>();

            RegisterSubscription(new AccessorCreatedSubscription(FlowlineAccessor.GetFacadeAccessor(_domainObjectHost.Get()), Flowline_Created));
            RegisterSubscription(new AccessorDeletedSubscription(FlowlineAccessor.GetFacadeAccessor(_domainObjectHost.Get()), Flowline_Deleted));

            // Related data is primed in a chain inside one priming scope: flowlines, then their
            // surveys, then their section pipes, then the pipes' heat transfer, then its coating
            // properties. Each ToList materializes a stage before it feeds the next one.
            using (FacadeAccessor.StartPriming())
            {
                INuDataSource dataSource = _network.DataSource;

                var criteria = new FlowlineAccessor.QueryCriteria();
                criteria.Network = _network;

                var flowlineCollection = FacadeAccessor.Query<Flowline>(dataSource, criteria);

                FlowlineAccessor.PrimeDeviationSurveys(flowlineCollection);
                FlowlineAccessor.PrimeGeoSurveys(flowlineCollection);

                var pipeCollection = FlowlineAccessor.PrimeSection(flowlineCollection).ToList();

                var pipeHeatTransferCollection = PipeAccessor.PrimeHeatTransfer(pipeCollection).ToList();

                PipeHeatTransferAccessor.PrimeCoatingProperties(pipeHeatTransferCollection);

                InitializeFlowlinesList(flowlineCollection);
            }

            // EditFlowlineCommand is static, so each new instance replaces the command that all
            // instances expose.
            EditFlowlineCommand = new RelayCommand(EditFlowlineData,
                CanEditEnable);

            // The first fill runs before the collection-changed subscription is registered, so
            // filling the selection at startup does not call SetInputContext.
            UpdateSelectedSources();
            _stateChangedSubscription = RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(_stateService, StateService_StateChanged));
            _collectionChangedSubscription =
                RegisterSubscription(new CollectionChangedSubscription(SelectedSources,
                    SelectedSources_CollectionChanged));
        }

        private void InitializeFlowlinesList(IEnumerable<Flowline> flowlineCollection)
        {
            foreach (var flowline in flowlineCollection)
            {
                Flowlines.Add(new ViewModelGridItem<Flowline>(new SimpleFlowlineRiserViewModel(flowline)));
            }
        }

		private void Flowline_Created(object sender, DomainObjectEventGroup e)
		{
		    // Only created objects that are Flowlines on this view model's network are added.
		    // Flowlines created on other networks are ignored.
		    foreach (var flowline in e.OfType<DomainObjectCreatedEventArgs>().Select(x => x.AffectedObject).OfType<Flowline>().Where(x => x.Network == _network))
		    {
		        Flowlines.Add(new ViewModelGridItem<Flowline>(new SimpleFlowlineRiserViewModel(flowline)));
		    }
		}

		private void Flowline_Deleted(object sender, DomainObjectEventGroup e)
		{
            // The DurableIds go into a HashSet, so each grid item is checked in constant time. The
            // network is not filtered, so ids that are not in the grid simply match nothing.
            var deletedDroids = new HashSet<DurableId>(
                e.OfType<DomainObjectDeletedEventArgs>().Select(x => x.AffectedObject).OfType<Flowline>().Select(x => x.DurableId));

            // ToList takes a snapshot of the matching items, so Flowlines is not changed while it
            // is being enumerated.
            foreach (var flowline in Flowlines.Where(x=> deletedDroids.Contains(x.Data.DurableId)).ToList())
		    {
		        Flowlines.Remove(flowline);
		    }
		}

        private bool CanEditEnable(object parameter)
        {
            // The command is enabled only for a non-empty IList. Null, or any value that is not a
            // list, disables it.
            return parameter == null ? (false) : (parameter as System.Collections.IList != null && (parameter as System.Collections.IList).Count > 0);
        }

        /// <summary>
        /// Acts on a single grid item, or on the first item of a non-empty list parameter.
        /// </summary>
        private void EditFlowlineData(object parameter)
        {
            var list = parameter as System.Collections.IList;
            if (list != null && list.Count > 0)
            {
                parameter = list[0];
            }
            // If the list's first element, or the parameter itself, is not a flowline grid item,
            // nothing is shown.
            if (parameter is ViewModelGridItem<Flowline>)
            {
                var flowline = ((ViewModelGridItem<Flowline>)parameter).Data;
                _viewService.ShowActiveContextView(flowline);
            }
        }

        #endregion

        #region Properties

        public GridItemCollection<ViewModelGridItem<Flowline>> Flowlines { get; private set; }
        public ObservableCollection<ViewModelGridItem<Flowline>> SelectedSources { get; private set; }

        public override string Title
        {
            get { return CoreStrings.FlowlineManager; }
        }

        public override ImageSource Image
        {
            get { return ImageKey.FlowlineManager.ToImageSource(ImageSizes.Size16); }
        }

        public static ICommand EditFlowlineCommand { get; private set; }

        #endregion
        
        #region Context Link

        private void StateService_StateChanged(ActionEventArgs<string, object, object> args)
        {
            // Suspending the collection subscription stops the Clear and Add calls below from
            // writing the selection back to the state service.
            using (_collectionChangedSubscription.Suspend())
            {
                UpdateSelectedSources();
            }
        }

        /// <summary>
        /// Keeps the grid order, not the order of the input context. For example, an input context
        /// of [B, X] with grid items [A, B, C] gives [B]; X is dropped because no grid item has
        /// that id.
        /// </summary>
        private void UpdateSelectedSources()
        {
            SelectedSources.Clear();

            var droids = _stateService.InputContext.ToList();
            var selectedFlowline = Flowlines.Where(flowline => droids.Any(droid => droid.Equals(flowline.Data.DurableId)));

            foreach (var flowline in selectedFlowline)
            {
                SelectedSources.Add(flowline);
            }
        }

        private void SelectedSources_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Suspending the state subscription stops this SetInputContext call from triggering
            // UpdateSelectedSources and rebuilding the collection that is being edited.
            using (_stateChangedSubscription.Suspend())
            {
                var sources = SelectedSources.Select(i => i.Data.DurableId).ToList();
                _stateService.SetInputContext(sources, this);
            }
        }

        public byte[] GetContextStream()
        {
            // Only the model is serialized, so the current selection is not part of the stored
            // context.
            return StreamSerializer.Serialize(new FlowlineManagerModelContext(_model));
        }

        public void SelectAll()
        {
            // Selects every listed flowline by setting the input context directly, passing this
            // view model as the source. SelectedSources is not edited here.
            _stateService.SetInputContext(Flowlines.Select(f => f.Data.DurableId), this);
        }

        #endregion
    }
}
