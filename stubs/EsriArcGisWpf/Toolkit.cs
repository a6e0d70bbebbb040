// Stand-in for the ESRI ArcGIS API for WPF toolkit, which can't be had here: the map tool
// controls. They hold their settings only; nothing is drawn.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ESRI.ArcGIS.Client.Geometry;

namespace ESRI.ArcGIS.Client.Toolkit
{
    public delegate void ToolbarIndexChangedHandler(object sender, SelectedToolbarItemArgs e);

    public class Toolbar : Control
    {
        private readonly ObservableCollection<ToolbarItem> _items = new ObservableCollection<ToolbarItem>();

        public event ToolbarIndexChangedHandler ToolbarIndexChanged;

        public event ToolbarIndexChangedHandler ToolbarItemClicked;

        public ObservableCollection<ToolbarItem> Items { get { return _items; } }
    }

    public class ToolbarItem : ContentControl
    {
        public string Text { get; set; }
    }

    public class SelectedToolbarItemArgs : EventArgs
    {
        public ToolbarItem Item { get; set; }

        public int Index { get; set; }
    }

    public class MapControlBase : Control
    {
        public static readonly DependencyProperty MapProperty = DependencyProperty.Register("Map", typeof(Map), typeof(MapControlBase));

        public Map Map { get { return (Map)GetValue(MapProperty); } set { SetValue(MapProperty, value); } }
    }

    public class Navigation : MapControlBase { }

    public class MapProgressBar : MapControlBase { }

    public class MapTip : ContentControl
    {
        public GraphicsLayer GraphicsLayer { get; set; }

        public string Title { get; set; }

        public double HorizontalOffset { get; set; }

        public double VerticalOffset { get; set; }
    }

    public class OverviewMap : MapControlBase
    {
        public Layer Layer { get; set; }

        public Envelope MaximumExtent { get; set; }
    }

    public class Watermark : Control { }

    public class InfoWindow : ContentControl
    {
        public Map Map { get; set; }

        public MapPoint Anchor { get; set; }

        public bool IsOpen { get; set; }

        public double CornerRadius { get; set; }
    }

    public class Attribution : Control { }
}

namespace ESRI.ArcGIS.Client.Toolkit.DataSources
{
    public class OpenStreetMapLayer : TiledMapServiceLayer { }

    public class WmsLayer : DynamicMapServiceLayer { }

    public class KmlLayer : GraphicsLayer { }
}
