namespace Velroren.Production.Engineering.UI.Chart
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SeriesDefinitionView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SeriesDefinitionView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesDefinitionView" /> class.
        /// </summary>
        public SeriesDefinitionView()
        {
            // Loads the layout from markup; named child elements stay null until this call has
            // run.
            this.InitializeComponent();
        }
    }
}
