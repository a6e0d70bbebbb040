/*
 * Code-behind for a WPF user control that defines no behaviour of its own; its constructor only
 * loads the XAML layout.
 */
using Velroren.Production.Engineering.UI.Grid;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;


namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// Interaction logic for ProdDataMessageCenterView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ProdDataMessageCenterView : UserControl
    {
        public ProdDataMessageCenterView()
        {
            // Named elements from the markup exist only after this call returns, so any code added
            // here must come after it.
            InitializeComponent();
        }
    }
}
