/*
 * WPF user control for detailed flowline geometry; its constructor only loads the XAML layout, and
 * coverage tools skip it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Interaction logic for FlowlineGeometryDetailedView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class FlowlineGeometryDetailedView : UserControl
    {
        public FlowlineGeometryDetailedView()
        {
            // Builds the XAML-defined element tree; named child elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
