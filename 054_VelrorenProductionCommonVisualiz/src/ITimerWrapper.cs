/*
 * Timer with Start and Stop whose ticks arrive as a Reactive Extensions observable of event
 * patterns.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface ITimerWrapper
   {
      IObservable<EventPattern<EventArgs>> Tick { get; }

      void Start();
      void Stop();
   }
}
