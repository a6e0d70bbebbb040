using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Toc;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// The map's layers as grid rows, in map order: one row per layer, and under the row of the
    /// legend layer one row per legend entry that the filter lets through. Layer rows hold their
    /// map layer in Custom; only they can be selected and moved.
    /// </summary>
    public class MapGridTocModel : INotifyPropertyChanged
    {
        private readonly IMapControl _mapControl;
        private readonly string _legendLayerName;
        private readonly List<string> _legendItemsFilter;
        private readonly ObservableCollection<string> _layerFilter = new ObservableCollection<string>();
        private readonly ObservableCollection<TocLayer> _tocLayers = new ObservableCollection<TocLayer>();
        private TocLayer _selected;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <param name="mapControl">The map whose layers are listed.</param>
        /// <param name="legendLayerName">The layer whose legend entries are listed.</param>
        /// <param name="legendItemsFilter">The legend labels to list; null lists them all.</param>
        public MapGridTocModel(IMapControl mapControl, string legendLayerName, List<string> legendItemsFilter)
        {
            _mapControl = mapControl;
            _legendLayerName = legendLayerName;
            _legendItemsFilter = legendItemsFilter;
            _layerFilter.CollectionChanged += (sender, e) => Refresh();
            _mapControl.OnMapLayerAdded += (sender, e) => Refresh();
            _mapControl.OnMapLayerDeleted += (sender, e) => Refresh();
            _mapControl.OnMapLayerMoved += (sender, e) => Refresh();
            Refresh();
        }

        /// <summary>
        /// The names of the layers that get rows; when empty, every layer does.
        /// </summary>
        public ObservableCollection<string> LayerFilter
        {
            get { return _layerFilter; }
        }

        public ObservableCollection<TocLayer> TocLayers
        {
            get { return _tocLayers; }
        }

        public TocLayer Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                NotifyPropertyChanged("Selected");
            }
        }

        internal void MoveUp()
        {
            Move(MoveLayerPositionType.Up);
        }

        internal void MoveDown()
        {
            Move(MoveLayerPositionType.Down);
        }

        /// <summary>
        /// Moves the selected layer, then selects its row again in the rebuilt grid.
        /// </summary>
        private void Move(MoveLayerPositionType position)
        {
            object layer = _selected == null ? null : _selected.Custom;
            if (layer != null)
            {
                _mapControl.MoveLayer(layer, position);
                Refresh();
                Selected = _tocLayers.FirstOrDefault(t => t.Custom == layer);
            }
        }

        private void Refresh()
        {
            foreach (TocLayer row in _tocLayers)
            {
                row.PropertyChanged -= LayerRow_PropertyChanged;
            }
            _tocLayers.Clear();
            foreach (string name in _mapControl.GetLayerNames())
            {
                if (_layerFilter.Count > 0 && !_layerFilter.Contains(name))
                {
                    continue;
                }
                object layer = _mapControl.GetLayer(name);
                TocGroup group = new TocGroup(_mapControl, name);
                group.Custom = layer;
                group.CanBeChecked = true;
                group.Visible = _mapControl.GetLayerVisibility(layer);
                group.PropertyChanged += LayerRow_PropertyChanged;
                _tocLayers.Add(group);
                if (name == _legendLayerName)
                {
                    foreach (LegendItem item in _mapControl.GetLayerLegend(layer))
                    {
                        if (_legendItemsFilter == null || _legendItemsFilter.Contains(item.Label))
                        {
                            TocLayer row = new TocLayer { Group = group, Name = item.Label, Visible = item.Visible, CanBeChecked = item.CanBeChecked };
                            group.Children.Add(row);
                            _tocLayers.Add(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ticking a layer row shows or hides its map layer.
        /// </summary>
        private void LayerRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TocLayer row = (TocLayer)sender;
            if (e.PropertyName == "Visible")
            {
                _mapControl.SetLayerVisibility(row.Custom, row.Visible);
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
