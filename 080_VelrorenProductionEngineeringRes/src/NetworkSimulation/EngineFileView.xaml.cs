/*
 * Code-behind for a user control that displays file text in a fixed-width font.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Results.NetworkSimulation
{
    /// <summary>
    /// Interaction logic for EngineFileView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class EngineFileView : UserControl
    {
        #region Constructors

        public EngineFileView()
        {
            this.InitializeComponent();
            // FileText exists only after InitializeComponent, so the font is set afterwards, using
            // the generic monospace family name from System.Drawing.
            this.FileText.FontFamily = new FontFamily(System.Drawing.FontFamily.GenericMonospace.Name);
        }
        #endregion

    }
}
