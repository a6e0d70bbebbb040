/*
 * Code-behind for a WPF user control that keeps a typed copy of its data context and makes text
 * boxes commit their value to the bound source when Return is pressed. It also blocks typed text
 * that contains anything other than digits, dots or minus signs. The constructor loads the XAML
 * first and then subscribes to data-context changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using System.Text.RegularExpressions;

namespace Velroren.Production.Ofm.TemplateManager.View
{
  /// <summary>
  /// Interaction logic for CalculatedForecast.xaml
  /// </summary>
  public partial class CalculatedForecast : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CalculatedForecast"/> class.
    /// </summary>
    public CalculatedForecast()
    {
      this.InitializeComponent();

      this.DataContextChanged += this.OnDataContextChanged;
    }

    #region Public Properties

    public CalculatedForecastViewModel ViewModel { get; set; }

    #endregion

    #region Private methods

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // The `as` cast leaves ViewModel null whenever the new context is not a
      // CalculatedForecastViewModel, so callers must handle null.
      this.ViewModel = this.DataContext as CalculatedForecastViewModel;
    }

    #endregion

    private void TextBoxOnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.Return)
      {
        return;
      }

      TextBox txtBox = sender as TextBox;
      if (txtBox == null)
      {
        return;
      }

      // A Text bound through a MultiBinding has no plain binding expression, so a null here falls
      // through to the multi-binding lookup.
      var binding = txtBox.GetBindingExpression(TextBox.TextProperty);
      if (binding != null)
      {
        binding.UpdateSource();
      }
      else
      {
        var multiBinding = BindingOperations.GetMultiBindingExpression(txtBox, TextBox.TextProperty);
        multiBinding?.UpdateSource();
      }

      // Only a Return pressed in a TextBox is swallowed; other keys and senders pass on unchanged.
      e.Handled = true;
    }

    private void CompoundValueItemTemplateDoubleOnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // A chunk of input is rejected if any character in it is not a digit, '.' or '-'; for
      // example "1.5" is accepted and "1a" is blocked.
      e.Handled = _rgx.IsMatch(e.Text);
    }

    private static readonly Regex _rgx = new Regex("[^0-9.-]+"); //regex that matches disallowed text
  

  }
}
