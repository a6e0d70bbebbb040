using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The view of the tubing and casing catalog editor.</summary>
    public partial class TubingCasingCatalogEditorView : UserControl
    {
        public TubingCasingCatalogEditorView()
        {
            InitializeComponent();
        }
    }
}
