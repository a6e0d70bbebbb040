using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>
    /// Logic for GL response page.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class GLResponseView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GLResponseView"/> class.
        /// </summary>
        public GLResponseView()
        {
            // Loads the XAML and sets named fields like cboEndEquipment; use them only after this
            // call.
            InitializeComponent();
        }
    }
}
