namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>A grid row that holds the view model of one domain object.</summary>
    public class ViewModelGridItem<T> where T : class
    {
        public ViewModelGridItem(DomainObjectPropertyBagViewModel<T> viewModel)
        {
            ViewModel = viewModel;
        }

        public DomainObjectPropertyBagViewModel<T> ViewModel { get; set; }

        public T DataSource => ViewModel?.DataSource;
    }
}
