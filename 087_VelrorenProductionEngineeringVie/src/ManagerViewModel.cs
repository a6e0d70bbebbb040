using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// A manager of the model's items of one kind (for example the zone manager): the grid rows of
    /// the items, and a command that creates a new item and adds its row.
    /// </summary>
    public abstract class ManagerViewModel<T> : ViewModel where T : class
    {
        protected ManagerViewModel()
        {
            Sources = RegisterContent(new GridItemCollection<ViewModelGridItem<T>>(CurrentDispatcher));
            NewItemCommand = new RelayCommand(_ => Sources.Add(new ViewModelGridItem<T>(CreateNewInstanceViewModel())));
        }

        /// <summary>The grid rows, one per item.</summary>
        public GridItemCollection<ViewModelGridItem<T>> Sources { get; }

        /// <summary>Creates a new item and adds its row.</summary>
        public ICommand NewItemCommand { get; }

        /// <summary>Creates a new item in the model and hands back its view model.</summary>
        protected abstract DomainObjectPropertyBagViewModel<T> CreateNewInstanceViewModel();
    }
}
