/*
 * Code-behind for a WPF user control; all of its layout and behavior come from the paired XAML.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AddBookmarkView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class AddBookmarkView : UserControl
    {
        public AddBookmarkView()
        {
            // Loads the paired XAML markup into this control.
            this.InitializeComponent();
        }
    }
}
