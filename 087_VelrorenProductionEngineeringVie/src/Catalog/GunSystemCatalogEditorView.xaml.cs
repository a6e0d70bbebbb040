/*
 * Code-behind for a WPF user control that loads its XAML layout in the constructor and is marked
 * with a large float size.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Infrastructure;
using SizeDimension = Velroren.Production.Engineering.UI.SizeDimension;

namespace Velroren.Production.Engineering.Views.Catalog
{
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class GunSystemCatalogEditorView : UserControl
    {
        public GunSystemCatalogEditorView()
        {
            // Creates the controls declared in the XAML markup.
            InitializeComponent();
        }
    }
}
