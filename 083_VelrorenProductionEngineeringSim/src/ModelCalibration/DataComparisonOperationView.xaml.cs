namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DataComparisonOperationView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class DataComparisonOperationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataComparisonOperationView"/> class.
        /// </summary>
        public DataComparisonOperationView()
        {
            // Loads the XAML; the named ScrollViewer and both correlation grids stay null until
            // this runs.
            this.InitializeComponent();
        }
    }
}
