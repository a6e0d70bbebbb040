/*
 * Fans input events out to registered receivers. Install adds a receiver and hands it this
 * dispatcher, and Uninstall drops it. Each On* handler forwards its argument to every receiver in
 * the current list. Dispose empties the list, so later events reach no receiver.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows.Input;

using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    class EventDispatcher : IEventDispatcherInternal
    {
        /// <summary>
        /// The list is immutable and replaced on each Install or Uninstall. A receiver added or
        /// removed while an event is being forwarded therefore changes only the next event's list,
        /// not the one being walked.
        /// </summary>
        private IImmutableList<IEventReceiver> _receivers;

        private bool _isDisposed;

        public EventDispatcher()
        {
            _receivers = ImmutableList<IEventReceiver>.Empty;
        }

        ~EventDispatcher()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //
        // IEventDispatcherInternal
        //
        public void Install(IDispatchedEventReceiver receiver)
        {
            // Null is ignored. A receiver installed twice is listed twice and gets each event
            // twice.
            if (receiver == null) return;
            _receivers = _receivers.Add(receiver);
            // This runs after the add, so the receiver is already listed when it learns its
            // dispatcher.
            receiver.Install(this);
        }

        public void Uninstall(IDispatchedEventReceiver receiver)
        {
            // Only the first matching entry is removed, and an unlisted receiver leaves the list
            // as it is.
            _receivers = _receivers.Remove(receiver);
        }

        //
        // IEventDispatcher
        //
        public void OnMouseButtonDown(IMousePressEventInfo args)
        {
            _receivers.ForEach(t => t.OnMouseButtonDown(args));
        }

        public void OnMouseButtonUp(IMouseButtonEventInfo args)
        {
            _receivers.ForEach(t => t.OnMouseButtonUp(args));
        }

        public void OnMouseMove(IMouseEventInfo args)
        {
            _receivers.ForEach(t => t.OnMouseMove(args));
        }

        public void OnGlobalKeyDown(Key key)
        {
            _receivers.ForEach(t => t.OnGlobalKeyDown(key));
        }

        public void OnGlobalKeyUp(Key key)
        {
            _receivers.ForEach(t => t.OnGlobalKeyUp(key));
        }

        public void OnMouseEnter(IMouseEventInfo args)
        {
            _receivers.ForEach(t => t.OnMouseEnter(args));
        }

        public void OnMouseLeave(IMouseEventInfo args)
        {
            _receivers.ForEach(t => t.OnMouseLeave(args));
        }

        public void OnMouseWheelScroll(IMouseWheelEventInfo info)
        {
            _receivers.ForEach(t => t.OnMouseWheelScroll(info));
        }

        private void Dispose(bool isDisposing)
        {
            if (_isDisposed) return;
            if (isDisposing)
            {
                // Only an explicit Dispose clears the list; the finalizer path just marks the
                // object disposed.
                _receivers = ImmutableList<IEventReceiver>.Empty;
            }
            _isDisposed = true;
        }
    }
}
