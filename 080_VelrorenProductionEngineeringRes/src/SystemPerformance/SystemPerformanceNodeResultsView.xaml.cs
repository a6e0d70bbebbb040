using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>
    /// Interaction logic for SystemPerformanceNodeResultsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SystemPerformanceNodeResultsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceNodeResultsView"/> class.
        /// </summary>
        public SystemPerformanceNodeResultsView()
        {
            InitializeComponent();
            DataContextChanged += SystemPerformanceNodeResultsView_DataContextChanged;
        }

        /// <summary>
        /// A new data context does not rebuild the node grid's item view, so it is refreshed by
        /// hand; the branch grid is not refreshed here.
        /// </summary>
        private void SystemPerformanceNodeResultsView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            NodeGrid.Items.Refresh();
        }
    }
}
