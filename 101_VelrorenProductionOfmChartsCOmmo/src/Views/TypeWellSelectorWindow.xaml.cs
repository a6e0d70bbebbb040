using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Controls;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
    /// <summary>
    /// Interaction logic for TypeWellSelectorWindow.xaml
    /// </summary>
    public partial class TypeWellSelectorWindow : OfmToolWindow
    {
        public TypeWellSelectorWindow()
        {
            // AllowsTransparency only works with WindowStyle.None, and both must be set before the
            // window is shown, so they go before InitializeComponent.
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            // SizeToContent grows the window with its content, so the height is capped to the
            // whole virtual screen.
            MaxHeight = SystemParameters.VirtualScreenHeight;
            InitializeComponent();
            // The style is looked up after InitializeComponent so this window's own resources are
            // included in the lookup.
            var style = FindResource("OfmToolWindowStyle") as Style;
            Style = style;
        }

        private void TypeWellSelectorWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
        }
        private void TypeWellSelectorWindow_OnUnLoaded(object sender, RoutedEventArgs e)
        {
        }

        #region Methods

        // Capture enter event while user selecting value from datagrid then shall update limit value
        private void TextBoxOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;
            var txtbox = sender as TextBox;
            if (txtbox == null)
                return;

            //  Note that this code is only relevant for TextBox controls, in case of value converters you need to call comboBox.GetMultiBindingExpression() and check if it's not null.
            //  http://stackoverflow.com/questions/253649/wpf-combobox-how-to-update-bindingexpression-on-enter-key-up/253720#253720

            var expr = txtbox.GetBindingExpression(TextBox.TextProperty);
            // A plain Binding is not found when the Text is multi-bound, so the
            // MultiBindingExpression is pushed instead, if there is one.
            if (expr == null)
                BindingOperations.GetMultiBindingExpression(txtbox, TextBox.TextProperty)?.UpdateSource();
            else
            {
                expr.UpdateSource();
            }
            // Marking Enter as handled stops other handlers from also acting on the same key
            // press.
            e.Handled = true;
        }

        #endregion
    }
}
