/*
 * Code-behind for a WPF user control in the Gaslift results namespace, built entirely from its
 * XAML markup.
 */
namespace Velroren.Production.Engineering.Results.Gaslift {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// GLDesignValveGridPPOS_IPO
    /// </summary>
    public partial class GLDesignValveGridPPOS_IPO : UserControl {
        
        public GLDesignValveGridPPOS_IPO() {
            InitializeComponent();
        }
    }
}
