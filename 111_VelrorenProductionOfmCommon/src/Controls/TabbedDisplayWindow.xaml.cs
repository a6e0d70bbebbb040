using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// Interaction logic for TabbedDisplayWindow.xaml
    /// </summary>
    public partial class TabbedDisplayWindow : OfmToolWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TabbedDisplayWindow"/> class.
        /// </summary>
        public TabbedDisplayWindow()
        {
            InitializeComponent();
            // Applies the shared tool window style by key; FindResource throws if no such resource
            // is reachable from this window.
            Style OfmToolWindowStyle = this.FindResource("OfmToolWindowStyle") as Style;
            Style = OfmToolWindowStyle;
        }

        /// <summary>
        /// Lets callers react to tab changes without reaching into the tab control.
        /// </summary>
        public void AddTabSelectionChangedHandler(System.Windows.Controls.SelectionChangedEventHandler selectionChanged)
        {
            TabControl.SelectionChanged += selectionChanged;
        }
    }
}
