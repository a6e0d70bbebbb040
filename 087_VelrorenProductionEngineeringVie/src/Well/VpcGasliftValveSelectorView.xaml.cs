/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content, and which
 * coverage tools are told to skip.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class VpcGasliftValveSelectorView : UserControl
    {
        public VpcGasliftValveSelectorView()
        {
            InitializeComponent();
        }
    }
}
