/*
 * Each stream buffers the rate-table files and temperature-table files sent to it, adding to them
 * under queueLock. PrepareNotifications yields the base class's actions first. It then replaces
 * each non-empty buffer with an empty list and yields one action per batch to raise
 * VFPTablesAdded, then VFPTemperatureTablesAdded. Dispose replaces both buffers and removes the
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class VFPResultStream : OperationResultStream
    {
        #region Fields
        /// <summary>
        /// Each buffer holds the files added since the last swap.
        /// </summary>
        private List<ResultFile> tablesAddedQueue = new List<ResultFile>();
        private List<ResultFile> temperatureTablesAddedQueue = new List<ResultFile>();
        public event EventHandler<FilesAddedEventArgs> VFPTablesAdded;
        public event EventHandler<FilesAddedEventArgs> VFPTemperatureTablesAdded;
        #endregion

        #region  Override
        /// <summary>
        /// Only an explicit dispose replaces the buffers and clears the handlers; the base cleanup
        /// always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Interlocked.Exchange(ref tablesAddedQueue, new List<ResultFile>());
                Interlocked.Exchange(ref temperatureTablesAddedQueue, new List<ResultFile>());
                VFPTablesAdded = null;
                VFPTemperatureTablesAdded = null;
            }
            base.Dispose(disposing);
        }

        public override IEnumerable<Action> PrepareNotifications()
        {
            foreach (var notification in base.PrepareNotifications())
                yield return notification;

            // The swapped-out list is captured by the action, so files added after the swap wait
            // for the next call. An empty list produces no action.
            var vtpTablesQueueCapture = SwapQueue(ref tablesAddedQueue, new List<ResultFile>());
            if (vtpTablesQueueCapture.Count > 0)
                yield return () => OnVTPTablesAddedAdded(new FilesAddedEventArgs(vtpTablesQueueCapture));

            var vtpTemperatureTablesQueueCapture = SwapQueue(ref temperatureTablesAddedQueue, new List<ResultFile>());
            if (vtpTemperatureTablesQueueCapture.Count > 0)
                yield return () => OnVTPTemperatureTablesAdded(new FilesAddedEventArgs(vtpTemperatureTablesQueueCapture));
        }
        #endregion

        #region Methods
        public void EnqueueVFPTable(ResultFile fileResult)
        {
            // Both Enqueue methods use the same lock, so adds to the two lists are serialized.
            lock (queueLock)
            {
                tablesAddedQueue.Add(fileResult);
            }
        }
        public void EnqueueVFPTemperatureTable(ResultFile fileResult)
        {
            lock (queueLock)
            {
                temperatureTablesAddedQueue.Add(fileResult);
            }
        }
        #endregion

        #region EVENTS
        private void OnVTPTablesAddedAdded(FilesAddedEventArgs f) => SendNotifications(VFPTablesAdded, f);
        private void OnVTPTemperatureTablesAdded(FilesAddedEventArgs v) => SendNotifications(VFPTemperatureTablesAdded, v);
        #endregion
    }
}
