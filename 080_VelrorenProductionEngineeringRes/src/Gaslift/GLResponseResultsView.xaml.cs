/*
 * Code-behind for a WPF user control whose only logic is loading its layout, declared in XAML,
 * when the control is constructed.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GLResponseResultsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class GLResponseResultsView : UserControl
    {
        public GLResponseResultsView()
        {
            // Builds the XAML-declared content; named elements in the markup stay unset until this
            // call has run.
            this.InitializeComponent();
        }
    }
}
