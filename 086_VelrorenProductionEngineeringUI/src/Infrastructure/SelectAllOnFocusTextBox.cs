using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    /// <summary>
    /// A text box that selects all its text when it takes the keyboard focus, and can push a
    /// pending edit to its binding source on demand (a dialog closing without the box losing focus).
    /// </summary>
    public class SelectAllOnFocusTextBox : TextBox
    {
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            SelectAll();
        }

        /// <summary>Writes the text to the binding source when it differs from the source's value.</summary>
        public void ForceUpdateIfChanged()
        {
            BindingExpression expression = GetBindingExpression(TextProperty);
            if (expression != null && expression.IsDirty)
                expression.UpdateSource();
        }

        /// <summary>Writes the text to the binding source.</summary>
        public void ForceUpdate()
        {
            GetBindingExpression(TextProperty)?.UpdateSource();
        }
    }
}
