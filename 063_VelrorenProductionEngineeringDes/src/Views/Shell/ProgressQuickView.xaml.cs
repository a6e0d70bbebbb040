namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Interaction logic for ProgressQuickView.xaml.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ProgressQuickView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressQuickView"/> class.
        /// </summary>
        public ProgressQuickView()
        {
            // Loads the markup; ProgressPopup, ProgressBorder and ProgressList stay null until
            // this call, so anything using them must come after it.
            this.InitializeComponent();
        }
    }
}
