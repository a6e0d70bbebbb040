#region Using Directives

using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

#endregion

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
    /// <summary>
    /// Code-behind for SpotReportVariableView.xaml.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SpotReportVariableView : UserControl
    {
        /// <summary>
        /// Width of the spot report view.
        /// </summary>
        public const double DEFAULTWIDTH = 470;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SpotReportVariableView()
        {
            // Loads the layout from SpotReportVariableView.xaml; without this call the panel stays
            // empty and shows nothing from its markup.
            this.InitializeComponent();
        }
    }
}
