#nullable disable
namespace Velroren.Production.Engineering.Views.Catalog
{
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Controls;
  using UI.Infrastructure;

  /// <summary>
  /// Logique d'interaction pour EspMotorCatalogView.xaml
  /// </summary>
  [ViewBehavior(FloatSize = UI.SizeDimension.MediumSmall)]
  [ExcludeFromCodeCoverage]
  public partial class ESPMotorCatalogListView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ESPMotorCatalogListView" /> class.
    /// </summary>
    public ESPMotorCatalogListView()
    {
      // Builds the controls declared in the XAML; they stay null until this call returns.
      InitializeComponent();
    }
  }
}
