/*
 * Holds four queues on a nodal analysis stream: curves, curve variables, liquid loading cases and
 * liquid loading variables. The result object fills them under queueLock through the Enqueue
 * methods. PrepareNotifications swaps each queue for an empty one and yields actions that raise
 * the matching event with the captured batch, after any base notifications. Disposing drops
 * pending items and detaches all four event handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class NodalAnalysisResultStream : SingleBranchResultStream
    {

        /// <summary>
        /// Pending queue contents are replaced rather than delivered, and the events are set to
        /// null so no handlers stay referenced; the base class is disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Interlocked.Exchange(ref _queuedCurves, new List<ResultCurve>());
                Interlocked.Exchange(ref _curveVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
                Interlocked.Exchange(ref _queuedLiquidLoadingCases, new List<ResultCase>());
                Interlocked.Exchange(ref _liquidLoadingVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());

                CurvesAdded = null;
                CurveVariablesAdded = null;
                LiquidLoadingCasesAdded = null;
                LiquidLoadingVariablesAdded = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// As an iterator, this performs each swap only when the caller enumerates that far. The
        /// actions come in this order: base notifications, curve variables, curves, liquid loading
        /// variables, then liquid loading cases. An empty queue yields no action, and each action
        /// holds its own captured batch, so running it later does not pick up newer items.
        /// </summary>
        public override IEnumerable<Action> PrepareNotifications()
        {
            foreach (var action in base.PrepareNotifications())
            {
                yield return action;
            }

            var curveVariablesAddedQueueCapture = SwapQueue(ref _curveVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());

            if (curveVariablesAddedQueueCapture.Count > 0)
            {
                yield return () => OnCurveVariablesAdded(new VariablesAddedEventArgs(curveVariablesAddedQueueCapture));
            }

            var curvesAddedQueueCapture = SwapQueue(ref _queuedCurves, new List<ResultCurve>());

            if (curvesAddedQueueCapture.Count > 0)
            {
                yield return () => OnCurvesAdded(new CurvesAddedEventArgs(curvesAddedQueueCapture));
            }

            var liquidLoadingVariablesAddedQueueCapture = SwapQueue(ref _liquidLoadingVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());

            if (liquidLoadingVariablesAddedQueueCapture.Count > 0)
            {
                yield return () => OnLiquidLoadingVariablesAdded(new VariablesAddedEventArgs(liquidLoadingVariablesAddedQueueCapture));
            }

            var liquidLoadingCasesAddedQueueCapture = SwapQueue(ref _queuedLiquidLoadingCases, new List<ResultCase>());

            if (liquidLoadingCasesAddedQueueCapture.Count > 0)
            {
                yield return () => OnLiquidLoadingCasesAdded(new CasesAddedEventArgs(liquidLoadingCasesAddedQueueCapture));
            }
        }

        public void EnqueueCurve(ResultCurve curveResult)
        {
            // Adding to a List keeps duplicates, so the same curve queued twice before a flush
            // appears twice in the event.
            lock (queueLock) _queuedCurves.Add(curveResult);
        }

        public void EnqueueCurveVariable(string variableKey, ResultVariableInfo variable)
        {
            // The indexer overwrites an existing key, so if a variable is queued twice before a
            // flush, only the last info is delivered.
            lock (queueLock) _curveVariablesAddedQueue[variableKey] = variable;
        }

        public event EventHandler<CurvesAddedEventArgs> CurvesAdded;
        public event EventHandler<VariablesAddedEventArgs> CurveVariablesAdded;


        public void EnqueueLiquidLoadingCase(ResultCase caseResult)
        {
            lock (queueLock) _queuedLiquidLoadingCases.Add(caseResult);
        }

        public void EnqueueLiquidLoadingVariable(string variableKey, ResultVariableInfo variable)
        {
            lock (queueLock) _liquidLoadingVariablesAddedQueue[variableKey] = variable;
        }

        public event EventHandler<CasesAddedEventArgs> LiquidLoadingCasesAdded;
        public event EventHandler<VariablesAddedEventArgs> LiquidLoadingVariablesAdded;

        /// <summary>
        /// SendNotifications raises the given event with these arguments; it is also used by the
        /// other three raisers below.
        /// </summary>
        private void OnLiquidLoadingVariablesAdded(VariablesAddedEventArgs e)
        {
            SendNotifications(LiquidLoadingVariablesAdded, e);
        }

        private void OnCurvesAdded(CurvesAddedEventArgs e)
        {
            SendNotifications(CurvesAdded, e);
        }
        private void OnCurveVariablesAdded(VariablesAddedEventArgs e)
        {
            SendNotifications(CurveVariablesAdded, e);
        }
        private void OnLiquidLoadingCasesAdded(CasesAddedEventArgs e)
        {
            SendNotifications(LiquidLoadingCasesAdded, e);
        }
        /// <summary>
        /// The queue fields are swapped for new instances rather than cleared, so a batch already
        /// captured by an action stays intact.
        /// </summary>
        private List<ResultCurve> _queuedCurves = new List<ResultCurve>();

        private Dictionary<string, ResultVariableInfo> _curveVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();

        private List<ResultCase> _queuedLiquidLoadingCases = new List<ResultCase>();

        private Dictionary<string, ResultVariableInfo> _liquidLoadingVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();
    }
}
