/*
 * Each stream keeps its own buffers of new result groups and branch variables, filled under
 * queueLock by the Enqueue methods. PrepareNotifications replaces each non-empty buffer with an
 * empty one and returns deferred actions that raise BranchVariablesAdded and GroupsAdded with the
 * batch. These actions come after the base class's actions, with branch variables before groups.
 * Dispose replaces the buffers and drops all subscribers.
 */
using Velroren.Production.Engineering.Model.Infrastructure;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// The constructor copies the variables into an array, so later changes to the source
    /// collection do not change what handlers receive.
    /// </summary>
    public class VariablesAddedEventArgs : EventArgs
    {
        private readonly KeyValuePair<string, ResultVariableInfo>[] _variables;

        public IEnumerable<KeyValuePair<string, ResultVariableInfo>> Variables => _variables;

        public VariablesAddedEventArgs(IEnumerable<KeyValuePair<string, ResultVariableInfo>> variables)
        {
            _variables = variables.ToArray();
        }
    }
    public class SystemAnalysisResultStream : SingleBranchResultStream
    {
        public event EventHandler<GroupsAddedEventArgs> GroupsAdded;
        public event EventHandler<VariablesAddedEventArgs> BranchVariablesAdded;

        #region Fields

        private Dictionary<string, ResultVariableInfo> _branchVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();
        private List<ResultGroup> _groupsAddedQueue = new List<ResultGroup>();

        #endregion
        #region Overrides
        /// <summary>
        /// Only an explicit dispose replaces the buffers and removes the handlers; the base cleanup
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Interlocked.Exchange(ref _groupsAddedQueue, new List<ResultGroup>());
                Interlocked.Exchange(ref _branchVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
                GroupsAdded = null;
                BranchVariablesAdded = null;              
            }
            base.Dispose(disposing);
        }

        public override IEnumerable<Action> PrepareNotifications()
        {
            foreach (var notification in base.PrepareNotifications())
                yield return notification;

            // Because this is an iterator, each swap happens only when enumeration reaches it. The
            // swapped-out collection is captured by the action, so items enqueued after the swap
            // go into the next batch. An empty batch produces no action.
            var branchVariablesAddedQueueCapture = SwapQueue(ref _branchVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
            if (branchVariablesAddedQueueCapture.Count > 0)
                yield return () => OnBranchVariablesAdded(new VariablesAddedEventArgs(branchVariablesAddedQueueCapture));

            var groupsAddedQueueCapture = SwapQueue(ref _groupsAddedQueue, new List<ResultGroup>());
            if (groupsAddedQueueCapture.Count > 0)
                yield return () => OnGroupsAdded(new GroupsAddedEventArgs(groupsAddedQueueCapture));
        }

        public void EnqueueBranchVariable(string variableKey, ResultVariableInfo variable)
        {
            // Assigning by key replaces the earlier entry: enqueuing "P" twice before a swap
            // leaves one entry holding the second value.
            lock (queueLock) _branchVariablesAddedQueue[variableKey] = variable;
        }
        public void EnqueueGroup(ResultGroup group)
        {
            // Unlike the variables, groups are appended, so order and repeats are kept.
            lock (queueLock) _groupsAddedQueue.Add(group);
        }

        #endregion

        #region Events

        private void OnBranchVariablesAdded(VariablesAddedEventArgs l) => SendNotifications(BranchVariablesAdded, l);
        private void OnGroupsAdded(GroupsAddedEventArgs x) => SendNotifications(GroupsAdded, x);
        #endregion
    }
}
