using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Gis.Toc;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc
{
    /// <summary>
    /// The row of one map layer in a table of contents, with its legend entries as children. Its
    /// Name may become the legend's name; the map layer name it was made for stays in LayerName.
    /// </summary>
    public class TocGroup : TocLayer
    {
        private readonly IMapControl _mapControl;
        private bool _isExpanded;
        private bool _isTop;
        private bool _isBottom;

        public TocGroup(IMapControl mapControl, string name)
        {
            _mapControl = mapControl;
            LayerName = name;
            Name = name;
            Children = new ObservableCollection<TocLayer>();
            TocLayers = new ObservableCollection<TocLayer>();
            SetLayerOrderingProperties();
        }

        public string LayerName { get; private set; }

        public LegendItemCollection Legend { get; set; }

        /// <summary>
        /// The rows the tree shows under this group.
        /// </summary>
        public ObservableCollection<TocLayer> Children { get; private set; }

        /// <summary>
        /// The legend entries of this group.
        /// </summary>
        public ObservableCollection<TocLayer> TocLayers { get; private set; }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        /// <summary>
        /// The layer is drawn over all others (last in the map's layer order).
        /// </summary>
        public bool IsTop
        {
            get { return _isTop; }
            private set { _isTop = value; OnPropertyChanged("IsTop"); }
        }

        /// <summary>
        /// The layer is drawn under all others (first in the map's layer order).
        /// </summary>
        public bool IsBottom
        {
            get { return _isBottom; }
            private set { _isBottom = value; OnPropertyChanged("IsBottom"); }
        }

        /// <summary>
        /// Reads the layer's place from the map's current layer order.
        /// </summary>
        public void SetLayerOrderingProperties()
        {
            List<string> names = _mapControl.GetLayerNames();
            int index = names == null ? -1 : names.IndexOf(LayerName);
            IsBottom = index == 0;
            IsTop = index >= 0 && index == names.Count - 1;
        }
    }
}
