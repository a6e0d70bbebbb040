using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>The view of the reciprocating compressor catalog editor.</summary>
    public partial class ReciprocatingCompressorCatalogEditor : UserControl
    {
        public ReciprocatingCompressorCatalogEditor()
        {
            InitializeComponent();
        }
    }
}
