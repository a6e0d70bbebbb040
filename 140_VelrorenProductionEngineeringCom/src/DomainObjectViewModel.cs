using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>A view model of one domain object, its data source.</summary>
    public abstract class DomainObjectViewModel<T> : ViewModel where T : class
    {
        protected DomainObjectViewModel(T dataSource)
        {
            DataSource = dataSource;
        }

        public T DataSource { get; }

        /// <summary>Ends a subscription made through RegisterSubscription before this view model is disposed.</summary>
        protected void UnregisterSubscription(ISubscription subscription)
        {
            subscription?.Dispose();
        }
    }
}
