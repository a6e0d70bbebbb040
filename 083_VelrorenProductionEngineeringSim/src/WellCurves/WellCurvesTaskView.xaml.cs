/*
 * Code-behind for the well-curves task view, a WPF user control.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellCurves
{
	[ExcludeFromCodeCoverage]
	public partial class WellCurvesTaskView : UserControl
	{
		public WellCurvesTaskView()
		{
			// Builds the controls declared in the XAML markup.
			InitializeComponent();
		}
	}
}
