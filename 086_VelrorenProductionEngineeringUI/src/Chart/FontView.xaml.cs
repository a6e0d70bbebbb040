using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Chart
{
	/// <summary>
	/// Interaction logic for FontView.xaml
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class FontView : UserControl
	{
		/// <summary>
		/// Generated XAML wiring must run before the control is used.
		/// </summary>
		public FontView()
		{
			// InitializeComponent loads the FontView.xaml layout into this control.
			InitializeComponent();
		}
	}
}
