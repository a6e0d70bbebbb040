/*
 * Dialog code-behind that closes with a DialogResult of true when the OK button is clicked or
 * Return is pressed in the value field.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using Velroren.Production.Ofm.Common.Controls;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
    /// <summary>
    /// LabelNameDialog.xaml 的交互逻辑
    /// </summary>
    public partial class LabelNameDialog
    {
        public LabelNameDialog()
        {
            InitializeComponent();
            // FindResource throws if the key is not found, and the `as` cast leaves Style null if
            // the resource is not a Style.
            Style = FindResource("OfmToolWindowStyle") as Style;
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void ValueOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marking the key handled stops Return from reaching other handlers once the
                // dialog is closing.
                e.Handled = true;
                DialogResult = true;
            } 
        }
    }
}
