/*
 * Defines a WPF user control whose constructor builds its visual content from the associated XAML
 * markup.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MessageCenterView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class MessageCenterView : UserControl
    {
        public MessageCenterView()
        {
            // Without this generated call, the control's XAML content is never created.
            this.InitializeComponent();
        }
    }
}
