/*
 * Code-behind for a WPF editor view whose constructor only loads its XAML, with the ViewBehavior
 * attribute setting its float size to small and coverage tools told to skip it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// Interaction logic for ChartAreaEditorView
    /// </summary>
    [ViewBehavior(FloatSize = SizeDimension.Small)]
    [ExcludeFromCodeCoverage]
    public partial class ChartAreaEditorView
    {
        public ChartAreaEditorView()
        {
            // Builds the element tree from markup before anything uses the view.
            InitializeComponent();
        }
    }
}
