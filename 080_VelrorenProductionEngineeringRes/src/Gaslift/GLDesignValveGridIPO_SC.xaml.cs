/*
 * Code-behind for a WPF user control whose layout comes wholly from the paired XAML, loaded on
 * construction.
 */
namespace Velroren.Production.Engineering.Results.Gaslift {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// GLDesignValveGridIPO_SC
    /// </summary>
    public partial class GLDesignValveGridIPO_SC : UserControl {
        
        public GLDesignValveGridIPO_SC() {
            InitializeComponent();
        }
    }
}
