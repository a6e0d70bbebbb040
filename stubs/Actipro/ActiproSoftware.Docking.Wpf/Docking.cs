// Stand-in for Actipro Docking/MDI for WPF (ActiproSoftware.Docking.Wpf), which can't be had here:
// the dock site, its split and tool window containers, the MDI workspace and the docking windows
// as plain WPF controls that hold what is put in them and draw nothing of their own; the layout
// serializer and the Prism region adapter keep no layout and host no region.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/docking", "ActiproSoftware.Windows.Controls.Docking")]

namespace ActiproSoftware.Windows.Controls.Docking
{
    public class DockSite : Decorator
    {
        /// <summary>The docking window that has the focus, if any.</summary>
        public DockingWindow ActiveWindow { get; set; }

        public event EventHandler<DockingWindowStateChangedEventArgs> WindowStateChanged;

        public event RoutedEventHandler WindowDragging;
    }

    [ContentProperty("Children")]
    public class SplitContainer : StackPanel
    {
    }

    public class ToolWindowContainer : ItemsControl
    {
    }

    public class Workspace : ContentControl
    {
    }

    public class TabbedMdiHost : ContentControl
    {
    }

    public class TabbedMdiContainer : TabControl
    {
    }

    public abstract class DockingWindow : ContentControl
    {
    }

    public class ToolWindow : DockingWindow
    {
    }

    public class DockingWindowStateChangedEventArgs : RoutedEventArgs
    {
        public DockingWindow Window { get; set; }
    }
}

namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
    public enum DockSiteSerializationBehavior
    {
        All,
    }

    public class DockSiteLayoutSerializer
    {
        public DockSiteSerializationBehavior SerializationBehavior { get; set; }

        /// <summary>Lays the dock site out as the given layout says (this stand-in lays nothing out).</summary>
        public void LoadFromString(string layout, DockSite dockSite)
        {
        }
    }
}

namespace ActiproSoftware.Windows.Prism.Regions
{
    /// <summary>Hosts a Prism region's views in a dock site's windows.</summary>
    public class DockSiteRegionAdapter : Microsoft.Practices.Prism.Regions.IRegionAdapter
    {
    }
}
