/*
 * Code-behind for a WPF user control whose only behavior is loading its XAML-defined content when
 * the control is constructed.
 */
using Velroren.Production.Engineering.Simulation;
using Telerik.ReportViewer.Wpf;
using System.Diagnostics.CodeAnalysis;
using System.Windows;


namespace Velroren.Production.Engineering.PerforationAnalysis
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PerforationAnalysisReportsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PerforationAnalysisReportsView : UserControl
    {
        public PerforationAnalysisReportsView()
        {
            // Builds the control's elements from its XAML, so it must run before any named element
            // is accessed.
            this.InitializeComponent();
        }
    }
}
