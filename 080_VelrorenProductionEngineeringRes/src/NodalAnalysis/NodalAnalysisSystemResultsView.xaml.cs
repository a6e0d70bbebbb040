/*
 * Code-behind for a WPF user control whose constructor only loads the layout declared in its XAML
 * markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.NodalAnalysis
{
    [ExcludeFromCodeCoverage]
    public partial class NodalAnalysisSystemResultsView : UserControl
    {
        public NodalAnalysisSystemResultsView()
        {
            InitializeComponent();
        }
    }
}
