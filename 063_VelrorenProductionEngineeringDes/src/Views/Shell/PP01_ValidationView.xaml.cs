namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ValidationView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ValidationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationView" /> class.
        /// </summary>
        public ValidationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the Hyperlink element.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs" /> instance containing the event data.</param>
        private void OnClickNavigateToValidationIssue(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is Hyperlink hyperlink))
            {
                return;
            }

            (this.DataContext as ValidationViewModel)?.NavigateToSelectedIssueCommand.Execute(hyperlink.DataContext);
        }
    }
}
