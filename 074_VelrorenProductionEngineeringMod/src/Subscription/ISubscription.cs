using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  /// <summary>
  /// An interface for an object that receives and can fire a subscription.
  /// </summary>
  public interface ISubscription : IDisposable
  {
    /// <summary>
    /// Returns true if the subscription is active.
    /// </summary>
    bool IsActive { get; }

    /// <summary>
    /// Returns the publisher of the subscription.
    /// </summary>
    object Publisher { get; }

    /// <summary>
    /// Returns an object that when disposed will cause the subscription to resume.
    /// </summary>
    IDisposable Suspend();
  }
}
