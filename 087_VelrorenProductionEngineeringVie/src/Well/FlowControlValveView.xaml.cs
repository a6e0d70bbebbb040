namespace Velroren.Production.Engineering.Views.Well
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for FlowControlValveView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class FlowControlValveView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the FlowControlValveView class.
        /// </summary>
        public FlowControlValveView()
        {
            // Loads the XAML markup; the comboUValueOptions field stays null until this call has
            // run.
            InitializeComponent();
        }
    }
}
