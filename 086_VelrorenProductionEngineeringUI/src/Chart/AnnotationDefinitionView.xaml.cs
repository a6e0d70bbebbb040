/*
 * Code-behind for a WPF user control whose content is defined in its XAML markup and loaded when
 * the control is constructed.
 */
namespace Velroren.Production.Engineering.UI.Chart
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AnnotationDefinitionView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class AnnotationDefinitionView : UserControl
    {
        public AnnotationDefinitionView()
        {
            // Builds the element tree from the XAML; named elements stay null until this call has
            // run.
            InitializeComponent();
        }
    }
}
