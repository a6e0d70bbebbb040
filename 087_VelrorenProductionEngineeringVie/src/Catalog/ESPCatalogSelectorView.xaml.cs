/*
 * User control marked to float at large size and skip coverage; its constructor only builds the
 * content defined in its markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
   /// <summary>
   /// Interaction logic for ESPCatalogSelectorView.xaml
   /// </summary>
   [ViewBehavior(FloatSize = SizeDimension.Large)]
   [ExcludeFromCodeCoverage]
   public partial class ESPCatalogSelectorView : UserControl
   {
      public ESPCatalogSelectorView()
      {
         // Named elements from the markup exist only after this call, so any added setup must
         // follow it.
         InitializeComponent();
      }
   }
}
