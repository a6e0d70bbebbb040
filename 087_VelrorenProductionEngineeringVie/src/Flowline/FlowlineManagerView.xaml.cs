using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Represents view for the flowline manager
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = UI.SizeDimension.Medium)]
    public partial class FlowlineManagerView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlowlineManagerView" /> class.
        /// </summary>
        public FlowlineManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Executed event of the SelectAll_ command.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void SelectAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Runs for ApplicationCommands.SelectAll on FlowlinesGrid; "as" yields null, not an
            // exception, when DataContext is unset or another type, and then the command does
            // nothing.
            var viewModel = this.DataContext as FlowlineManagerViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Selection is left to the view model, not done on the grid itself.
            viewModel.SelectAll();
        }
    }
}
