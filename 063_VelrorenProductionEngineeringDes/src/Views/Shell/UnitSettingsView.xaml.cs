using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// UI for UnitSettingsView, manages the different unit systems available to display the units 
    /// based upon the property key. This UI is used for assigning a different unit system to
    /// a particular property giving the user ability to switch between multiple units of a 
    /// measurement.
    /// </summary>
    [ExcludeFromCodeCoverage] // Hard to test
    public partial class UnitSettingsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitSettingsView"/> class.
        /// </summary>
        public UnitSettingsView()
        {
            this.InitializeComponent();
        }
    }
}
