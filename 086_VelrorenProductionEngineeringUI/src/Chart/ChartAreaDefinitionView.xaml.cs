/*
 * Code-behind for a WPF view whose constructor only loads its XAML layout; it holds no logic of
 * its own and is excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>Interaction logic for ChartAreaDefinitionView.xaml</summary>
    [ExcludeFromCodeCoverage]
    public partial class ChartAreaDefinitionView
    {
        public ChartAreaDefinitionView()
        {
            // Loads the XAML markup, so named elements exist only after this call returns.
            InitializeComponent();
        }
    }
}
