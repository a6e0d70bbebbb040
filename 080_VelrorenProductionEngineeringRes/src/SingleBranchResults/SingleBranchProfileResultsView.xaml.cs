/*
 * A WPF user control whose content comes from its paired XAML markup, with no logic of its own.
 */
namespace Velroren.Production.Engineering.Results.SingleBranchResults
{
    using System.Windows.Controls;

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class SingleBranchProfileResultsView : UserControl
    {
        public SingleBranchProfileResultsView()
        {
            // Builds the XAML-defined content, so named elements are usable only after this call.
            InitializeComponent();
        }
    }
}
