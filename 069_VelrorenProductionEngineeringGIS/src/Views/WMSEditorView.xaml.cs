/*
 * Code-behind for WMSEditorView that only loads its XAML layout through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    [ExcludeFromCodeCoverage]
    public partial class WMSEditorView : UserControl
    {
        public WMSEditorView()
        {
            InitializeComponent();
        }
    }
}
