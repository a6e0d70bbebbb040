/*
 * Keeps a table-of-contents tree in step with a map control's layers. Each map layer whose legend
 * has items becomes a TocGroup, and a legend with several items also yields child TocLayer
 * entries. Map events (layer added, deleted, moved, selected, visibility changed, legend changed)
 * flow into the tree, and PropertyChanged events from groups and children flow back to the map
 * through tocLayer_PropertyChanged. Every structural change except adding goes through Refresh,
 * which discards the tree and rebuilds it from the map's current layer list, so tree objects do
 * not survive a move, delete or legend change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ESRI.ArcGIS.Client.Symbols;
using SDrawing = System.Drawing;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Map;
using System.Windows;
using System.Windows.Interop;
using Tuple = Velroren.Production.Gis.Data.Tuple;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    public class MapTreeTocModel : IToc, INotifyPropertyChanged
    {
        private bool _updateAllowed = true;
        /// <summary>
        /// Top-level groups, one for each layer with a non-empty legend, in the order the map
        /// reports layer names.
        /// </summary>
        private ObservableCollection<TocGroup> _tocGroups = new ObservableCollection<TocGroup>();
        /// <summary>
        /// Flat list of every child TocLayer across all groups. It is used to find a child by name
        /// for map visibility events and to unhook handlers in Refresh. Groups themselves are not
        /// in it.
        /// </summary>
        private ObservableCollection<TocLayer> _tocLayers = new ObservableCollection<TocLayer>();
        private IMapControl _mapControl;
        /// <summary>
        /// Pixel size used only for the icon of a single-item group; child icons are always 16×16.
        /// </summary>
        private int _iconSize = 16;
        private bool _allowDelete = true;
        private bool _enablePlayer;
        /// <summary>
        /// The group the tree treats as selected. tocLayer_PropertyChanged sets it directly, while
        /// the Selected setter also pushes the selection to the map.
        /// </summary>
        private TocGroup _selected;
        private string _title = "Map";
        public event EventHandler<TocMapSelectedEventArgs> OnTocMapSelected;
        public event EventHandler<TocLayerSelectedEventArgs> OnTocLayerSelected;

        /// <summary>
        /// Builds the initial tree before hooking the map's layer events, so layers that already
        /// exist are added once by Setup and not again through the added event.
        /// </summary>
        public MapTreeTocModel(IMapControl mapControl)
        {
            this._mapControl = mapControl;
            IMap map = mapControl.MapPart;
            Setup();

            mapControl.OnMapLayerAdded += new EventHandler<StringEventArgs>(mapControl_OnMapLayerAdded);
            mapControl.OnMapLayerDeleted += new EventHandler<StringEventArgs>(mapControl_OnMapLayerDeleted);
            mapControl.OnMapLayerSelected += new EventHandler<StringEventArgs>(mapControl_OnMapLayerSelected);
            mapControl.OnMapLayerMoved += new EventHandler<StringEventArgs>(mapControl_OnMapLayerMoved);
        }

        void mapControl_OnMapLayerSelected(object sender, StringEventArgs e)
        {
            // Matches on the group's display Name. If the group raises PropertyChanged for
            // IsSelected, tocLayer_PropertyChanged then selects the layer in the map, unless
            // _selected already has that name.
            TocGroup tocGroup = _tocGroups.FirstOrDefault(t => t.Name == e.Value);
            if (tocGroup != null)
            {
                tocGroup.IsSelected = true;
            }
        }

        void mapControl_OnMapLayerMoved(object sender, StringEventArgs e)
        {
            Refresh();
        }

        void Setup()
        {
            AddInitialLayers();

            // Removing before adding keeps a single visibility handler even if Setup runs more
            // than once.
            _mapControl.OnMapLayerVisibilityChanged -= new EventHandler<ValueEventArgs<Tuple>>(_mapControl_OnMapLayerVisibilityChanged);
            _mapControl.OnMapLayerVisibilityChanged += new EventHandler<ValueEventArgs<Tuple>>(_mapControl_OnMapLayerVisibilityChanged);
        }

        void AddInitialLayers()
        {
            List<string> layers = _mapControl.GetLayerNames();
            foreach (var layerName in layers)
            {
                AddLayer(layerName);
            }
        }

        void mapControl_OnMapLayerDeleted(object sender, StringEventArgs e)
        {
            RemoveLayer(e.Value);
        }

        void mapControl_OnMapLayerAdded(object sender, StringEventArgs e)
        {
            AddLayer(e.Value);
        }

        /// <summary>
        /// The private setter exists to raise a TocGroups change notification; Refresh assigns the
        /// property to itself for that purpose.
        /// </summary>
        public ObservableCollection<TocGroup> TocGroups
        {
            get { return _tocGroups; }
            private set
            {
                _tocGroups = value;
                NotifyPropertyChanged("TocGroups");
            }
        }

        public TocGroup Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // The field is set before the map call. A null value only clears it and leaves the
                // map's selection untouched.
                _selected = value;
                if (_selected != null)
                {
                    // Skips SelectLayer when the map already has this group's layer selected,
                    // so selection does not bounce between map and tree. The map's SelectedLayer
                    // must be an ESRI.ArcGIS.Client.Layer, or the cast throws.
                    if (_mapControl.SelectedLayer == null || ((ESRI.ArcGIS.Client.Layer)_mapControl.SelectedLayer).ID != _selected.LayerName)
                    {
                        object layer = _selected.Custom;
                        ((IMapLayers)_mapControl).SelectLayer(layer);
                    }
                }
            }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public int IconSize
        {
            get { return _iconSize; }
            set { _iconSize = value; }
        }

        /// <summary>
        /// Creates the tree entry for one map layer. A legend with no items adds nothing, so that
        /// layer gets no group. With one item, the group itself is checkable, shows that item's
        /// icon at _iconSize and takes the legend name. With several items, each non-Default item
        /// becomes a child TocLayer with a 16×16 icon, while a Default item only renames the group
        /// to its label. For example, items A (Default), B and C give a group named A with children
        /// B and C.
        /// </summary>
        void AddLayer(String name)
        {
            object layer = _mapControl.GetLayer(name);

            LegendItemCollection legend = _mapControl.GetLayerLegend(layer);
            // Remove-then-add leaves a single handler when Refresh re-adds a layer whose legend
            // collection was already hooked.
            legend.CollectionChanged -= new NotifyCollectionChangedEventHandler(legend_CollectionChanged);
            legend.CollectionChanged += new NotifyCollectionChangedEventHandler(legend_CollectionChanged);

            var groupName = legend.Name;
            var tocGroup = new TocGroup(_mapControl, name);
            tocGroup.Legend = legend;
            if (legend.Count > 0)
            {
                if (legend.Count == 1)
                {
                    tocGroup.CanBeChecked = true;
                    tocGroup.Custom = layer;
                    var li = legend[0];
                    var bitmap = li.Icon;
                    bitmap = bitmap.ResizeBitmap(_iconSize, _iconSize);
                    BitmapSource src = null;
                    // GetHbitmap creates a GDI bitmap that the garbage collector does not free, so
                    // the finally block deletes the handle once WPF has copied it into a
                    // BitmapSource.
                    IntPtr hBitmap = bitmap.GetHbitmap();
                    try
                    {
                        src = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                    finally
                    {
                        ComUtilities.DeleteObject(hBitmap);
                    }
                    tocGroup.ImageSymbol = src;
                    tocGroup.Visible = _mapControl.GetLayerVisibility(layer);
                    tocGroup.Name = groupName;
                }
                else
                {
                    tocGroup.CanBeChecked = true;
                    tocGroup.Custom = layer;
                    tocGroup.Visible = _mapControl.GetLayerVisibility(layer);
                    tocGroup.Name = groupName;
                    TocLayer tocLayer;
                    foreach (var l in legend)
                    {
                        // Children get no Custom layer object, so their visibility changes take
                        // the WrapperSet path in tocLayer_PropertyChanged, keyed by the group name
                        // and the child's label.
                        tocLayer = new TocLayer();
                        tocLayer.Group = tocGroup;
                        tocLayer.CanBeChecked = l.CanBeChecked;
                        var bitmap = l.Icon;
                        bitmap = bitmap.ResizeBitmap(16, 16);
                        BitmapSource src = null;
                        IntPtr hBitmap = bitmap.GetHbitmap();
                        try
                        {
                            src = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            ComUtilities.DeleteObject(hBitmap);
                        }
                        if (!l.Default)
                        {
                            tocLayer.Visible = true;
                            tocLayer.Name = l.Label;
                            tocLayer.ImageSymbol = src;
                            AddTocLayer(tocGroup, tocLayer);
                        }
                        else
                        {
                            tocGroup.Name = l.Label;
                        }
                    }
                }
                // Marking the new group selected can, through tocLayer_PropertyChanged, make the
                // map select this layer as well.
                AddGroup(tocGroup);

                tocGroup.IsSelected = true;
                tocGroup.IsExpanded = true;
            }
        }

        /// <summary>
        /// Rebuilds the tree when a legend's items change. The _ignoreRefresh flag makes legend
        /// notifications raised during the rebuild return at once instead of starting another
        /// Refresh. Exceptions from Refresh are discarded, so the flag is always cleared
        /// afterwards.
        /// </summary>
        void legend_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_ignoreRefresh)
            {
                _ignoreRefresh = true;
                try
                {
                    Refresh();
                }
                catch
                {
                }
                _ignoreRefresh = false;
            }
        }
        void AddGroup(TocGroup tocGroup)
        {
            // Groups share the same property handler as children; it tells them apart by the
            // sender's type.
            TocGroups.Add(tocGroup);
            tocGroup.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
            tocGroup.PropertyChanged += new PropertyChangedEventHandler(tocLayer_PropertyChanged);
        }

        void AddTocLayer(TocGroup tocGroup, TocLayer tocLayer)
        {
            // A child is recorded in three places: the group's Children (the displayed tree), the
            // group's TocLayers, and the model-wide _tocLayers list.
            tocGroup.Children.Add(tocLayer);
            tocGroup.TocLayers.Add(tocLayer);
            _tocLayers.Add(tocLayer);
            tocLayer.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
            tocLayer.PropertyChanged += new PropertyChangedEventHandler(tocLayer_PropertyChanged);
        }

        private void tocLayer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // For Visible, a TocLayer sender with a Custom layer object sets that layer's
            // visibility directly. Otherwise the map's set named after the parent group is looked
            // up. Only if that set is a WrapperSet is the sub-group named by the child's label
            // shown or hidden; any other set type is ignored.
            if (e.PropertyName == "Visible")
            {
                TocLayer tocLayer = sender as TocLayer;
                if (tocLayer.Custom != null)
                {
                    _mapControl.SetLayerVisibility(tocLayer.Custom, tocLayer.Visible);
                }
                else
                {
                    string groupName = tocLayer.Group.Name;
                    object set = _mapControl.GetSet(groupName);
                    WrapperSet wrappedSet = set as WrapperSet;
                    if (wrappedSet != null)
                    {
                        wrappedSet.SetGroupVisibility(tocLayer.Name, tocLayer.Visible);
                    }
                }
            }
            else if (e.PropertyName == "IsSelected")
            {
                // For IsSelected, only TocGroup senders count. Comparing by Name keeps a group
                // that is already _selected from re-selecting the map layer. Deselecting goes
                // through the Selected setter, whose null case leaves the map's selection alone.
                object layer = null;
                TocGroup tocGroup = sender as TocGroup;
                if (tocGroup != null)
                {
                    if (tocGroup.IsSelected)
                    {
                        if (_selected == null || _selected.Name != tocGroup.Name)
                        {
                            _selected = tocGroup;
                            if (tocGroup != null)
                                layer = tocGroup.Custom;
                            ((IMapLayers)_mapControl).SelectLayer(layer);
                        }
                    }
                    else
                    {
                        Selected = null;
                    }
                }
            }
        }

        void _mapControl_OnMapLayerVisibilityChanged(object sender, ValueEventArgs<Tuple> e)
        {
            // The tuple carries the layer name in Start and the new visibility as a bool in End.
            // Only child entries in _tocLayers are searched, so a name that matches only a group
            // is ignored.
            string layerName = e.Value.Start as string;
            TocLayer tocLayer = _tocLayers.FirstOrDefault(t => t.Name == layerName);
            if (tocLayer != null)
            {
                tocLayer.Visible = (bool)e.Value.End;
            }
        }

        /// <summary>
        /// Finds the group by LayerName (the map's layer name, not the display Name). Its property
        /// handler, legend handler and children's handlers are detached before the objects are
        /// dropped, so removed entries no longer write to the map or trigger refreshes. The tree is
        /// then rebuilt.
        /// </summary>
        void RemoveLayer(string name)
        {
            TocGroup tocGroup = _tocGroups.FirstOrDefault(t => t.LayerName == name);
            if (tocGroup != null)
            {
                tocGroup.PropertyChanged -= tocLayer_PropertyChanged;
                LegendItemCollection col = tocGroup.Legend;
                col.CollectionChanged -= legend_CollectionChanged;
                tocGroup.Legend = null;
                _tocGroups.Remove(tocGroup);
                foreach (var l in tocGroup.Children)
                {
                    l.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
                    _tocLayers.Remove(l);
                }
                Refresh();
            }
        }

        /// <summary>
        /// Throws away the whole tree and rebuilds it in the map's current layer order. Child
        /// handlers are unhooked first so the old TocLayer objects stop pushing changes to the map.
        /// The self-assignment of TocGroups raises a change notification for bound views.
        /// Afterwards every group and child is a new object, so references held across a Refresh
        /// point at detached entries.
        /// </summary>
        private void Refresh()
        {
            foreach (var tocLayer in _tocLayers)
            {
                tocLayer.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
            }
            TocGroups.Clear();
            TocGroups = TocGroups;
            _tocLayers.Clear();
            List<string> layers = _mapControl.GetLayerNames();
            foreach (var layerName in layers)
            {
                AddLayer(layerName);
            }
        }
        public void SelectLayer(object layer)
        {
            ((IMapLayers)_mapControl).SelectLayer(layer);
        }

        bool _visible = false;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        internal virtual void RaiseTocMapSelectedEvent(object layer)
        {
        }

        internal virtual void RaiseTocLayerSelectedEvent(object layer)
        {
        }

        #region ILegend Members

        /// <summary>
        /// Export settings are not supported by this table of contents, so callers get
        /// NotSupportedException.
        /// </summary>
        public void SetEnableExport(LayerExportType layerExportType, bool allow)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IToc Members

        public bool UpdateAllowed
        {
            get
            {
                return _updateAllowed;
            }
            set
            {
                _updateAllowed = value;
            }
        }

        public bool AllowDelete
        {
            get
            {
                return _allowDelete;
            }
            set
            {
                _allowDelete = value;
                SetAllowDelete(value);
            }
        }

        public void SetAllowDelete(bool allow)
        {
        }

        public bool EnablePlayer
        {
            get
            {
                return _enablePlayer;
            }
            set
            {
                _enablePlayer = value;
            }
        }

        public void SetAllowDelete(string layerName, bool allow)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when there is a subscriber.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        /// <summary>
        /// Moves the selected layer one step up and rebuilds the tree, then assigns the old group
        /// object back to Selected. If the map's selected layer ID differs from that group's layer
        /// name, the setter reselects the moved layer in the map.
        /// </summary>
        internal void MoveUp()
        {
            TocGroup tocGroup = Selected;
            if (tocGroup != null && tocGroup.Custom != null)
            {
                _mapControl.MoveLayer(tocGroup.Custom, MoveLayerPositionType.Up);
                Refresh();
                Selected = tocGroup;
            }
        }

        /// <summary>
        /// Same move, rebuild and reselect sequence as MoveUp, using the Down position.
        /// </summary>
        internal void MoveDown()
        {
            TocGroup tocGroup = Selected;
            if (tocGroup != null)
            {
                _mapControl.MoveLayer(tocGroup.Custom, MoveLayerPositionType.Down);
                Refresh();
                Selected = tocGroup;
            }
        }

        /// <summary>
        /// Same sequence, moving the selected layer to the top.
        /// </summary>
        internal void MoveTop()
        {
            TocGroup tocGroup = Selected;
            if (tocGroup != null)
            {
                _mapControl.MoveLayer(tocGroup.Custom, MoveLayerPositionType.Top);
                Refresh();
                Selected = tocGroup;
            }
        }

        /// <summary>
        /// Same sequence, moving the selected layer to the bottom.
        /// </summary>
        internal void MoveBottom()
        {
            TocGroup tocGroup = Selected;
            if (tocGroup != null)
            {
                _mapControl.MoveLayer(tocGroup.Custom, MoveLayerPositionType.Bottom);
                Refresh();
                Selected = tocGroup;
            }
        }

        /// <summary>
        /// ZoomToLayer takes a name, so the group's layer object is converted back with
        /// GetLayerName.
        /// </summary>
        internal void Zoom()
        {
            TocGroup tocGroup = Selected;
            if (tocGroup != null)
            {
                _mapControl.ZoomToLayer(_mapControl.GetLayerName(tocGroup.Custom));
            }
        }

        /// <summary>
        /// Only asks the map to delete the layer. The tree entry goes away when the map raises
        /// OnMapLayerDeleted, which RemoveLayer handles.
        /// </summary>
        internal void Delete()
        {
            TocGroup tocGroup = Selected;
            if (tocGroup != null)
            {
                _mapControl.DeleteLayer(tocGroup.Custom);
            }
        }
        /// <summary>
        /// Re-entrancy guard for legend_CollectionChanged; it is true only while a legend-triggered
        /// Refresh is running.
        /// </summary>
        private bool _ignoreRefresh = false;
    }
}
