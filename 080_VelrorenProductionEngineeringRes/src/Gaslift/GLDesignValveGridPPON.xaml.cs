/*
 * Code-behind for a WPF user control with no logic of its own beyond loading its XAML.
 */
namespace Velroren.Production.Engineering.Results.Gaslift {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// GLDesignValveGridPPON
    /// </summary>
    public partial class GLDesignValveGridPPON : UserControl {
        
        public GLDesignValveGridPPON() {
            InitializeComponent();
        }
    }
}
