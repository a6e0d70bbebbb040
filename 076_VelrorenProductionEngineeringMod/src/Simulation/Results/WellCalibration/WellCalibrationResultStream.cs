using System;
using System.Collections.Generic;
using System.Threading;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
    /// <summary>
    /// Result Stream for Well calibration
    /// </summary>
    public class WellCalibrationResultStream : SingleBranchResultStream
    {
        #region Events
        /// <summary>
        /// Event fired when the scalar test data is added to the result stream.
        /// </summary>
        public event EventHandler<CasesAddedEventArgs> TestDataScalarItemsAdded;

        /// <summary>
        /// Event fired when the profile are added to the result stream.
        /// </summary>
        public event EventHandler<VariablesAddedEventArgs> ProfileItemsAdded;

        #endregion

        #region Queues
        // Queue of profile variables to be used to inform the adding of profile variables.
        private Dictionary<string, ResultVariableInfo> _profileVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();

        // Queue of scalar items to be used to inform the adding of scalar items.
        private List<ResultCase> _testDataScalarItemsAddedQueue = new List<ResultCase>();

        #endregion

        #region Send Events

        /// <summary>
        /// Enqueues the case loading.
        /// </summary>
        /// <param name="caseResult">The case result.</param>
        public void EnqueueTestDataLoadingCase(ResultCase caseResult)
        {
            // Duplicates are kept; each call adds one more case to the next notification.
            lock (queueLock)
            {
                _testDataScalarItemsAddedQueue.Add(caseResult);
            }
        }

        /// <summary>
        /// Enqueues the profile data.
        /// </summary>
        /// <param name="variableKey">The variable key.</param>
        /// <param name="variable">The variable.</param>
        public void EnqueueProfileData(string variableKey, ResultVariableInfo variable)
        {
            // Keyed by variable name, so a repeated key replaces the earlier variable and only the
            // last one is sent.
            lock (queueLock)
            {
                _profileVariablesAddedQueue[variableKey] = variable;
            }
        }

        /// <summary>
        /// Creates an IEnumerable of Actions <c>PrepareNotifications</c> to send, using and clearing the queued events
        /// </summary>
        /// <returns>
        /// The list of event actions
        /// </returns>
        public override IEnumerable<Action> PrepareNotifications()
        {
            // Base notifications are yielded first, so anything the base stream queued reaches
            // listeners before this stream's profiles and test data.
            foreach (var item in base.PrepareNotifications())
            {
                yield return item;
            }

            // The swap takes the current queue and installs an empty one in a single step. Items
            // enqueued from here on go to the new dictionary and wait for the next call, so
            // nothing is sent twice. The swap runs only when enumeration reaches this point, not
            // when the method is called.
            Dictionary<string, ResultVariableInfo> profileVariablesAddedQueueCapture = SwapQueue(ref _profileVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
            if (profileVariablesAddedQueueCapture.Count > 0)
            {
                //Profile stuff has to happen before scalars because profile variables are created when the scalars are looked at through the infoloaders.
                yield return () => OnProfilesAdded(new VariablesAddedEventArgs(profileVariablesAddedQueueCapture));
            }

            // The test data queue is swapped only after the profile action has been yielded, so
            // cases enqueued meanwhile are included in this batch.
            List<ResultCase> scalarItemsCapture = SwapQueue(ref _testDataScalarItemsAddedQueue, new List<ResultCase>());
            if (scalarItemsCapture.Count > 0)
            {
                yield return () => OnTestDataAdded(new CasesAddedEventArgs(scalarItemsCapture));
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Swapping in empty queues discards pending items, so a later PrepareNotifications
                // yields no actions from this class.
                Interlocked.Exchange(ref _testDataScalarItemsAddedQueue, new List<ResultCase>());
                Interlocked.Exchange(ref _profileVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());

                // Clearing the events detaches every subscriber at once, so no outside handler
                // list has to be unwound.
                TestDataScalarItemsAdded = null;
                ProfileItemsAdded = null;
            }

            base.Dispose(disposing);
        }

        private void OnProfilesAdded(VariablesAddedEventArgs eventArgs)
        {
            SendNotifications(ProfileItemsAdded, eventArgs);
        }

        private void OnTestDataAdded(CasesAddedEventArgs eventArgs)
        {
            SendNotifications(TestDataScalarItemsAdded, eventArgs);
        }

        #endregion
    }
}
