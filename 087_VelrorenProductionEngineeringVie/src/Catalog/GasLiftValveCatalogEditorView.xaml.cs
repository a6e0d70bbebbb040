using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>The view of the gas lift valve catalog editor.</summary>
    public partial class GasLiftValveCatalogEditorView : UserControl
    {
        public GasLiftValveCatalogEditorView()
        {
            InitializeComponent();
        }
    }
}
