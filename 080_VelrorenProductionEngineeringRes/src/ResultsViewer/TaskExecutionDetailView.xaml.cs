/*
 * WPF user control whose content comes from its XAML markup, tagged with a medium FloatSize and
 * excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Infrastructure;
using SizeDimension = Velroren.Production.Engineering.UI.SizeDimension;

namespace Velroren.Production.Engineering.Results.ResultsViewer;

[ViewBehavior(FloatSize = SizeDimension.Medium)]
[ExcludeFromCodeCoverage]
public partial class TaskExecutionDetailView : UserControl
{
    /// <summary>
    /// InitializeComponent loads the controls declared in the XAML.
    /// </summary>
    public TaskExecutionDetailView() => InitializeComponent();
}
