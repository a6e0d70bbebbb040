using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>The view of the ESP cable catalog editor.</summary>
    [ExcludeFromCodeCoverage]
    public partial class CableCatalogEditorView : UserControl
    {
        public CableCatalogEditorView()
        {
            InitializeComponent();
        }
    }
}
