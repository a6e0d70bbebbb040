/*
 * Holds the observable collection of positionable overlay items and a command that removes the
 * item passed to it as its parameter.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    public class PositionableItemsViewModel : ViewModelBase
    {

        private ObservableCollection<IPositionableItem> items;
        public ObservableCollection<IPositionableItem> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
        
        public PositionableItemsViewModel()
        {
            this.Items = new ObservableCollection<IPositionableItem>();
            // A parameter that is not an IPositionableItem is cast to null before Remove is
            // called.
            RemoveCommand = new RelayCommand(xt => this.Items.Remove(xt as IPositionableItem));
        }
        public ICommand RemoveCommand { get; set; }
    }
}
