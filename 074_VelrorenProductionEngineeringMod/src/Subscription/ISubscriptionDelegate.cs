namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  /// <summary>
  /// Interface for delegates which are typed subscription event handlers.  <see cref="ISubscription"/>.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface ISubscriptionDelegate<T>
  {
    /// <summary>
    /// Subscription event handler;
    /// </summary>
    /// <param name="sender">The sender of the subscription firing</param>
    /// <param name="e">The typed in event arguments for the subscription event handler</param>
    void Handler(object sender, T e);
  }
}
