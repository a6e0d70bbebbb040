/*
 * Code-behind for a WPF user control that holds no state or behaviour.
 */
namespace Velroren.Production.Engineering.Results.Gaslift {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// GLDesignValveGridPTM
    /// </summary>
    public partial class GLDesignValveGridPTM : UserControl {
        
        /// <summary>
        /// InitializeComponent creates the elements declared in the XAML.
        /// </summary>
        public GLDesignValveGridPTM() {
            InitializeComponent();
        }
    }
}
