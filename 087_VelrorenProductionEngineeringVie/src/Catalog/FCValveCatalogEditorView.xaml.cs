namespace Velroren.Production.Engineering.Views.Catalog
{
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using UI.Infrastructure;

  /// <summary>
  /// Logique d'interaction pour FCValveCatalogEditorView.xaml
  /// </summary>
  [ViewBehavior(FloatSize = UI.SizeDimension.MediumSmall)]
  [ExcludeFromCodeCoverage]
  public partial class FCValveCatalogEditorView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FCValveCatalogEditorView" /> class.
    /// </summary>
    public FCValveCatalogEditorView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Validates coefficients once focus is lost.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event args.</param>
    private void ValidateCoefficients(object sender, RoutedEventArgs e)
    {
      // Runs the group's validation rules. The group is only created once the grid has loaded,
      // hence the null check.
      this.FCValveCoefficients.BindingGroup?.CommitEdit();
    }

    private void CoefficientGrid_Loaded(object sender, RoutedEventArgs e)
    {
      // A binding group is required to enforce validation in the data grid
      if (this.FCValveCoefficients.BindingGroup == null)
      {
        this.FCValveCoefficients.BindingGroup = new BindingGroup { NotifyOnValidationError = true };
      }

      // With no data context there is nothing to validate yet, but the group stays for later
      // commits.
      if (this.DataContext == null)
      {
        return;
      }

      this.FCValveCoefficients.BindingGroup.BeginEdit();
      // Loaded can fire again when the grid re-enters the visual tree; clearing keeps exactly one
      // rule.
      this.FCValveCoefficients.BindingGroup.ValidationRules.Clear();
      this.FCValveCoefficients.BindingGroup.ValidationRules.Add(new FCValveCoefficientValidationRule());
      this.FCValveCoefficients.BindingGroup.CommitEdit();
    }
  }
}
