/*
 * Code-behind for a WPF user control, excluded from coverage, whose constructor only loads its
 * XAML and which defines no handlers or state.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  /// <summary>
  /// Interaction logic for ErosionOptionsView.xaml
  /// </summary>
  [ExcludeFromCodeCoverage]
  public partial class ErosionOptionsView : UserControl
  {
    #region Constructors

    public ErosionOptionsView()
    {
      InitializeComponent();
    }

    #endregion Constructors
  }
}
