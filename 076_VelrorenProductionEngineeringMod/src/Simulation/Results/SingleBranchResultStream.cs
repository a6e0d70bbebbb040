/*
 * Collects simulation result changes (cases, nodes, profiles and their variables) into per-kind
 * queues and later turns them into batched notification actions. Producers call the Enqueue
 * methods, which add to the current queues under the shared queueLock. PrepareNotifications yields
 * the base class's actions first. It then, for each queue in a fixed order, swaps in an empty
 * collection and yields one action that raises the matching event with the swapped-out batch.
 * Dispose drops the pending case queues and detaches every subscriber.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  public class SingleBranchResultStream : OperationResultStream, IProfileResultStream
  {
    #region Event queues
    /// <summary>
    /// A list, so the same case enqueued twice between batches is reported twice, in enqueue order.
    /// </summary>
    private List<ResultCase> casesAddedQueue = new List<ResultCase>();
    /// <summary>
    /// Keyed by variable key: enqueuing the same key again replaces the earlier entry, so each key
    /// appears at most once per batch.
    /// </summary>
    private Dictionary<string, ResultVariableInfo> caseVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();
    /// <summary>
    /// A set, so a node updated several times between batches is reported once.
    /// </summary>
    private HashSet<ResultNode> nodesUpdatedQueue = new HashSet<ResultNode>();
    private Dictionary<string, ResultVariableInfo> nodeVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();
    /// <summary>
    /// Keyed by profile name; two adds of profile "A" before a flush report only the later
    /// instance.
    /// </summary>
    private Dictionary<string, ResultProfile> profilesAddedQueue = new Dictionary<string, ResultProfile>();
    private Dictionary<string, ResultProfile> profilesUpdatedQueue = new Dictionary<string, ResultProfile>();
    private Dictionary<string, ResultVariableInfo> profileVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();
    #endregion

    public event EventHandler<CasesAddedEventArgs> CasesAdded;

    /// <summary>
    /// Event which informs the client that variables have been added to the model & will provide a list of added variables.
    /// </summary>
    public event EventHandler<VariablesAddedEventArgs> CaseVariablesAdded;

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Replacing the queues with empty ones discards the pending cases and case variables, so
        // no later batch delivers them.
        Interlocked.Exchange(ref casesAddedQueue, new List<ResultCase>());
        Interlocked.Exchange(ref caseVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());

        // The yielded lambdas read these event fields when they run, so actions prepared before
        // disposal but run afterwards see null handlers.
        CasesAdded = null;
        CaseVariablesAdded = null;
        NodeVariablesAdded = null;
        NodesUpdated = null;
        ProfileVariablesAdded = null;
        ProfilesAdded = null;
        ProfilesUpdated = null;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// As an iterator, this method runs lazily. Each queue is swapped out only when enumeration
    /// reaches it, and an enumeration stopped early leaves the remaining queues pending for the
    /// next call.
    /// </summary>
    public override IEnumerable<Action> PrepareNotifications()
    {
      foreach (var action in base.PrepareNotifications())
      {
        yield return action;
      }

      // The captured collection is detached from the field, so enqueues made after the swap land
      // in the fresh collection and do not change the batch this action sends.
      var caseVariablesAddedQueueCapture = SwapQueue(ref caseVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
      // An empty queue yields no action, so subscribers never receive an empty batch.
      if (caseVariablesAddedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(CaseVariablesAdded, new VariablesAddedEventArgs(caseVariablesAddedQueueCapture));
        };
      }

      var casesAddedQueueCapture = SwapQueue(ref casesAddedQueue, new List<ResultCase>());
      if (casesAddedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(CasesAdded, new CasesAddedEventArgs(casesAddedQueueCapture));
        };
      }

      // Node updates are sent after case variables and cases, and before node variables and
      // profiles, following the order of these blocks.
      var nodesUpdatedQueueCapture = SwapQueue(ref nodesUpdatedQueue, new HashSet<ResultNode>());
      if (nodesUpdatedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(NodesUpdated, new NodesAddedEventArgs(nodesUpdatedQueueCapture));
        };
      }

      var nodeVariablesAddedQueueCapture = SwapQueue(ref nodeVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
      if (nodeVariablesAddedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(NodeVariablesAdded, new VariablesAddedEventArgs(nodeVariablesAddedQueueCapture));
        };
      }

      var profilesAddedQueueCapture = SwapQueue(ref profilesAddedQueue, new Dictionary<string, ResultProfile>());
      if (profilesAddedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(ProfilesAdded, new ProfilesAddedEventArgs(profilesAddedQueueCapture));
        };
      }

      var profilesUpdatedQueueCapture = SwapQueue(ref profilesUpdatedQueue, new Dictionary<string, ResultProfile>());
      if (profilesUpdatedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(ProfilesUpdated, new ProfilesAddedEventArgs(profilesUpdatedQueueCapture));
        };
      }

      var profileVariablesAddedQueueCapture = SwapQueue(ref profileVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
      if (profileVariablesAddedQueueCapture.Count > 0)
      {
        yield return () =>
        {
          SendNotifications(ProfileVariablesAdded, new VariablesAddedEventArgs(profileVariablesAddedQueueCapture));
        };
      }
    }

    public void EnqueueCase(ResultCase caseResult)
    {
      // Every Enqueue method takes the same queueLock, which serialises producers writing to the
      // queues.
      lock (queueLock) casesAddedQueue.Add(caseResult);
    }

    public void EnqueueCaseVariable(string variableKey, ResultVariableInfo variable)
    {
      lock (queueLock) caseVariablesAddedQueue[variableKey] = variable;
    }

    public void EnqueueNode(ResultNode node)
    {
      lock (queueLock) nodesUpdatedQueue.Add(node);
    }

    public void EnqueueNodeVariable(string variableKey, ResultVariableInfo variable)
    {
      lock (queueLock) nodeVariablesAddedQueue[variableKey] = variable;
    }

    public void EnqueueProfileAdded(ResultProfile profile)
    {
      // Indexer assignment keeps only the latest profile per name, and a null Name throws
      // ArgumentNullException from the dictionary.
      lock (queueLock) profilesAddedQueue[profile.Name] = profile;
    }

    public void EnqueueProfileUpdated(ResultProfile profile)
    {
      lock (queueLock) profilesUpdatedQueue[profile.Name] = profile;
    }

    public void EnqueueProfileVariable(string variableKey, ResultVariableInfo variable)
    {
      lock (queueLock) profileVariablesAddedQueue[variableKey] = variable;
    }

    #region Node result stream

    /// <summary>
    /// Event generated when a node has been updated.
    /// </summary>
    public event EventHandler<NodesAddedEventArgs> NodesUpdated;

    /// <summary>
    /// Event which informs the client that variables have been added to the model & will provide a list of added variables.
    /// </summary>
    public event EventHandler<VariablesAddedEventArgs> NodeVariablesAdded;

    #endregion

    #region Profile result stream

    /// <inheritdoc/>
    public event EventHandler<ProfilesAddedEventArgs> ProfilesAdded;

    /// <inheritdoc/>
    public event EventHandler<ProfilesAddedEventArgs> ProfilesUpdated;

    /// <inheritdoc/>
    public event EventHandler<VariablesAddedEventArgs> ProfileVariablesAdded;

    #endregion
  }
}
