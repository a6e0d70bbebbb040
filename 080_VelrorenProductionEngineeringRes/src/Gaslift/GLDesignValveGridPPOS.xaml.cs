/*
 * Code-behind for a WPF user control whose content is defined by its XAML.
 */
namespace Velroren.Production.Engineering.Results.Gaslift {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// GLDesignValveGridPPOS
    /// </summary>
    public partial class GLDesignValveGridPPOS : UserControl {
        
        /// <summary>
        /// Without the InitializeComponent call, the control would show up blank.
        /// </summary>
        public GLDesignValveGridPPOS() {
            InitializeComponent();
        }
    }
}
