using System.Windows.Input;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>
    /// The dialog that offers to place a network without geographic locations on the map: its
    /// command places the network in the current view through the callback.
    /// </summary>
    public class LocateNetworkViewModel : ViewModel
    {
        public delegate void AddNetworkCallBack();

        public LocateNetworkViewModel(AddNetworkCallBack addNetwork)
        {
            AddNetworkCommand = new RelayCommand(parameter => addNetwork());
        }

        public ICommand AddNetworkCommand { get; }
    }
}
