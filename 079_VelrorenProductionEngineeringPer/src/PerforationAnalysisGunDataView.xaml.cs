/*
 * WPF code-behind for the gun data view: pressing a catalog button hands that button's grid-row
 * item to its bound command, so the command acts on the row that was clicked.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    [ExcludeFromCodeCoverage]
    public partial class PerforationAnalysisGunDataView
    {
        public PerforationAnalysisGunDataView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs on preview mouse-down, which fires before the click, so the command parameter
        /// is already set when the command executes.
        /// </summary>
        private void Button_catalog_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Leaving the event unhandled lets the press reach the button, so its click and
            // command still fire.
            e.Handled = false;
            var button = (Button)sender;
            if (button == null)
            {
                return;
            }
            // The button's Tag is expected to hold its containing DataGridRow.
            var row = (DataGridRow)button.Tag;
            if (row == null)
            {
                return;
            }
            button.CommandParameter = row.Item;
        }
    }
}
