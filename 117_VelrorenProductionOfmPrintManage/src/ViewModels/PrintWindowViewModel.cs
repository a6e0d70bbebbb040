/*
 * Holds one FrameworkElement, PrintView, for a print window to display, and raises a change
 * notification on every assignment, even of the same element.
 */
using Velroren.Production.Ofm.Common.ViewModels;
using System.Windows;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// View model for PrintWindow
    /// </summary>
    public class PrintWindowViewModel : ViewModelBase
    {
        #region private members

        private FrameworkElement _printView;
        #endregion

        public FrameworkElement PrintView
        {
            get { return _printView; }
            set
            {
                _printView = value;
                OnPropertyChanged("PrintView");
            }
        }

    }

}
