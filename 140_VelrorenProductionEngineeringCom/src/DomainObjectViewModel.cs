using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>A view model of one domain object, its data source, edited as the property bag view model edits it.</summary>
    public abstract class DomainObjectViewModel<T> : DomainObjectPropertyBagViewModel<T> where T : class
    {
        protected DomainObjectViewModel(T dataSource)
            : base(dataSource)
        {
        }

        /// <summary>Ends a subscription made through RegisterSubscription before this view model is disposed.</summary>
        protected void UnregisterSubscription(ISubscription subscription)
        {
            subscription?.Dispose();
        }
    }
}
