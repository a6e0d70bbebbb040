namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>A grid row of one domain object, made from the object or from its view model.</summary>
    public class DomainObjectGridItem<T> : ViewModelGridItem<T> where T : class
    {
        public DomainObjectGridItem(T dataSource)
            : base(new DomainObjectPropertyBagViewModel<T>(dataSource))
        {
        }

        public DomainObjectGridItem(DomainObjectPropertyBagViewModel<T> viewModel)
            : base(viewModel)
        {
        }
    }
}
