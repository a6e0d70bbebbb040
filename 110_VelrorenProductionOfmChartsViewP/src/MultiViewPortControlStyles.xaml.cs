/*
 * Code-behind for a resource dictionary of text box handlers: on key up it runs paste, copy or cut
 * for Ctrl+V, Ctrl+C or Ctrl+X. On Enter, or when keyboard focus leaves, it writes the Text
 * binding to its source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.ViewPort
{
    /// <summary>
    /// Interaction logic for MultiViewPortControlStyles.xaml
    /// </summary>
    public partial class MultiViewPortControlStyles : ResourceDictionary
    {
        public MultiViewPortControlStyles()
        {
            InitializeComponent();
        }

        private void TextBoxOnKeyUp(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;
            // The modifier test is an exact match, so Ctrl+Shift+V or Ctrl+Alt+C does none of
            // these actions.
            if (Key.V == e.Key && Keyboard.Modifiers == ModifierKeys.Control && textBox != null)
            {
                textBox.Paste();
                e.Handled = true;
            }
            if (Key.C == e.Key && Keyboard.Modifiers == ModifierKeys.Control && textBox != null)
            {
                textBox.Copy();
                e.Handled = true;
            }
            if (Key.X == e.Key && Keyboard.Modifiers == ModifierKeys.Control && textBox != null)
            {
                textBox.Cut();
                e.Handled = true;
            }

            // Only Enter goes on to commit the text; any other key stops here.
            if (e.Key != Key.Return)
            {
                return;
            }

            var bindingExpression = BindingOperations.GetBindingExpression((TextBox)sender, TextBox.TextProperty);
            if (bindingExpression == null)
            {
                return;
            }

            // UpdateSource copies the text box's current Text into the bound source property.
            bindingExpression.UpdateSource();
        }

        private void TextBoxOnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var bindingExpression = BindingOperations.GetBindingExpression((TextBox)sender, TextBox.TextProperty);
            if (bindingExpression == null)
            {
                return;
            }

            bindingExpression.UpdateSource();
        }
    }
}
