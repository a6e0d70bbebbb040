namespace Velroren.Production.Engineering.Simulation.NodalAnalysis
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CreateWellHeadNPView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class CreateWellHeadNPView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateWellHeadNPView"/> class.
        /// </summary>
        public CreateWellHeadNPView()
        {
            // Loads the markup from CreateWellHeadNPView.xaml; that markup declares no content, so
            // the control shows nothing of its own.
            this.InitializeComponent();
        }
    }
}
