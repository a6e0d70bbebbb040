/*
 * WPF user control that only builds the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.Report.Views
{
    /// <summary>
    /// Interaction logic for ReportEditorPane.xaml
    /// </summary>

    public partial class ReportEditorPane : UserControl
    {
        public ReportEditorPane()
        {
            // Skipping this call leaves the control without its XAML-declared content.
            this.InitializeComponent();
        }
    }
}
