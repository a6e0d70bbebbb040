/*
 * Code-behind for a WPF user control that holds no state or event handlers of its own; its
 * constructor only loads the XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  /// <summary>
  /// Interaction logic for CorrosionOptionsView.xaml
  /// </summary>
  [ExcludeFromCodeCoverage]
  public partial class CorrosionOptionsView : UserControl
  {
    #region Constructors
    public CorrosionOptionsView()
    {
      InitializeComponent();
    }    
    #endregion Constructors
  }
}
