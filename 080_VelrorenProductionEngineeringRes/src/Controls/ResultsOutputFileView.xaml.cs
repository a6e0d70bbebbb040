/*
 * Code-behind for a WPF user control whose layout is defined entirely in its paired XAML file.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.Controls
{
    [ExcludeFromCodeCoverage]
    public partial class ResultsOutputFileView : UserControl
    {
        public ResultsOutputFileView()
        {
            // Builds the XAML-declared content; without this call the control renders empty.
            InitializeComponent();
        }
    }
}
