/*
 * WPF user control whose code-behind only loads its XAML layout; its attribute sets FloatSize to
 * Large and excludes it from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
	[ViewBehavior(FloatSize = SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
	public partial class ResultsManagerView : UserControl
	{
		public ResultsManagerView()
		{
			// Builds the child elements from the XAML; without this call the control shows
			// nothing.
			this.InitializeComponent();
		}
	}
}
