/*
 * A TextBox that moves its caret and view to the end after every text change.
 */
using System.Windows.Controls;


namespace Velroren.Production.Ofm.PrintManager.Views
{
    public class ScrollingTextBox : TextBox
    {
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            CaretIndex = Text.Length;
            this.ScrollToEnd();
        }
    }
}
