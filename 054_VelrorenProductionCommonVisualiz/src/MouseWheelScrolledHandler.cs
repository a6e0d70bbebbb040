/*
 * Merges a burst of mouse-wheel events into one interaction: the first event starts it at its
 * screen position, and every event forwards its delta and restarts a timer. A tick commits the
 * interaction once no scroll has arrived within the delay. The interaction is then released, so
 * the next scroll begins a new one. Dispose unsubscribes and drops any open interaction without
 * committing it.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;

using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   /// <summary>
   /// Wraps a wheel interaction initiated by the MouseWheelScrolled event into a
   /// start-continue-commit (or cancel) block of interactions, committing after the last input received
   /// if no further input is received during the given delay.
   /// </summary>
   public sealed class MouseWheelScrolledHandler : IDisposable
   {
      /********************************************************************/

      private readonly IFactory<IMouseWheelInteraction> _interactionFactory;
      /// <summary>
      /// How long wheel input must pause before a commit; it is compared in ticks against the time
      /// of the last scroll.
      /// </summary>
      private readonly TimeSpan _commitDelay;
      private readonly IFactory<TimeSpan, ITimerWrapper> _timerFactory;

      private ITimerWrapper _timer;

      private IDisposable _timerSubscription;
      private IDisposable _scrollObserverSubscription;
      private IMouseWheelInteraction _interaction;
      /// <summary>
      /// UtcNow ticks of the most recent wheel event, read again on every timer tick.
      /// </summary>
      private long _lastScroll;

      private bool _isDisposed;
      /********************************************************************/

      internal IObserver<IMouseWheelEventInfo> WheelObserver { get; private set; }

      /********************************************************************/

      internal IObserver<EventPattern<EventArgs>> TickObserver { get; private set; }

      /********************************************************************/
      public MouseWheelScrolledHandler(TimeSpan delay, IFactory<IMouseWheelInteraction> interactionFactory)
        : this(delay, interactionFactory,
#pragma warning disable IDE0350 // Use implicitly typed lambda
               new Factory<TimeSpan, ITimerWrapper>(t => new DispatcherTimerWrapper()))
#pragma warning restore IDE0350 // Use implicitly typed lambda
      {

      }
      /********************************************************************/
      internal MouseWheelScrolledHandler(TimeSpan delay, IFactory<IMouseWheelInteraction> interactionFactory,
                                         IFactory<TimeSpan, ITimerWrapper> timerFactory)
      {
         // Both observers are internal properties, so code in the same assembly can push wheel
         // events and ticks into the handler directly.
         WheelObserver = new AnonymousObserver<IMouseWheelEventInfo>(OnNext);
         TickObserver = new AnonymousObserver<EventPattern<EventArgs>>(OnTick);

         _commitDelay = delay;
         _interactionFactory = interactionFactory;
         _timerFactory = timerFactory;
      }
      /********************************************************************/
      ~MouseWheelScrolledHandler()
      {
         Dispose(false);
      }
      /********************************************************************/
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      /********************************************************************/
      public void Install(IMouseWheelEventPublisher host)
      {
         // The subscription is held until Dispose, which unsubscribes from the host.
         _scrollObserverSubscription = host.MouseWheelScrolled.Subscribe(WheelObserver);
      }
      /********************************************************************/
      private static long Now()
      {
         return DateTime.UtcNow.Ticks;
      }
      /********************************************************************/
      private void Dispose(bool isDisposing)
      {
         if (_isDisposed)
         {
            return;
         }

         // Managed members are only touched on an explicit Dispose; from the finalizer only the
         // flag is set. An open interaction is disposed without Commit.
         if (isDisposing)
         {
            if (_timer != null)
            {
               _timer.Stop();
            }

            if (_scrollObserverSubscription != null)
            {
               _scrollObserverSubscription.Dispose();
               _scrollObserverSubscription = null;
            }

            if (_timerSubscription != null)
            {
               _timerSubscription.Dispose();
               _timerSubscription = null;
            }

            if (_interaction != null)
            {
               _interaction.Dispose();
               _interaction = null;
            }
         }

         _isDisposed = true;
      }
      /********************************************************************/
      private void OnNext(IMouseWheelEventInfo ev)
      {
         _lastScroll = Now();

         // The timer and its tick subscription are created on the first wheel event and are reused
         // for all later events.
         if (_timer == null)
         {
            _timer = _timerFactory.CreateInstance(_commitDelay);
            _timerSubscription = _timer.Tick.Subscribe(TickObserver);
         }

         // After a commit, the next event starts a new interaction anchored at its own screen
         // position; later events only add their delta.
         if (_interaction == null)
         {
            _interaction = _interactionFactory.CreateInstance();
            _interaction.Start(ev.ScreenPosition);
         }

         _timer.Start();
         _interaction.Continue(ev.Delta);
      }
      /********************************************************************/
      private void OnTick(EventPattern<EventArgs> e)
      {
         // With a 300 ms delay (3,000,000 ticks), a tick 200 ms after the last scroll returns and
         // keeps the interaction open, while a tick at 350 ms commits; a gap exactly equal to the
         // delay still waits.
         if (Now() - _lastScroll <= _commitDelay.Ticks)
         {
            return;
         }

         // Clearing _interaction after Commit makes the next OnNext start a new interaction, while
         // the stopped timer is kept for reuse.
         _timer.Stop();
         _interaction.Commit();
         _interaction.Dispose();
         _interaction = null;
      }
   }
}
