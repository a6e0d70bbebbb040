using System;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface that queues and dispatches events.
  /// </summary>
  public interface IEventDispatcher
  {
    /// <summary>
    /// Gets the transaction manager where this instance is created from
    /// </summary>
    ITransactionManager Manager { get; }

    /// <summary>
    /// Occurs when a set of events needs to be processed.
    /// </summary>
    event EventHandler<ProcessEventEventArgs> ProcessEvents;

    /// <summary>
    /// Enqueues the event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="consumerEvent">The consumer event.</param>
    void EnqueueEvent(object sender, object consumerEvent);
  }
}
