namespace Velroren.Production.Engineering.Simulation.NodalAnalysis
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for NodalAnalysisView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class NodalAnalysisView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodalAnalysisView"/> class.
        /// </summary>
        public NodalAnalysisView()
        {
            // Builds the grid from the XAML; the cboStartEquipment, cboNodalPoint and
            // cboEndEquipment fields stay null until this call returns.
            this.InitializeComponent();
        }
    }
}
