using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// The hardware page's tooltip: a bold header over the explanation.
    /// </summary>
    public class ToolTip : System.Windows.Controls.ToolTip
    {
        public readonly Label Header = new Label { FontWeight = System.Windows.FontWeights.Bold };
        public readonly Label ToolText = new Label();

        public ToolTip()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(Header);
            panel.Children.Add(ToolText);
            Content = panel;
        }
    }
}
