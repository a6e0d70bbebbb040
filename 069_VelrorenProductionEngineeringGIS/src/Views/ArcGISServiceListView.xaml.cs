/*
 * Code-behind for MapServiceListView; its constructor only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    [ExcludeFromCodeCoverage]
    public partial class MapServiceListView : UserControl
    {
        public MapServiceListView()
        {
            InitializeComponent();
        }
    }
}
