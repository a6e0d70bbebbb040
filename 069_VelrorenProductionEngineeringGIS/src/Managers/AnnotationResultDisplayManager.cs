/*
 * Displays simulation result values as text annotations beside network nodes, and refreshes them
 * when result data, the annotations-visibility option or unit settings change. Each of these
 * triggers calls ScheduleUpdateAnnotationResults, which cancels a still-running update and starts
 * a new background task. That task asks the presentation service for the parsed results to show.
 * With none, it switches the annotation feature off; otherwise it switches it on, rebuilds the
 * node-to-GIS-view cache and, in one visual transaction, blanks every existing annotation and then
 * fills those for nodes that have results. The latest results, the GIS view cache, the token
 * source and the task are shared between the event handlers and the background task, and equipment
 * deletions prune the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.GISNetwork.Extensions;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>
    /// Annotation manager for the Simulation flowsheet
    /// </summary>
    public class AnnotationResultDisplayManager : DisposableBase, IAnnotationResultDisplayManager
    {
        #region Private Members
        private readonly INetworkFeatureManager _networkFeatureManager;
        private readonly Network _network;
        private readonly IPresentationService _presentationService;
        private readonly ISettingsModel _settingsModel;
        private readonly IVisualCheckoutFactory<IAnnotation> _visualAnnotationCheckoutFactory;
        private readonly IVisualDictionary _visualDictionary;
        private readonly IVisualCheckoutFactory<INode> _visualNodeVisualCheckoutFactory;

        /// <summary>
        /// Cache of GIS item views keyed by the associated node's id, rebuilt on each update that
        /// has results and read by AssignGISProperties to place each annotation; it is a concurrent
        /// dictionary since the deletion handler may remove entries while an update task reads
        /// them.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, GISItemView> _gisItemViewsForAssociatedNodes = new ConcurrentDictionary<DurableId, GISItemView>();
        private readonly ServiceReference<IDomainObjectHost> _odtHost =
            new ServiceReference<IDomainObjectHost>();
        /// <summary>
        /// Token source of the most recently scheduled update; each schedule replaces it.
        /// </summary>
        private CancellationTokenSource _resultDataCancellationTokenSource;
        /// <summary>
        /// Latest results from the data stream; null until the first entry arrives or when an entry
        /// carries no results.
        /// </summary>
        private ICollection<Result> _resultsData;
        /// <summary>
        /// Holds the continuation of the last scheduled update, not the update itself;
        /// IsUpdateComplete and Dispose look at this task.
        /// </summary>
        private Task _updateResultsTask;
        #endregion

        #region Constructors

        /// <summary>
        /// Convenience constructor that takes unit settings from the service directory and creates
        /// the default node and annotation checkout factories.
        /// </summary>
        public AnnotationResultDisplayManager(IObservable<ProfileResultEntry> data, IStateService stateService, IPresentationService presentationService,
            INetworkFeatureManager networkFeatureManager, IVisualDictionary visualDictionary, ISettingsModel settingsModel, Network network)
            : this(data, stateService, presentationService, networkFeatureManager, visualDictionary, settingsModel, network,
                  ServiceDirectory.GetService<IUnitServiceSettings>(),
                  new VisualNodeCheckoutFactory(),
                  new VisualAnnotationCheckoutFactory())
        { }

        /// <summary>
        /// Stores the collaborators and then subscribes to the four triggers; each subscription is
        /// registered for disposal with this manager.
        /// </summary>
        public AnnotationResultDisplayManager(IObservable<ProfileResultEntry> data, IStateService stateService, IPresentationService presentationService,
            INetworkFeatureManager featureManager, IVisualDictionary visualDictionary, ISettingsModel settingsModel, Network network,
            IUnitServiceSettings unitServiceSettings,
            IVisualCheckoutFactory<INode> visualNodeVisualCheckoutFactory,
            IVisualCheckoutFactory<IAnnotation> visualAnnotationCheckoutFactory)
        {
            _presentationService = presentationService;
            _networkFeatureManager = featureManager;
            _visualDictionary = visualDictionary;
            _settingsModel = settingsModel;
            _network = network;
            _visualNodeVisualCheckoutFactory = visualNodeVisualCheckoutFactory;
            _visualAnnotationCheckoutFactory = visualAnnotationCheckoutFactory;

            RegisterDisposable(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, StateEventHandler));
            RegisterDisposable(new UnitSettingsChangedSubscription(unitServiceSettings, UnitSettings_SettingsChanged, false));
            // Every result entry pushed on the stream replaces _resultsData and schedules a fresh
            // update.
            RegisterDisposable(data.Subscribe(SimulationData_DataChanged));
            // Equipment deletions prune the GIS view cache so removed equipment no longer supplies
            // annotation placement.
            RegisterDisposable(new AccessorDeletedSubscription((AbstractOdtFacadeAccessor)EquipmentAccessor.GetFacadeAccessor(_odtHost.Get()),
                FacilityEquipmentAccessorOnDeleted, false));
        }
        #endregion

        #region Private Methods
        private void PopulateNodeIdToGISItemViewDict()
        {
            // Cleared first so views no longer returned by the presentation service don't survive
            // between updates; if two views share a node id, TryAdd keeps the first and ignores
            // the rest.
            _gisItemViewsForAssociatedNodes.Clear();
            _presentationService.GetGISItemViews().ToList().ForEach(x => _gisItemViewsForAssociatedNodes.TryAdd(x.AssociatedNode.DurableId, x));
        }

        /// <summary>
        /// Thread-safe property indicating whether or not the current annotation update task is not doing anything.
        /// </summary>
        internal bool IsUpdateComplete => _updateResultsTask == null || _updateResultsTask.IsCompleted;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // With disposing false only the base class cleanup runs and the managed members below
            // are left alone.
            if (!disposing)
                return;

            // Cancelling lets a running update stop at its next cancellation check before the wait
            // below.
            if (_resultDataCancellationTokenSource != null)
            {
                _resultDataCancellationTokenSource.Cancel();
                _resultDataCancellationTokenSource.Dispose();
            }

            // Blocks until the last scheduled task ends, unless it already ended cancelled, so the
            // cache is not cleared under a running update.
            if (_updateResultsTask != null && !_updateResultsTask.IsCanceled)
                _updateResultsTask.Wait();

            _gisItemViewsForAssociatedNodes?.Clear();
        }

        [SuppressMessage("ReSharper", "PossibleInvalidOperationException",
            Justification = "This is in a private method, and we use it where we are pretty sure it has a value in nullable tokenType.")]
        private static void CancelIfRequested(IVisualTransaction transaction, CancellationToken? cancellationToken)
        {
            // A null token means the caller asked for no cancellation, so nothing is checked;
            // otherwise the check goes to the token extension together with the open transaction.
            if (cancellationToken == null) return;
            cancellationToken.Value.ThrowAndAbortTransactionIfCancellationRequested(transaction);
        }

        /// <summary>
        /// Helper method for throwing an OperationCancelException if a cancellation token requests it.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <exception cref="OperationCanceledException">if the cancellation token has requested cancellation.</exception>
        private static void ThrowIfCancellationRequested(CancellationToken cancellationToken)
        {
            // Returns quietly when no cancellation was requested; otherwise
            // OperationCanceledException unwinds the update task.
            if (!cancellationToken.IsCancellationRequested)
                return;

            cancellationToken.ThrowIfCancellationRequested();
        }
        #endregion

        #region Invoking Methods

        /// <summary>
        /// Schedules a resulting update of the annotaions in a seperate task which can be cancelled, if requested.
        /// </summary>
        public void ScheduleUpdateAnnotationResults()
        {
            // Stops the previous run first so two updates don't write annotations at the same
            // time; a new source is created below either way.
            CancelResultsUpdateTask();

            // The token is captured in a local so the running task keeps its own token after a
            // later schedule replaces the field.
            _resultDataCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _resultDataCancellationTokenSource.Token;

            // The work runs on a task tied to the token, so a token cancelled before the task
            // starts keeps it from running at all.
            _updateResultsTask = Task.Factory.StartNew(() =>
            {
                DoUpdateAnnotationResults(cancellationToken);
            }, cancellationToken).ContinueWith(task =>
            {
                // The continuation rethrows when the token was cancelled, so the stored task ends
                // in the cancelled state in that case.
                cancellationToken.ThrowIfCancellationRequested();

            }, cancellationToken);
        }
        private void DoUpdateAnnotationResults(CancellationToken cancellationToken)
        {
            // Checked before the result parsing so a superseded run ends early.
            ThrowIfCancellationRequested(cancellationToken);

            var parsedResultsToPresent = GetVisibleParsedResults();

            // With nothing to show, the annotation feature is turned off and existing annotation
            // visuals are left untouched.
            if (!parsedResultsToPresent.Any())
            {
                _networkFeatureManager.UpdateAnnotationFeature(false, _settingsModel);
                return;
            }

            ThrowIfCancellationRequested(cancellationToken);

            _networkFeatureManager.UpdateAnnotationFeature(true, _settingsModel);
            // Must run before the transaction below, because AssignGISProperties reads this cache
            // for each annotation it places.
            PopulateNodeIdToGISItemViewDict();

            // The dictionary's own keys serve as the id list, so every node with results gets an
            // annotation.
            UpdateOrDoCheckOutOfVisuals(parsedResultsToPresent, parsedResultsToPresent.Keys, cancellationToken);
        }

        /// <summary>
        /// Update the results displayed either by creating or updating the annotation.
        /// </summary>
        /// <param name="associatedNodeIdToResultStringList">Value(s) to write into the annotation, per associated node</param>
        /// <param name="nodeIdList">Ids of the associated nodes</param>
        /// <param name="cancellationToken">Allows task to be aborted</param>
        private void UpdateOrDoCheckOutOfVisuals(IReadOnlyDictionary<DurableId, List<IAnnotationDisplay>> associatedNodeIdToResultStringList, IEnumerable<DurableId> nodeIdList,
            CancellationToken? cancellationToken = null)
        {
            // All clears and writes of one update happen inside this single transaction.
            using (var transaction = _visualDictionary.CreateVisualTransaction())
            {
                CancelIfRequested(transaction, cancellationToken);

                // Blanking every annotation first means a node that lost its results shows an
                // empty annotation instead of old values.
                ClearExistingAnnotationEntries(transaction);

                CancelIfRequested(transaction, cancellationToken);

                foreach (var associatedNodeId in nodeIdList)
                {
                    CancelIfRequested(transaction, cancellationToken);

                    // Ids without an entry are skipped; with the keys passed by
                    // DoUpdateAnnotationResults this test always succeeds.
                    if (associatedNodeIdToResultStringList.ContainsKey(associatedNodeId))
                        UpdateOrCheckOutAnnotation(associatedNodeId, transaction, associatedNodeIdToResultStringList[associatedNodeId]);
                }
            }
        }

        /// <summary>
        /// Update or checkout annotation
        /// </summary>
        /// <param name="associatedNodeId">Associated node Id</param>
        /// <param name="visualTransaction">Visual transaction</param>
        /// <param name="currentResults">Resulting text to display</param>
        private void UpdateOrCheckOutAnnotation(DurableId associatedNodeId, IVisualTransaction visualTransaction, IEnumerable<IAnnotationDisplay> currentResults)
        {
            INode associatedNodeVisuals;
            // A node that can't be checked out in this transaction gets no annotation.
            if (!visualTransaction.TryCheckout(associatedNodeId, _visualNodeVisualCheckoutFactory, out associatedNodeVisuals))
            {
                return;
            }

            var annotationVisualsCreated = false;
            // Returns checked out visual if already exists
            var annotationVisuals = visualTransaction.AddOrCheckoutAnnotation(associatedNodeId, _visualAnnotationCheckoutFactory, out annotationVisualsCreated);
            // Each entry is the short name padded to five characters followed by the value, e.g.
            // "P" and "12.3" give "P    12.3"; longer names are not cut. User-specified values are
            // drawn purple, others black.
            annotationVisuals.AnnotationEntries = currentResults
                .Select(x => new AnnotationEntry
                {
                    Entry = x.ShortName.PadRight(5, ' ') + x.Value,
                    Color = x.IsUserSpecified ? Color.MediumPurple : Color.Black
                }).ToImmutableList();

            // Links the annotation to the node's visual id; the node is then linked back through
            // its AnnotationId.
            annotationVisuals.NodeId = associatedNodeVisuals.Id;
            AssignGISProperties(associatedNodeId, annotationVisuals);

            // Map visuals with network
            associatedNodeVisuals.AnnotationId = annotationVisuals.Id;
        }

        /// <summary>
        /// Cancels any ongoing retrieval and inserting of the results into visuals.
        /// </summary>
        private void CancelResultsUpdateTask()
        {
            // Only a task that is still running is cancelled; a finished task's source is simply
            // replaced by the caller.
            if (_updateResultsTask == null || _resultDataCancellationTokenSource == null || _updateResultsTask.IsCompleted)
                return;

            _resultDataCancellationTokenSource.Cancel();
            _resultDataCancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Clears all existing annotation entries
        /// </summary>
        /// <param name="visualTransaction"></param>
        private void ClearExistingAnnotationEntries(IVisualTransaction visualTransaction)
        {
            // Ids come from the visual dictionary, but only those the transaction can resolve are
            // blanked.
            var existingAnnotationIds = _visualDictionary.GetAnnotationIds();
            foreach (var existingAnnotationId in existingAnnotationIds)
            {
                IAnnotation annotation;
                if (visualTransaction.TryResolve(existingAnnotationId, out annotation))
                {
                    // Entries are emptied while the annotation visuals themselves stay, and
                    // UpdateOrCheckOutAnnotation checks them out again for nodes with results.
                    annotation.AnnotationEntries = ImmutableList<AnnotationEntry>.Empty;
                }
            }
        }
        #endregion

        #region RunningMembers

        /// <summary>
        /// Retrieves a list of parsed results that should be displayed.
        /// </summary>
        /// <returns>List of annotation results</returns>
        private Dictionary<DurableId, List<IAnnotationDisplay>> GetVisibleParsedResults()
        {
            var toReturn = new Dictionary<DurableId, List<IAnnotationDisplay>>();

            var visibleResultsTable = GetVisibleResultsList();

            // No visible item types means nothing to show, so the empty dictionary returns before
            // any execution lookup.
            if (visibleResultsTable.Count == 0)
                return toReturn;

            TaskExecution orgExecution;
            NetworkSimOperation execution;

            // Results are parsed against the latest valid simulation execution; if none exists
            // nothing is shown.
            var successRetrievingLatestExecution = _presentationService.GetLatestValidExecution(out orgExecution, out execution);

            if (!successRetrievingLatestExecution)
                return toReturn;

            // Null or empty results, before data arrives or after an entry without results, also
            // yield an empty dictionary, which turns the feature off.
            if (_resultsData == null || !_resultsData.Any())
                return toReturn;

            // Maps each associated node id to its display values for the visible item types.
            return _presentationService.ParseResultsForVisibleAnnotations(_resultsData, execution, visibleResultsTable);
        }

        private Dictionary<ModelItemType, List<string>> GetVisibleResultsList()
        {
            var model = _network.Model;
            // The option query runs only when the model has an options collection; the visible
            // results table is requested either way.
            if (model.Options != null)
            {
                var boolOptionQueryCriteria = new BoolOptionAccessor.QueryCriteria
                {
                    Collection = model.Options
                };

                //Query for IDs of mapping between annotation and item visible
                FacadeAccessor.Query<BoolOption>(_network.DataSource, boolOptionQueryCriteria, new[] { OptionResourceStringIds.AnnotationItem,
                    OptionResourceStringIds.AnnotationItemValue });
            }

            return _presentationService.GetVisibleResultsTable(model);
        }
        #endregion

        #region Event Handlers

        private void SimulationData_DataChanged(ProfileResultEntry profileResultEntry)
        {
            // A null entry leaves _resultsData null, so the scheduled update finds nothing and
            // switches annotations off.
            _resultsData = profileResultEntry?.Results;
            ScheduleUpdateAnnotationResults();
        }

        private void StateEventHandler(ActionEventArgs<string, object, object> param)
        {
            // Only changes to the annotations-visibility option trigger an update; other state
            // changes are ignored.
            if (param.Key == OptionResourceStringIds.AnnotationsVisibility)
                ScheduleUpdateAnnotationResults();
        }

        private void UnitSettings_SettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            // Any unit settings change reschedules, so displayed values are rebuilt.
            ScheduleUpdateAnnotationResults();
        }

        private void AssignGISProperties(DurableId associatedNodeId, IAnnotation annotationVisuals)
        {
            GISItemView gisItemView;
            _gisItemViewsForAssociatedNodes.TryGetValue(associatedNodeId, out gisItemView);
            // A node with a cached GIS view takes its collapse state and offsets from the view's
            // annotation location.
            if (gisItemView != null)
            {
                var annotationLocation = gisItemView.AnnotationLocation;
                annotationVisuals.Collapse = annotationLocation.Collapsed;
                // Each NaN offset falls back to its default separately, e.g. XOffset NaN with
                // YOffset 4 gives (DefaultGISXOffset, 4).
                var offsetX = double.IsNaN(annotationLocation.XOffset)
                    ? AnnotationSettings.DefaultGISXOffset
                    : annotationLocation.XOffset;
                var offsetY = double.IsNaN(annotationLocation.YOffset)
                    ? AnnotationSettings.DefaultGISYOffset
                    : annotationLocation.YOffset;
                annotationVisuals.MovementOffset = new Coordinates2D<ModelCT>(offsetX, offsetY);
            }
            else
            {
                // Nodes with no cached view get the default collapse state and default offsets.
                annotationVisuals.Collapse = AnnotationSettings.DefaultCollapsed;
                annotationVisuals.MovementOffset = new Coordinates2D<ModelCT>(AnnotationSettings.DefaultGISXOffset, AnnotationSettings.DefaultGISYOffset);
            }
        }

        private void FacilityEquipmentAccessorOnDeleted(object sender, DomainObjectEventGroup domainObjectEventGroups)
        {
            // Only Equipment objects among the deleted domain objects are considered, and each
            // one's id is removed from the cache if present.
            var equipment = domainObjectEventGroups.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<Equipment>();
            foreach (var gisItemView in equipment)
            {
                if (_gisItemViewsForAssociatedNodes.ContainsKey(gisItemView.DurableId))
                {
                    _gisItemViewsForAssociatedNodes.TryRemove(gisItemView.DurableId, out var _);
                }
            }
        }
        #endregion
    }
}
