namespace Velroren.Production.Engineering.Common
{
    /// <summary>A view model of one domain object, its data source, edited as the property bag view model edits it.</summary>
    public abstract class DomainObjectViewModel<T> : DomainObjectPropertyBagViewModel<T> where T : class
    {
        protected DomainObjectViewModel(T dataSource)
            : base(dataSource)
        {
        }
    }
}
