/*
 * Publishes the results of the latest network-simulation task execution of the open study to Rx
 * subscribers. It refreshes that publication when the study changes, when a simulation operation
 * finishes, or when the current execution's results are cleared. Every trigger goes through
 * uiUpdateQueue: handlers enqueue a TaskExecution or null, and the queue hands batches to
 * OnDeferredUpdate, which keeps only the last entry. The chosen execution is queried with this
 * instance's criteria, its flow directions are cached, and a ProfileResultEntry is pushed, while
 * null pushes a cleared state. Nothing is published until Connect is called, and Dispose drops
 * every subscription made there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
  /// <summary>
  /// The ProfileResultService provides notifications for profile results and manages the lifetime
  /// of the supplied criteria.
  /// </summary>
  public class ProfileResultService : IProfileResultService
  {

    #region Properties and Indexers

    /// <summary>
    /// Static and left at defaults, so all instances and all queries share the same table and array
    /// criteria.
    /// </summary>
    private static readonly TabularDataItemAccessor.QueryCriteria tableCriteria = new TabularDataItemAccessor.QueryCriteria();
    private static readonly ArrayDimensionAccessor.QueryCriteria arrayCriteria = new ArrayDimensionAccessor.QueryCriteria();
    private readonly ResultAccessor.QueryCriteria resultCriteria;
    /// <summary>
    /// Null for the branch-set services; the annotation service uses it to restrict scalar items by
    /// name.
    /// </summary>
    private readonly UnstructureDataItemAccessor.QueryCriteria scalarCriteria;
    private readonly IOperationService operationService;
    private readonly IResultService resultService;
    private readonly IStudyService studyService;
    /// <summary>
    /// Collects executions from every trigger; the flag given to the constructor decides whether it
    /// delivers them synchronously.
    /// </summary>
    private readonly DeferredQueue<TaskExecution> uiUpdateQueue;
    private readonly WorkspaceDataRoot workspace;
    private readonly IResultFlowDirectionsCache resultFlowDirectionsCache;
    /// <summary>
    /// Instance id of the study used for the last lookup, compared in HandleCurrentStudyChanged to
    /// skip refreshes; null when no study was open.
    /// </summary>
    private string openStudyId;
    /// <summary>
    /// Instance id of the execution currently published, or null; HandleResultsChanged refreshes
    /// only when this id's task is cleared.
    /// </summary>
    private string resultId;
    /// <summary>
    /// Stream handed to subscribers; each refresh sends it either a ProfileResultEntry or null.
    /// </summary>
    private readonly System.Reactive.Subjects.Subject<ProfileResultEntry> inner = new System.Reactive.Subjects.Subject<ProfileResultEntry>();
    private readonly System.Reactive.Disposables.CompositeDisposable compositeDisposable = new System.Reactive.Disposables.CompositeDisposable();
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Builds a service whose result query covers the branch and branch-set flow, friction,
    /// geometry and equipment types, joined with pipes into one ResultType. It has no scalar
    /// criteria, and each refresh fills and clears the shared flow-direction cache.
    /// </summary>
    public static ProfileResultService CreateBranchSetProfileResultService(WorkspaceDataRoot workspace, bool executeUpdateQueueSynchronously = false)
    {
      var resultCriteria = new ResultAccessor.QueryCriteria() { ResultType = "SegmentFlow|BranchFlow|TotalFlow|IpfInlet|IpfOutlet|IpfDiverterLink|BranchFriction|SegmentFriction|BranchLength|BranchEquip|BranchInclination|BranchMitred|BranchIsConduit|BranchTotalRoughness|BranchDeratingFactor|BranchIsSharedChoke|BranchEquipLossCoeff|BranchFlowThroughEquip|BranchSetSegmentFlow|BranchSetSegmentFriction|BranchSetTotalFlow|BranchSetTotalFriction|BranchSetSegmentLength|BranchSetSegmentWallSurfaceRoughness|BranchSetSegmentAdditionalHeight|BranchSetSegmentHeightDiff|BranchSetTotalHeightDiff|BranchSetSegmentInclination|BranchSetSegmentDeratingFactor|BranchSetSegmentPipelineDerateValve|BranchSetSegmentIsChokeManifold|BranchSetSegmentIsChoke" };
      return new ProfileResultService(resultCriteria, null, workspace, Velroren.Production.Engineering.Common.Results.ResultFlowDirectionsCache.Instance, executeUpdateQueueSynchronously);
    }

    /// <summary>
    /// Same query as the other overload, but the caller supplies the operation, result and study
    /// services instead of having them resolved from ServiceDirectory.
    /// </summary>
    public static ProfileResultService CreateBranchSetProfileResultService(WorkspaceDataRoot workspace, bool executeUpdateQueueSynchronously, IOperationService operationService, IResultService resultService, IStudyService studyService)
    {
      var resultCriteria = new ResultAccessor.QueryCriteria()
      {
        ResultType =
          "SegmentFlow|BranchFlow|TotalFlow|IpfInlet|IpfOutlet|IpfDiverterLink|BranchFriction|SegmentFriction|BranchLength|BranchEquip|BranchInclination|BranchMitred|BranchIsConduit|"
          + "BranchTotalRoughness|BranchDeratingFactor|BranchIsSharedChoke|BranchEquipLossCoeff|BranchFlowThroughEquip|BranchSetSegmentFlow|BranchSetSegmentFriction|BranchSetTotalFlow|"
          + "BranchSetTotalFriction|BranchSetSegmentLength|BranchSetSegmentWallSurfaceRoughness|BranchSetSegmentAdditionalHeight|BranchSetSegmentHeightDiff|BranchSetTotalHeightDiff|"
          + "BranchSetSegmentInclination|BranchSetSegmentDeratingFactor|BranchSetSegmentPipelineDerateValve|BranchSetSegmentIsChokeManifold|BranchSetSegmentIsChoke"
      };
      return new ProfileResultService(resultCriteria, null, workspace, executeUpdateQueueSynchronously, operationService, resultService, studyService, Velroren.Production.Engineering.Common.Results.ResultFlowDirectionsCache.Instance);
    }

    /// <summary>
    /// Queries "LocationCustom" results plus scalar items whose names come from AnnotationResults.
    /// It gets its own NullResultFlowDirectionsCache, so its refreshes never clear or fill the
    /// shared cache used by the branch-set services.
    /// </summary>
    public static ProfileResultService CreateAnnotationResultService(WorkspaceDataRoot workspace, bool executeUpdateQueueSynchronously = false)
    {
      var resultCriteria = new ResultAccessor.QueryCriteria() { ResultType = "LocationCustom" };
      var scalarCriteria = new UnstructureDataItemAccessor.QueryCriteria { Name = new QueryConstraint<String>(AnnotationResults.GetResultTypeQueryList()) };
      return new ProfileResultService(resultCriteria, scalarCriteria,
                                             workspace, new NullResultFlowDirectionsCache(), executeUpdateQueueSynchronously);
    }

    /// <summary>
    /// Resolves the operation service registered for NetworkSimOperation, plus the result and study
    /// services, from ServiceDirectory.
    /// </summary>
    internal ProfileResultService(ResultAccessor.QueryCriteria resultCriteria,
                                          UnstructureDataItemAccessor.QueryCriteria scalarCriteria,
                                          WorkspaceDataRoot workspace,
                                          IResultFlowDirectionsCache resultFlowDirectionsCache,
                                          bool executeUpdateQueueSynchronously)
      : this(resultCriteria, scalarCriteria, workspace, executeUpdateQueueSynchronously,
        ServiceDirectory.GetService<IOperationService>(typeof(NetworkSimOperation)), ServiceDirectory.GetService<IResultService>(),
          ServiceDirectory.GetService<IStudyService>(), resultFlowDirectionsCache)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileResultService"/> class.
    /// </summary>
    /// <param name="resultCriteria">
    /// The criteria used to query for profile results.
    /// </param>
    /// <param name="workspace">
    /// The workspace containing the profiles.
    /// </param>
    /// <param name="operationService">
    /// The service used to determine when a task has finished executing.
    /// </param>
    /// <param name="resultService">
    /// The service used to query for results.
    /// </param>
    /// <param name="studyService">The study service.</param>
    internal ProfileResultService(ResultAccessor.QueryCriteria resultCriteria,
                                          UnstructureDataItemAccessor.QueryCriteria scalarCriteria,
                                          WorkspaceDataRoot workspace,
                                          bool executeUpdateQueueSynchronously,
                                          IOperationService operationService,
                                          IResultService resultService,
                                          IStudyService studyService,
                                          IResultFlowDirectionsCache resultFlowDirectionsCache)
    {
      this.resultCriteria = resultCriteria;
      this.scalarCriteria = scalarCriteria;
      this.resultService = resultService;
      this.workspace = workspace;
      this.operationService = operationService;
      this.studyService = studyService;
      this.resultFlowDirectionsCache = resultFlowDirectionsCache;
      this.uiUpdateQueue = new DeferredQueue<TaskExecution>(executeUpdateQueueSynchronously);
    }

    /// <summary>
    /// Releases all resources used by the <see cref="ProfileResultService"/>.
    /// </summary>
    public void Dispose()
    {
      this.compositeDisposable.Dispose();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Connect this instance.
    /// </summary>
    public void Connect()
    {
      // Subscribed first so that the enqueue made by UpdateLatestProfileResult below, and by every
      // later handler, reaches OnDeferredUpdate.
      this.compositeDisposable.Add(this.uiUpdateQueue.Subscribe(this.OnDeferredUpdate));

      this.compositeDisposable.Add(new CurrentStudyChangedSubscription(this.studyService, this.HandleCurrentStudyChanged, false));

      this.compositeDisposable.Add(new OperationFinishedSubscription(this.operationService, this.HandleOperationFinished, true));

      this.compositeDisposable.Add(new ResultsChangedSubscription(this.resultService, this.HandleResultsChanged, false));

      // Seeds subscribers with the current state instead of waiting for the first event.
      this.UpdateLatestProfileResult();
    }

    private void HandleResultsChanged(object sender, ResultsChangedEventArgs t)
    {
      // Does nothing when no tasks were cleared or when no execution is published.
      if(!t.TasksCleared.Any() || string.IsNullOrEmpty(this.resultId))
      {
        return;
      }

      // Refreshes only if the published execution is among the cleared tasks; clearing other
      // executions leaves the current entry in place.
      if(t.TasksCleared.Select(o => o.DurableId.Instance).Contains(this.resultId))
      {
        this.UpdateLatestProfileResult();
      }
    }

    public IDisposable Subscribe(IObserver<ProfileResultEntry> observer)
    {
      return this.inner.Subscribe(observer);
    }

    /// <summary>
    /// Plain-callback overload with no error or completion handler.
    /// </summary>
    public IDisposable Subscribe(Action<ProfileResultEntry> onNext)
    {
      return this.inner.Subscribe(onNext);
    }

    private void HandleCurrentStudyChanged(object sender, EventArgs e)
    {
      // Refreshes unless the open study is the one used last time. For example, a recorded id "A"
      // with study "A" still open does nothing, while a switch to "B", a closed study, or no
      // earlier lookup each trigger a refresh.
      if (this.openStudyId == null || this.workspace.OpenStudy == null || !this.openStudyId.Equals(this.workspace.OpenStudy.DurableId.Instance))
      {
        UpdateLatestProfileResult();
      }
    }

    private void HandleOperationFinished(object o, OperationStatusEventArgs v)
    {
      // Operations with an invalid status are ignored.
      if (!v.Status.IsValid)
      {
        return;
      }
      
      // If the result is not a TaskExecution, the cast yields null, and the next delivery
      // publishes null, clearing subscribers.
      uiUpdateQueue.Enqueue(v.Status.Result as TaskExecution);
    }

    private void OnDeferredUpdate(IEnumerable<TaskExecution> d)
    {
      // Only the most recent execution in a batch is processed, so several finished operations
      // collapse into one refresh; an empty batch gives null and publishes a cleared state.
      var latestExecution = d.LastOrDefault();
      this.UpdateLatestProfileResult(latestExecution);
    }

    private void UpdateLatestProfileResult()
    {     
      // With no open study, the recorded id is reset and null is queued so subscribers clear.
      if (this.workspace.OpenStudy == null)
      {
        this.openStudyId = null;
        this.uiUpdateQueue.Enqueue(null);
        return;
      }
      this.openStudyId = this.workspace.OpenStudy.DurableId.Instance;
      // Looks up the network-simulation task executions that belong to the open study.
      var taskAccessor = new TaskExecutionAccessor.QueryCriteria() { Type = ResultConstants.NetworkSimulationTaskName, Study = this.workspace.OpenStudy };
      IList<TaskExecution> execution = this.workspace.DataSource.Query<TaskExecution>(taskAccessor);
      if (execution == null || execution.Count == 0)
      {
        this.uiUpdateQueue.Enqueue(null);
        return;
      }

      // Takes the execution with the greatest Id as the latest; for example, Ids 3, 7 and 5 give
      // 7.
      var latestExecution = execution.OrderBy(x => x.Id).Last();
      this.uiUpdateQueue.Enqueue(latestExecution);
    }
    
    private void UpdateLatestProfileResult(TaskExecution taskExecution)
    {
      // Cleared before anything else, so the previous execution's flow directions never survive a
      // refresh, including one that publishes null.
      this.resultFlowDirectionsCache.ClearFlowDirections();

      if (taskExecution == null)
      {
        this.resultId = null;
        this.inner.OnNext(null);
        return;
      }

      // Combines this instance's result and scalar criteria with the shared table and array
      // criteria.
      var results = this.resultService.Query(taskExecution, resultCriteria,
                                             this.scalarCriteria, tableCriteria, arrayCriteria);

      this.resultId = taskExecution.DurableId.Instance;

      // Filled before OnNext, so subscribers that read flow directions while handling the entry
      // see this execution's values.
      this.resultFlowDirectionsCache.CacheFlowDirections(results, taskExecution.DataSource.Id);

      var profileResult = new ProfileResultEntry(taskExecution.DurableId, results);
      this.inner.OnNext(profileResult);
    }


    #endregion

  }
}
