/*
 * Code-behind for the license view; its constructor only builds the content defined in XAML.
 */
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// Interaction logic for LicenseView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class LicenseView
    {
        public LicenseView()
        {
            // Elements named in the XAML stay unset until this call returns.
            InitializeComponent();
        }
    }
}
