/*
 * Code-behind for a search box: its clear button empties the text, and the inner text box takes
 * keyboard focus when it loads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Controls.Views
{
    /// <summary>
    /// Interaction logic for SearchTextBox.xaml
    /// </summary>
    public partial class SearchTextBox : UserControl
    {
        public SearchTextBox()
        {
            InitializeComponent();
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            txtSearch.Text = string.Empty;

            // Marks the click handled so it does not bubble to parent controls.
            e.Handled = true;
        }

        private void TxtSearchOnLoaded(object sender, RoutedEventArgs e)
        {
            var txtBox = sender as TextBox;

            if (txtBox == null)
                return;

            txtBox.Focusable = true;

            Keyboard.Focus(txtBox);
        }
    }
}
