namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>A grid row that holds the view model of one domain object.</summary>
    public class ViewModelGridItem<T> : INewItem, System.IDisposable where T : class
    {
        public ViewModelGridItem(DomainObjectPropertyBagViewModel<T> viewModel)
        {
            ViewModel = viewModel;
        }

        public DomainObjectPropertyBagViewModel<T> ViewModel { get; set; }

        public T DataSource => ViewModel?.DataSource;

        /// <summary>The row's object under the name the editors give it: the <see cref="DataSource"/>; a new row that is given its object shows it in a plain view model.</summary>
        public T Data
        {
            get => DataSource;
            set => ViewModel = new DomainObjectPropertyBagViewModel<T>(value);
        }

        /// <summary>A row made from an existing object is not a new one; a row with no object yet is.</summary>
        public bool IsNewInstance => DataSource == null;

        /// <summary>The data the row stands for: its view model.</summary>
        public object AssociatedData => ViewModel;

        /// <summary>Disposes the row's view model.</summary>
        public void Dispose()
        {
            ViewModel?.Dispose();
        }

        /// <summary>Gives the row the view model of its object (a new row, once its object is made).</summary>
        public void SetData(DomainObjectPropertyBagViewModel<T> viewModel)
        {
            ViewModel = viewModel;
        }
    }
}
