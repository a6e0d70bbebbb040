/*
 * Builds the window's XAML content, then sets a new PrintWindowViewModel as its data context,
 * which the ViewModel property returns with its own type.
 */
using Velroren.Production.Ofm.PrintManager.ViewModels;
using System.Windows;

namespace Velroren.Production.Ofm.PrintManager.Views
{
    /// <summary>
    /// Interaction logic for PrintWindow.xaml
    /// </summary>
    public partial class PrintWindow : Window
    {
        public PrintWindow()
        {
            InitializeComponent();

            DataContext = new PrintWindowViewModel();
        }

        /// <summary>
        /// Gives null if DataContext is later replaced with another type, because "as" does not
        /// throw.
        /// </summary>
        public PrintWindowViewModel ViewModel => DataContext as PrintWindowViewModel;
    }
}
