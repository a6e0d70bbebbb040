/*
 * WPF user control code-behind with no logic beyond loading its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.GeographicalNetwork.Views
{
    [ExcludeFromCodeCoverage]
    public partial class ImportShapeFileNetworkView : UserControl
    {
        /// <summary>
        /// Builds the elements declared in the XAML.
        /// </summary>
        public ImportShapeFileNetworkView() { this.InitializeComponent(); }
    }
}
