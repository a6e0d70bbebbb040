namespace Velroren.Production.Engineering.Views.Catalog
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using System.Windows.Controls;
  using UI.Infrastructure;
  using UI.Primitives;
    
  /// <summary>
  /// Logique d'interaction pour EspMotorSelectorView.xaml
  /// </summary>
  [ViewBehavior(FloatSize = UI.SizeDimension.Medium)]
  [ExcludeFromCodeCoverage]
  public partial class EspMotorSelectorView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EspMotorSelectorView" /> class.
    /// </summary>
    public EspMotorSelectorView()
    {
      // Loads the XAML markup; any code touching its named elements must run after this call.
      InitializeComponent();
    }
  }
}
