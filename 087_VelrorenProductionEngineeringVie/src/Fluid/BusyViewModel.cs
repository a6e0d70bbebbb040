using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>A view model whose view shows a busy indicator while it works (a package switch, a fluid mapping).</summary>
    public abstract class BusyViewModel : ViewModel
    {
        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value)
                    return;
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }
    }
}
