/*
 * WPF user control code-behind; all of its content comes from its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Chart
{
	/// <summary>
	/// Interaction logic for LegendDefinitionView.xaml
	/// </summary>
    [ExcludeFromCodeCoverage]
    public partial class LegendDefinitionView : UserControl
	{
		public LegendDefinitionView()
		{
			// Builds the control from its compiled XAML markup.
			InitializeComponent();
		}
	}
}
