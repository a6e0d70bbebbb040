/*
 * A tool-window dialog that edits a single numeric Value. It raises PropertyChanged on each set so
 * that bindings refresh. It closes with a true DialogResult when OK is clicked or when Return is
 * pressed in the value field.
 */
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Controls;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
  /// <summary>
  /// Interaction logic for LabelValueDialog.xaml
  /// </summary>
  public partial class LabelValueDialog : OfmToolWindow, System.ComponentModel.INotifyPropertyChanged
  {
    #region Constructors

    public LabelValueDialog()
    {
      InitializeComponent();

      // FindResource throws if no resource with this key is found, and the as-cast leaves Style
      // null if the resource is not a Style.
      var ts = FindResource("OfmToolWindowStyle") as Style;
      Style = ts;
    }
    #endregion

    #region Public Properties
    public double Value
    {
      get { return valueBackingField; }
      set
      {
        valueBackingField = value;
        // Raised on every set, even when the new value equals the old one.
        OnPropertyChanged("Value");
      }
    } double valueBackingField;

    #endregion

    #region Private UI Event Handlers

    private void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }

    private void ValueOnKeyDown(object sender, KeyEventArgs e)
    {
      // Only Return confirms, and all other keys pass through unhandled.
      if(e.Key != Key.Return)
        return;

      e.Handled = true;
      // Setting DialogResult closes a window that was opened with ShowDialog.
      DialogResult = true;
    }
    #endregion // Private UI Event Handlers

    #region Inpc Implementation

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      // Copying the delegate to a local keeps the null check and the call on the same handler
      // list, even if a subscriber detaches in between.
      var handler = PropertyChanged;
      if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    #endregion Inpc Implementation
  }
}
