/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Common.Inspection.Views
{
    public partial class GenericPropertyGadgetView : UserControl
    {
        public GenericPropertyGadgetView()
        {
            this.InitializeComponent();
        }

    }
}
