namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  /// <summary>
  /// The generic subscription interface.  If multiple events are handled by
  /// a particular class then multiple subscriptions of this type may be used,
  /// one per event.
  /// </summary>
  
  public interface ISubscription<T> : ISubscription
  {

    /// <summary>
    /// Call to fire the subscription.  Causes all handlers to be called with
    /// the specified event args.
    /// </summary>
    void Fire(object sender, T e);
  }
}
