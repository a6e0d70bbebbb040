/*
 * WPF user control code-behind; the layout is defined in its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.GeographicalNetwork.Views
{
    [ExcludeFromCodeCoverage]
    public partial class ImportShapeFileNetworkSettingsView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads that XAML and builds the control's elements.
        /// </summary>
        public ImportShapeFileNetworkSettingsView() { this.InitializeComponent(); }
    }
}
