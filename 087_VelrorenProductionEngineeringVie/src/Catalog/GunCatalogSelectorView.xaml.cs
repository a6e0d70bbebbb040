/*
 * Code-behind for a WPF user control whose constructor only loads the layout declared in its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI.Grid;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
   [ExcludeFromCodeCoverage]
   public partial class GunCatalogSelectorView : UserControl
    {
       public GunCatalogSelectorView()
       {
           // Builds the controls declared in the matching XAML markup.
           InitializeComponent();
       }
    }
}
