// Written for this build: the dock legend tests show this window, but the first commit does not
// hold it. It shows a dock legend over an empty chart area, with the 16 entries of TestViewModel.
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;

namespace Velroren.Production.Ofm.DockLegend.Testing.Support
{
    [ExcludeFromCodeCoverage]
    public class TestWindow : Window
    {
        public TestWindow()
        {
            Width = 1000;
            Height = 700;
            DataContext = new TestViewModel();
            DockLegend = new DockLegend();
            DockLegend.SetBinding(DockLegend.ItemsSourceProperty, new Binding("LegendItems"));
            Content = DockLegend;
        }

        public DockLegend DockLegend { get; }
    }
}
