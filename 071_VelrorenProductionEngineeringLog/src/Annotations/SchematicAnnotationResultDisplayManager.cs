/*
 * Keeps result annotations on a diagram layer in step with the latest profile results. New result
 * data (once node info is ready), a change to the results-annotations state key, a unit-settings
 * change, or node info turning ready each call ScheduleUpdateAnnotationResults. That call cancels
 * any update still running and starts a background task. The task builds a per-item dictionary of
 * visible results, then removes every annotation object and adds fresh ones inside a single canvas
 * transaction. All canvas and layer work is marshalled through the dispatcher, while lookups and
 * result parsing run on the background thread.
 */
using Northwoods.Go;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.LogicalNetwork.Annotations
{
#pragma warning disable CA1001
    /// <summary>
    /// The constructor's four subscriptions are handed to RegisterDisposable; the Dispose override
    /// below tears down the annotations itself.
    /// </summary>
    internal class SchematicAnnotationResultDisplayManager : DisposableBase
    {
        private readonly Canvas _canvas;
        private readonly IDispatcher _dispatcher;
        private readonly GoLayer _annotationLayer;
        private readonly Network _network;
        private readonly INetworkLayoutService _networkLayoutService;
        private readonly INodeInfoProvider _nodeInfoProvider;
        private readonly IPresentationService _presentationService;

        /// <summary>
        /// Maps each item id to the annotation object shown for it; read by the public methods and
        /// by the background task, and filled or cleared only inside dispatcher calls.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, GoAnnotationObject> _annotationObjectsDictionary = [];

        /// <summary>
        /// Replaced by every ScheduleUpdateAnnotationResults call; its token is captured by that
        /// call's task.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// The latest results from the data stream; null when the entry is null, which makes the
        /// next update clear all annotations.
        /// </summary>
        private ICollection<Result> _results;
        /// <summary>
        /// Holds the continuation task, so CancelRunningTask's IsCompleted check reflects the whole
        /// update chain.
        /// </summary>
        private Task _updateAnnotationResultsTask;
        public SchematicAnnotationResultDisplayManager(
            IObservable<ProfileResultEntry> data,
            IStateService stateService,
            IPresentationService presentationService,
            Network network,
            IUnitServiceSettings unitServiceSettings,
            INetworkLayoutService networkLayoutService,
            INodeInfoProvider nodeInfoProvider,
            Canvas canvas,
            GoLayer annotationLayer,
            DispatcherWrapper dispatcherWrapper)
        {
            _presentationService = presentationService;
            _network = network;
            _networkLayoutService = networkLayoutService;
            _nodeInfoProvider = nodeInfoProvider;
            _canvas = canvas;
            _dispatcher = dispatcherWrapper;
            _annotationLayer = annotationLayer;
            RegisterDisposable(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateServiceChanged));
            RegisterDisposable(new UnitSettingsChangedSubscription(unitServiceSettings, OnUnitSettingsChanged, false));
            RegisterDisposable(new NodeInfoIsReadyChangedChangedSubscription(_nodeInfoProvider, OnIsReadyChanged, false));
            // The subscription's disposable is registered like the others, so results stop
            // arriving once the manager is disposed.
            RegisterDisposable(data.Subscribe(NextProfileResultData));
        }
        /// <summary>
        /// Cancels first so a background update cannot add objects after the layer is cleared, then
        /// removes everything inside one transaction.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CancelRunningTask();
            BeginUpdate();
            RemoveAnnotationObjects();
            EndUpdate();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Only detaches the object from the layer; the dictionary entry stays, so
        /// UpdateAnnotationLabel still finds it and the next full update disposes it. Unknown ids
        /// and objects already off the layer are ignored.
        /// </summary>
        public void RemoveAnnotation(DurableId durableId)
        {
            if (!_annotationObjectsDictionary.ContainsKey(durableId))
            {
                return;
            }

            GoAnnotationObject goAnnotation = _annotationObjectsDictionary[durableId];
            if (!_annotationLayer.Contains(goAnnotation))
            {
                return;
            }

            BeginUpdate();
            _annotationLayer.Remove(goAnnotation);
            EndUpdate();
        }
        /// <summary>
        /// Re-reads the item's current name and pushes it into the existing annotation title; ids
        /// with no annotation are ignored.
        /// </summary>
        public void UpdateAnnotationLabel(DurableId durableId)
        {
            if (!_annotationObjectsDictionary.ContainsKey(durableId))
            {
                return;
            }

            GoAnnotationObject goAnnotation = _annotationObjectsDictionary[durableId];
            string name = FacadeAccessor.Resolve<NamedItem>(durableId).Name;
            goAnnotation.UpdateTitle(name);
        }
        /// <summary>
        /// Counterpart of EndUpdate for failure or cancellation: rolls the transaction back instead
        /// of finishing it, but still ends the canvas update and restores the cursor.
        /// </summary>
        private void AbortUpdate()
        {
            _dispatcher.Invoke(() =>
            {
                _canvas.Document.AbortTransaction();
                _canvas.EndUpdate();
                _canvas.DefaultCursor = System.Windows.Forms.Cursors.Default;
            });
        }
        /// <summary>
        /// Items with no diagram node are skipped.
        /// </summary>
        private void AddOrUpdateAnnotation(DurableId durableId, IEnumerable<IAnnotationDisplay> equipmentAnnotationDisplays)
        {
            NodeBase node = _nodeInfoProvider.GetNode(durableId);
            if (node == null)
            {
                return;
            }

            // On first display a location with the default schematic offsets and collapsed state
            // is stored through the layout service, so later rebuilds reuse the saved location.
            AnnotationLocation annotationLocation = _networkLayoutService.GetAnnotationLocation(durableId);
            if (annotationLocation == null)
            {
                annotationLocation = _networkLayoutService.SetAnnotationLocation(
                    durableId,
                    AnnotationSettings.DefaultSchematicXOffset,
                    AnnotationSettings.DefaultSchematicYOffset,
                    AnnotationSettings.DefaultCollapsed);
            }
            // The name is resolved on the calling thread; only object creation and the layer add
            // run on the dispatcher.
            string name = FacadeAccessor.Resolve<NamedItem>(durableId).Name;
            _dispatcher.Invoke(() =>
            {
                GoAnnotationObject goAnnotationObject = new GoAnnotationObject(node, name, equipmentAnnotationDisplays, annotationLocation);
                // Indexer assignment replaces any object already stored for this id.
                _annotationObjectsDictionary[durableId] = goAnnotationObject;
                _annotationLayer.Add(goAnnotationObject);
            });
        }
        /// <summary>
        /// Each call must be closed by EndUpdate or AbortUpdate, or the canvas stays in update mode
        /// with the wait cursor.
        /// </summary>
        private void BeginUpdate()
        {
            _dispatcher.Invoke(() =>
            {
                _canvas.DefaultCursor = System.Windows.Forms.Cursors.WaitCursor;
                _canvas.BeginUpdate();
                _canvas.Document.StartTransaction();
            });
        }
        /// <summary>
        /// Does nothing when no task was started or it already finished; otherwise signals
        /// cancellation and disposes the source, which the caller then replaces.
        /// </summary>
        private void CancelRunningTask()
        {
            if (_cancellationTokenSource == null || _updateAnnotationResultsTask == null || _updateAnnotationResultsTask.IsCompleted)
            {
                return;
            }

            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
        }
        /// <summary>
        /// Disposes each object's control, detaches it from the layer if still attached, then
        /// empties the dictionary, all in one dispatcher call.
        /// </summary>
        private void RemoveAnnotationObjects()
        {
            _dispatcher.Invoke(() =>
            {
                _annotationObjectsDictionary.Values.ToList().ForEach(i =>
                {
                    i.DisposeControl();
                    if (_annotationLayer.Contains(i))
                    {
                        _annotationLayer.Remove(i);
                    }
                });
                _annotationObjectsDictionary.Clear();
            });
        }
        /// <summary>
        /// Rebuilds from scratch: everything is removed, then only ids with a non-empty list are
        /// added. The token is checked before each id. On cancellation ThrowIfCancellationRequested
        /// has already called AbortUpdate, so the filter keeps the catch from aborting twice. Other
        /// exceptions abort and rethrow. EndUpdate runs only on success.
        /// </summary>
        private void DisplayAnnotations(
            IReadOnlyDictionary<DurableId, List<IAnnotationDisplay>> annotations,
            IEnumerable<DurableId> durableIds,
            CancellationToken? token = null)
        {
            BeginUpdate();
            try
            {
                RemoveAnnotationObjects();
                foreach (DurableId durableId in durableIds)
                {
                    if (token != null)
                    {
                        ThrowIfCancellationRequested(token.Value);
                    }

                    if (annotations.ContainsKey(durableId) && annotations[durableId].Any())
                    {
                        AddOrUpdateAnnotation(durableId, annotations[durableId]);
                    }
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                AbortUpdate();
                throw;
            }
            EndUpdate();
        }
        private void EndUpdate()
        {
            _dispatcher.Invoke(() =>
            {
                _canvas.Document.FinishTransaction("Updated annotations");
                _canvas.EndUpdate();
                _canvas.DefaultCursor = System.Windows.Forms.Cursors.Default;
            });
        }
        /// <summary>
        /// Returns an empty dictionary when there is no network, no visible result types, no valid
        /// execution or no results. The caller treats empty as a reason to clear all annotations.
        /// For example, a null result entry sets _results to null, so every annotation is removed.
        /// </summary>
        private Dictionary<DurableId, List<IAnnotationDisplay>> GetAnnotationDictionary()
        {
            Dictionary<DurableId, List<IAnnotationDisplay>> annotationDictionary = [];
            if (_network == null)
            {
                return annotationDictionary;
            }

            Dictionary<ModelItemType, List<string>> visibleResultTypesByEquipType = GetVisibleResultTypesByEquipType();
            if (visibleResultTypesByEquipType.Count == 0)
            {
                return annotationDictionary;
            }

            if (!_presentationService.GetLatestValidExecution(out TaskExecution execution, out NetworkSimOperation networkSimOperation))
            {
                return annotationDictionary;
            }

            if (_results == null || !_results.Any())
            {
                return annotationDictionary;
            }

            // The network simulation operation from the latest valid execution decides how the
            // stored results are parsed.
            return _presentationService.ParseResultsForVisibleAnnotations(_results, networkSimOperation, visibleResultTypesByEquipType);
        }
        private Dictionary<ModelItemType, List<string>> GetVisibleResultTypesByEquipType()
        {
            Model.StandardDomain.Model model = _network.Model;
            if (model.Options != null)
            {
                FacadeAccessor.Query(
                    _network.DataSource,
                    new BoolOptionAccessor.QueryCriteria
                    {
                        Collection = model.Options
                    },
                    BoolOptionAccessor.Names.Name, BoolOptionAccessor.Names.Value
                );
            }

            // The table maps each model item type to the result names that should be visible.
            return _presentationService.GetVisibleResultsTable(model);
        }
        private void NextProfileResultData(ProfileResultEntry newData)
        {
            // Results are stored even when node info is not ready, so OnIsReadyChanged can display
            // them later.
            _results = newData?.Results;
            if (!_nodeInfoProvider.IsReady)
            {
                return;
            }
            ScheduleUpdateAnnotationResults();
        }
        private void OnStateServiceChanged(ActionEventArgs<string, object, object> e)
        {
            // Only this state key triggers a rebuild; other keys are ignored.
            if (e.Key == "topic://ResultsAnnotations")
            {
                ScheduleUpdateAnnotationResults();
            }
        }
        private void OnUnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            ScheduleUpdateAnnotationResults();
        }
        /// <summary>
        /// Each call supersedes the previous one, so a burst of triggers leaves only the latest
        /// update running.
        /// </summary>
        private void ScheduleUpdateAnnotationResults()
        {
            CancelRunningTask();
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = _cancellationTokenSource.Token;
            _updateAnnotationResultsTask = Task.Factory.StartNew(() =>
            {
                UpdateAnnotationResults(token);
            }, token)
            .ContinueWith(task =>
            {
                // The token is passed to the task and to the continuation, and the continuation
                // throws once it is cancelled, so a superseded update ends in the Canceled state.
                token.ThrowIfCancellationRequested();
            }, token);
        }
        /// <summary>
        /// Calls AbortUpdate before throwing, so cancelling inside DisplayAnnotations rolls back
        /// the open transaction.
        /// </summary>
        private void ThrowIfCancellationRequested(CancellationToken token)
        {
            if (!token.IsCancellationRequested)
            {
                return;
            }

            AbortUpdate();
            token.ThrowIfCancellationRequested();
        }
        /// <summary>
        /// Cancellation is checked before building the dictionary and again after it, because
        /// parsing can take long enough for a newer trigger to arrive.
        /// </summary>
        private void UpdateAnnotationResults(CancellationToken token)
        {
            ThrowIfCancellationRequested(token);
            Dictionary<DurableId, List<IAnnotationDisplay>> annotationDictionary = GetAnnotationDictionary();
            // With nothing to show, existing annotations are cleared in their own transaction.
            if (!annotationDictionary.Any())
            {
                BeginUpdate();
                RemoveAnnotationObjects();
                EndUpdate();
                return;
            }

            ThrowIfCancellationRequested(token);

            DisplayAnnotations(annotationDictionary, annotationDictionary.Keys, token);
        }

        /// <summary>
        /// Only a change to ready triggers an update; a change to not ready does nothing.
        /// </summary>
        private void OnIsReadyChanged(object sender, System.EventArgs e)
        {
            if(_nodeInfoProvider.IsReady)
            {
                ScheduleUpdateAnnotationResults();
            }
        }
    }
#pragma warning restore CA1001
}
