/*
 * Base for property gadgets that show an Analysis picked in the view. A pick applies only when its
 * extra data carries an Analysis under the "Analysis" key. Preparing switches CurrentAnalysis,
 * which moves the Disposing subscription and rebuilds ItemList, and then calls the subclass hook.
 * RegisterCallBack queues UI work behind a 200 ms one-shot timer, and the queued actions run on
 * the dispatcher of the constructing thread. Dispose stops the timer, clears the analysis and
 * calls Closing before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public abstract class AnalysisPropertyGadgetViewModel : BasePropertyGadgetViewModel
    {
        private Analysis _currentAnalysis;

        #region Override Methods

        protected override bool IsApplicableCore(PickInfo pickInfo)
        {
            // Both conditions must hold, so IsApplicableCoreExt lets a subclass reject a pick that
            // does carry an Analysis.
            return GetAnalysis(pickInfo) != null && IsApplicableCoreExt(pickInfo);
        }

        protected override void PrepareCore(PickInfo pickInfo)
        {
            Analysis newAnalysis = GetAnalysis(pickInfo);
            // Picking the same analysis again skips the setter, so the item list is not rebuilt.
            // PrepareCoreExt still runs on every call.
            if (CurrentAnalysis != newAnalysis)
            {
                CurrentAnalysis = newAnalysis;
            }
            PrepareCoreExt(pickInfo);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the timer drops any callbacks still waiting. Clearing CurrentAnalysis then
            // unsubscribes from its Disposing event and sets ItemList to null.
            DisposeTimer();
            CurrentAnalysis = null;
            Closing();
            base.Dispose(disposing);
        }

        #endregion

        #region Virtual Methods

        protected virtual bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return true;
        }

        protected virtual void PrepareCoreExt(PickInfo pickInfo)
        { }

/// <summary>
        /// Puts group in place of the shown group of the same unique name (nothing when none is
        /// shown), keeping whether it is open.
        /// </summary>
        protected void ReplaceGroup(GroupItem group)
        {
            if (group == null)
            {
                return;
            }

            var index = Items.ToList().FindIndex(x => (x as GroupItem)?.UniqueName == group.UniqueName);
            if (index < 0)
            {
                return;
            }

            var old = (GroupItem)Items[index];
            // The new group takes over the open state, so the view keeps it expanded or collapsed
            // as before. The old group is disposed only after it has left Items.
            group.IsOpen = old.IsOpen;
            Items[index] = group;
            old.Dispose();
            OnPropertyChanged(nameof(Items));
        }

        protected virtual void Closing()
        { }

        #endregion

        #region Methods

        private Analysis GetAnalysis(PickInfo pickInfo)
        {
            // A missing key, or a value of another type, yields null and makes the gadget not
            // applicable.
            if (!pickInfo.ExtraDataItems.TryGetValue("Analysis", out object pickedItem))
            {
                return null;
            }

            return pickedItem as Analysis;
        }

        protected Analysis CurrentAnalysis
        {
            get { return _currentAnalysis; }
            private set
            {
                if (_currentAnalysis == value)
                    return;

                // Unhooking from the previous analysis keeps its later disposal from clearing this
                // gadget's content.
                if (_currentAnalysis != null)
                    _currentAnalysis.Disposing -= ClearContent;

                _currentAnalysis = value;

                if (_currentAnalysis != null)
                    _currentAnalysis.Disposing += ClearContent;

                // ItemList is built once synchronously and then again in a started task, whose
                // continuation assigns the result. The task reads the field when it runs, so it
                // uses whichever analysis is current at that moment.
                ItemList = _currentAnalysis?.AnalysisToItemList();

                Task.Factory.StartNew(() => _currentAnalysis?.AnalysisToItemList())
                    .ContinueWith(tsk => ItemList = tsk.Result);
            }
        }

        #endregion

        private void ClearContent(object sender, EventArgs eventArgs)
        {
            ClearContent();
        }

        #region Timer

        private System.Threading.Timer _timer;
        private const int TimerTimeOut = 200;
        
        /// <summary>
        /// The timer is created lazily with both due time and period infinite, so it stays idle
        /// until RestartTimer arms it once for 200 ms.
        /// </summary>
        private System.Threading.Timer Timer => _timer ?? (_timer = new System.Threading.Timer(PropertyChangeCallback, null, Timeout.Infinite, Timeout.Infinite));

        private void RestartTimer()
        {
            Timer.Change(TimerTimeOut, Timeout.Infinite);
        }

        private void StopTimer()
        {
            Timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void DisposeTimer()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        private readonly List<Action> _callBackList = new List<Action>();

        private void PropertyChangeCallback(object state)
        {
            // Runs on a thread-pool thread. The list is copied and cleared under the lock, so
            // registrations arriving while these run start a new batch.
            StopTimer();

            Action[] callBacks;
            lock (_callBackList)
            {
                callBacks = _callBackList.ToArray();
                _callBackList.Clear();
            }

            if (_dispatcher != null)
            {
                foreach (Action callBack in callBacks)
                {
                    try
                    {
                        // Invoke blocks until each action finishes on the captured dispatcher's
                        // thread. Exceptions from an action are swallowed, so later actions still
                        // run.
                        _dispatcher.Invoke(callBack);
                    }
                    catch
                    {
                    }
                }
            }
        }

        protected void RegisterCallBack(Action callBack)
        {
            if (callBack == null)
            {
                return;
            }
            // Stopping and restarting on each registration debounces the calls. A burst of
            // registrations less than 200 ms apart runs once, 200 ms after the last one. An equal
            // delegate already waiting is not queued twice.
            StopTimer();
            lock (_callBackList)
            {
                if (!_callBackList.Contains(callBack))
                {
                    _callBackList.Add(callBack);
                }
            }
            RestartTimer();
        }
        #endregion
    }
}
