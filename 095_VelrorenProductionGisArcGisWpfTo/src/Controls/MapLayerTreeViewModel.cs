/*
 * Keeps a WPF table-of-contents tree in step with the layers of a map control, with one TocGroup
 * per map layer and TocLayer children built from that layer's legend. Map events (add, delete,
 * move, select, visibility) drive AddLayer, RemoveLayer and Refresh, which rebuild the tree.
 * Property changes on tree nodes flow back to the map as visibility changes, layer selection or
 * legend-item selection. The model subscribes to legends, legend items and nodes with a
 * remove-then-add pattern so that no handler is attached twice, and Dispose detaches them all. Two
 * flags, _ignoreSelection and _ignoreRefresh, stop the handlers from re-entering themselves while
 * the tree is being changed.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
  using Velroren.Production.Gis.Data;
  using Velroren.Production.Gis.Toc;
  using Velroren.Production.Gis.Utilities;
  using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;
  using Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc;
  using Velroren.Production.Gis.ArcGisWpf.Utilities;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Interop;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using Tuple = Velroren.Production.Gis.Data.Tuple;

  public class MapLayerTreeViewModel : MapViewModel 
  {
    /// <summary>
    /// Holds the groups in reverse order of the map's layer names, because AddGroup inserts each
    /// new group at index 0; for names [A, B, C] the collection ends as [C, B, A].
    /// </summary>
    private ObservableCollection<TocGroup> _tocGroupsReversed = new ObservableCollection<TocGroup> ();
    /// <summary>
    /// Flat list of every child TocLayer across all groups, searched by name when the map reports a
    /// visibility change.
    /// </summary>
    private ObservableCollection<TocLayer> _tocLayers = new ObservableCollection<TocLayer> ();

    /// <summary>
    /// Pixel size for the icon of a group whose legend has a single non-cluster item; child icons
    /// use a fixed 16.
    /// </summary>
    private int _iconSize = 16;

    private bool _enablePlayer;
    private bool _updateAllowed=true;
    private bool _allowDelete=true;

    private string _mapTitle = "Map";

    /// <summary>
    /// Set while ApplyOneSelection clears other groups, so the IsSelected branch of
    /// tocLayer_PropertyChanged ignores those deselections.
    /// </summary>
    bool _ignoreSelection = false;

    public string MapTitle 
    {
       get { return _mapTitle; }
       set { _mapTitle=value; }
    }

    /// <summary>
    /// Group of the last selected node; it is the target of the raise, lower, zoom and delete
    /// commands.
    /// </summary>
    TocGroup _selectedTocGroup;
    /// <summary>
    /// Last node that became selected; SymbolProperties opens only when this node has HasSymbol
    /// set.
    /// </summary>
    TocLayer _selectedTocLayer;
    ShowCallBack _showLayerTreeCallBack;
    ShowCallBack _showLayerSymbolCallBack;
    MapLayerViewModel _layerViewModel;

    /// <summary>
    /// Re-entrancy guard for Refresh, since AddLayer can raise legend events whose handlers call
    /// Refresh again.
    /// </summary>
    bool _ignoreRefresh=false;
    bool _visible;

    /// <summary>
    /// Builds the tree from the layers already on the map before subscribing to later map events.
    /// The layer view model it creates has its visibility option hidden.
    /// </summary>
    public MapLayerTreeViewModel(IMapControl mapControl, RelatedProperties relatedProperties) : base(mapControl, relatedProperties)
    {

      var mapPart = (MapControl as IMapParts).MapPart;

      Setup();
      (mapControl as IMapLayers).OnMapLayerAdded += new EventHandler<StringEventArgs>(mapControl_OnMapLayerAdded);
      (mapControl as IMapLayers).OnMapLayerDeleted += new EventHandler<StringEventArgs>(mapControl_OnMapLayerDeleted);
      (mapControl as IMapLayers).OnMapLayerSelected += new EventHandler<StringEventArgs>(mapControl_OnMapLayerSelected);
      (mapControl as IMapLayers).OnMapLayerMoved += new EventHandler<StringEventArgs>(mapControl_OnMapLayerMoved);
      // The companion layer view model shares this model's map control and properties.
      LayerViewModel = new MapLayerViewModel(MapControl, Properties);
      LayerViewModel.IsVisibilityVisible = false;
    }

    public MapLayerViewModel LayerViewModel
    {
      get { return _layerViewModel; }
      set 
      {
        _layerViewModel = value;
        OnPropertyChanged(LAYERVIEWMODEL);
      }
    }

    public static string LAYERVIEWMODEL = "LayerViewModel";

    public string Title
    {
      get{ return "Map Layers"; }
    }

    public int IconSize
    {
      get { return _iconSize; }
      set { _iconSize = value; }
    }

    void mapControl_OnMapLayerSelected(object sender, StringEventArgs e)
    {
      SelectTreeViewLayer(e.Value,true);
    }
 
    /// <summary>
    /// The visibility handler is removed before it is added, so calling Setup again leaves exactly
    /// one subscription.
    /// </summary>
    private void Setup()
    {
      AddInitialLayers();

      (MapControl as IMapLayers).OnMapLayerVisibilityChanged -= new EventHandler<ValueEventArgs<Tuple>>(MapControl_OnMapLayerVisibilityChanged);
      (MapControl as IMapLayers).OnMapLayerVisibilityChanged += new EventHandler<ValueEventArgs<Tuple>>(MapControl_OnMapLayerVisibilityChanged);
    }

    /// <summary>
    /// Adds a group for each current map layer, then selects the group that matches the map's
    /// selected layer, if any.
    /// </summary>
    private void AddInitialLayers()
    {
      var list = (MapControl as IMapLayers).GetLayerNames();
      foreach (var item in list)
      {
        AddLayer(item);
      }

      SelectTreeViewLayer(true);
    }

    /// <summary>
    /// If the moved layer's name is still in the map's list, the tree is rebuilt. Otherwise the
    /// existing groups only recompute their ordering properties.
    /// </summary>
    void mapControl_OnMapLayerMoved(object sender, StringEventArgs e)
    {
      bool refresh = false;
      string movedLayerName = e.Value;
      var list = (MapControl as IMapLayers).GetLayerNames();
      foreach (var item in list)
      {
        if (movedLayerName == item)
        {
          refresh = true;
          break;
        }
      }

      if (refresh)
        Refresh();
      else
      {
        foreach (TocGroup item in TocGroups)
        {
          item.SetLayerOrderingProperties();
        }
      }
    }

    /// <summary>
    /// Drops the group of the deleted layer, then reselects the node for whatever layer the map now
    /// reports as selected.
    /// </summary>
    void mapControl_OnMapLayerDeleted(object sender, StringEventArgs e)
    {
      RemoveLayer(e.Value);
      SelectTreeViewLayer(true);
    }

    /// <summary>
    /// Builds or replaces the group for the new layer, then reselects the map's selected layer in
    /// the tree.
    /// </summary>
    void mapControl_OnMapLayerAdded(object sender, StringEventArgs e)
    {
      AddLayer(e.Value);
      SelectTreeViewLayer(true);
    }

    public ObservableCollection<TocGroup> TocGroups
    {
      get
      {
        return _tocGroupsReversed;
      }
      // Assigning raises a "TocGroups" change even when the same collection instance is assigned
      // again, which Refresh relies on.
      private set
      {
        _tocGroupsReversed = value;
        OnPropertyChanged("TocGroups");
      }
    }

    public TocGroup Selected
    {
      get 
      {
        return _selectedTocGroup;
      }
      set
      {
        _selectedTocGroup = value;
      }
    }

    /// <summary>
    /// Deselects every group whose Custom is not the given map layer, so at most one group stays
    /// selected; the flag keeps those deselections from running the selection handler.
    /// </summary>
    private void ApplyOneSelection(object selectedLayer)
    {
      foreach (TocGroup item in TocGroups)
      {
        bool isNotSelected = item.Custom != selectedLayer;
        if(isNotSelected && item.IsSelected)
        {
            _ignoreSelection = true;
            item.IsSelected = false;
            _ignoreSelection = false;
        }
      }
    }
 
    /// <summary>
    /// Creates or rebuilds the group for one map layer. An existing group with the same Name is
    /// reused: its children are removed from both lists and it is rebuilt from the current legend.
    /// </summary>
    private void AddLayer(string name)
    {
        bool isReplacement = false;
        string defaultSymbolLabel = Resources.ClusterLabel;
        string defaultSymbolLabel2 = Resources.DefaultLabel;
        TocGroup tocGroup = _tocGroupsReversed.FirstOrDefault(t => t.Name == name);
        if (tocGroup != null)
        { 
            isReplacement = true;
            tocGroup.ImageSymbol=null;
        }
        var layer = (MapControl as IMapLayers).GetLayer(name);

        // Handlers are removed before they are added, so rebuilding the same layer does not stack
        // duplicate subscriptions on its legend.
        LegendItemCollection legend = (MapControl as IMapLayers).GetLayerLegend(layer);
        legend.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(legend_CollectionChanged);
        legend.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(legend_CollectionChanged);

        // The group is shown under the legend's name, not the layer name passed in, unless a
        // default legend item renames it below.
        string groupName = legend.Name;

        if (!isReplacement)
        {
            tocGroup = new TocGroup(MapControl, name);
        }
        else
        {
            foreach (TocLayer item in tocGroup.Children)
            {
                _tocLayers.Remove(item);
            }
            tocGroup.Children.Clear();
            tocGroup.TocLayers.Clear();
        }

        tocGroup.Legend = legend;

        if (legend.Count > 0)
        {
            // A layer counts as clustered when its first legend label contains the cluster
            // resource label, compared case-insensitively. A clustered layer always takes the
            // multi-item branch, even with one item.
            bool isCluster = legend[0].Label != null && legend[0].Label.ToLower().Contains(defaultSymbolLabel.ToLower());
            if (legend.Count == 1 && !isCluster)
            {
                // only one legend item...
                tocGroup.CanBeChecked = true;
                tocGroup.Custom = layer;
                var legendItem = legend [0];
                legendItem.PropertyChanged -= new PropertyChangedEventHandler (legendItem_PropertyChanged);
                legendItem.PropertyChanged += new PropertyChangedEventHandler (legendItem_PropertyChanged);
                System.Drawing.Bitmap bitmap = legendItem.Icon;
                bitmap = CursorHelper.ResizeBitmap (bitmap, _iconSize, _iconSize);
                BitmapSource bitmapSource = null;
                // GetHbitmap creates a GDI bitmap that the caller owns. Deleting it in the finally
                // block frees the handle even if the conversion throws, after WPF has copied the
                // pixels.
                IntPtr hbitmap = bitmap.GetHbitmap ();
                try
                {
                    bitmapSource = Imaging.CreateBitmapSourceFromHBitmap (
                      hbitmap,
                      IntPtr.Zero,
                      System.Windows.Int32Rect.Empty,
                      BitmapSizeOptions.FromEmptyOptions ());
                }
                finally
                {
                    Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject (hbitmap);
                }

                tocGroup.ImageSymbol = bitmapSource;

                tocGroup.Visible = (MapControl as IMapLayers).GetLayerVisibility(layer);
                tocGroup.Name = groupName;
            }
            else
            {
                // Multi-item or clustered legend: the group is checkable and bound to the layer,
                // and each visible legend item becomes a child node.
                tocGroup.CanBeChecked = true;
                tocGroup.Custom = layer;
                tocGroup.Visible = (MapControl as IMapLayers).GetLayerVisibility(layer);
                tocGroup.Name = groupName;

                foreach (var legendItem in legend)
                {
                    legendItem.PropertyChanged -= new PropertyChangedEventHandler(legendItem_PropertyChanged);
                    legendItem.PropertyChanged += new PropertyChangedEventHandler(legendItem_PropertyChanged);
                    if (legendItem.Visible)
                    {
                      TocLayer tocLayer = new TocLayer();
                      tocLayer.Group = tocGroup;
                      tocLayer.CanBeChecked = legendItem.CanBeChecked;
                      System.Drawing.Bitmap w16 = legendItem.Icon;
                      w16=Velroren.Production.Gis.ArcGisWpf.Utilities.CursorHelper.ResizeBitmap(w16,16,16);
                      IntPtr hbitmap16 = w16.GetHbitmap();
                      BitmapSource bmp;
                      try
                      {
                          bmp = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hbitmap16,IntPtr.Zero, System.Windows.Int32Rect.Empty,System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                      }
                      finally
                      {
                          Velroren.Production.Gis.Utilities.ComUtilities.DeleteObject(hbitmap16);
                      }
                      // A default legend item adds no child; instead its label replaces the group
                      // name. Non-default items become visible child nodes with their own 16-pixel
                      // icons.
                      if (!legendItem.Default)
                      {
                          tocLayer.Visible = true;
                          tocLayer.Name = legendItem.Label;
                          tocLayer.ImageSymbol = bmp;
                          AddTocLayer(tocGroup, tocLayer);
                      }
                      else
                          tocGroup.Name = legendItem.Label;
                    }
                }
            }
            // AddGroup either inserts the group at the top or replaces the group with the same
            // Name in place.
            AddGroup(tocGroup);
        }
        else
        {
            // A legend with no items gives a bare checkable group with no children.
            tocGroup.CanBeChecked = true;
            tocGroup.Custom = layer;
            tocGroup.Visible = (MapControl as IMapLayers).GetLayerVisibility(layer);
            tocGroup.Name = groupName;
            AddGroup(tocGroup);
        }
        // Re-attaches the node handler on every group and child, not only the new ones; the
        // remove-then-add pattern keeps it to one subscription each.
        AddTocLayerListener();
    }

    private void AddTocLayerListener()
    {
      foreach (TocGroup tocGroup in TocGroups)
      {
          tocGroup.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
          tocGroup.PropertyChanged += new PropertyChangedEventHandler(tocLayer_PropertyChanged);

        foreach (TocLayer tocLayer in tocGroup.Children)
        {
            tocLayer.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
            tocLayer.PropertyChanged += new PropertyChangedEventHandler(tocLayer_PropertyChanged);
        }
      }
    }

        /// <summary>
        /// Any change on a legend item rebuilds the whole tree and then reselects the map's
        /// selected layer.
        /// </summary>
        void legendItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
          Refresh();

          SelectTreeViewLayer(true);
        }

        /// <summary>
        /// Keeps the legend-item subscriptions matched to the legend contents: removed items are
        /// detached and added items attached once. Every change, including resets, then triggers a
        /// rebuild.
        /// </summary>
        void legend_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                //detach
                foreach (Velroren.Production.Gis.Toc.LegendItem item in e.OldItems)
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(legendItem_PropertyChanged);
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Velroren.Production.Gis.Toc.LegendItem item in e.NewItems)
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(legendItem_PropertyChanged);
                    item.PropertyChanged += new PropertyChangedEventHandler(legendItem_PropertyChanged);
                }
            }
             Refresh();
          
        }
    /// <summary>
    /// Matches on the group's display Name. A new name is inserted at index 0, and a known name is
    /// overwritten at the same index, so the group keeps its place in the list.
    /// </summary>
    private void AddGroup(TocGroup tocGroup)
    {
      int index = -1;
      TocGroup t = TocGroups.FirstOrDefault(g => g.Name == tocGroup.Name);
      if (t != null)
        index = TocGroups.IndexOf(t);

      if (index < 0)
        TocGroups.Insert(0,tocGroup);
      else
        TocGroups[index] = tocGroup;
    }

    /// <summary>
    /// A child is recorded in the group's Children and TocLayers and in the flat _tocLayers list,
    /// and AddLayer and RemoveLayer keep all three in step.
    /// </summary>
    private void AddTocLayer(TocGroup tocGroup,TocLayer tocLayer)
    {
      tocGroup.Children.Add (tocLayer);
      tocGroup.TocLayers.Add(tocLayer);
      _tocLayers.Add(tocLayer);
    }

 
    /// <summary>
    /// Handles changes raised by both groups and child nodes. A "Visible" change is pushed to the
    /// map, and a change to selected drives map and legend selection.
    /// </summary>
    void tocLayer_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Visible")
        {
            TocLayer tocLayer = sender as TocLayer;
            if (tocLayer != null)
            {
                object custom = tocLayer.Custom;
            }
            TocGroup tocGroup = sender as TocGroup;
            if (tocGroup != null)
            {
                object custom = tocGroup.Custom;
            }

            // A node bound to a map layer toggles that layer. Otherwise the parent group's name is
            // looked up as a map set, and if it is a WrapperSet, the sub-group with this node's
            // name is toggled.
            if (tocLayer.Custom != null)
            {
                (MapControl as IMapLayers).SetLayerVisibility(tocLayer.Custom, tocLayer.Visible);
            }
            else
            {
                string name = tocLayer.Group.Name;
                var setItem = (MapControl as IMapSets).GetSet(name);
                if (setItem is WrapperSet)
                {
                    (setItem as WrapperSet).SetGroupVisibility(tocLayer.Name, tocLayer.Visible);
                }
            }
        }
        else if (e.PropertyName == "IsSelected")
        {
              // Deselections made by ApplyOneSelection, and any deselection at all, end here; only
              // a node becoming selected continues.
              if(_ignoreSelection)
                return;
            TocLayer tocLayer=sender as TocLayer;
            if(!tocLayer.IsSelected)
                return;
            
            _selectedTocLayer=tocLayer;
            
            TocGroup group=sender as TocGroup;
            object selectedLayer=null;
            string groupName=null;
            TocGroup topGroup=null;
            if(group!=null)
            {
                topGroup=group;
                selectedLayer=topGroup.Custom;
            }
            else
            {
                selectedLayer = tocLayer.Group.Custom;
                topGroup=tocLayer.Group;
            }
            groupName=topGroup.Name;
            LegendItemCollection legend=(MapControl as IMapLayers).GetLayerLegend(selectedLayer);
            
            // The symbol editor is offered only when the legend's selected item has a point, line
            // or fill source symbol; with no selected item or no source symbol, HasSymbol is
            // false.
            if(legend.SelectedLegendItem != null && legend.SelectedLegendItem.SourceSymbol != null)
              {
                  tocLayer.HasSymbol = (legend.SelectedLegendItem.SourceSymbol is Velroren.Production.Gis.Symbol.PointSymbol 
                      || legend.SelectedLegendItem.SourceSymbol is Velroren.Production.Gis.Symbol.LineSymbol 
                      || legend.SelectedLegendItem.SourceSymbol is Velroren.Production.Gis.Symbol.FillSymbol);
              }
              
            else
                tocLayer.HasSymbol=false;
              
            
            // A node whose name equals its group's name is the group itself. Selecting it clears
            // the other groups and, if the map has a different layer selected, clears the
            // legend-item selection and selects this layer on the map. Selecting a child selects
            // the matching legend item instead.
            if(groupName == tocLayer.Name )
            {
              ApplyOneSelection(selectedLayer);

              if((MapControl as IMapLayers).SelectedLayerName != tocLayer.Name)
              {
                legend.SelectLegendItem(null);
                (MapControl as IMapLayers).SelectLayer(selectedLayer);
              }
            }
            else
            {
              legend.SelectLegendItem(tocLayer.Name);
            }

            Selected = topGroup;
            _ignoreSelection = false;
        }
    }

    /// <summary>
    /// The event tuple carries the layer name in Start and the new visibility as a bool in End.
    /// Only child nodes are matched by name, so group nodes are not updated here.
    /// </summary>
    private void MapControl_OnMapLayerVisibilityChanged(object sender, ValueEventArgs<Tuple> e)
    {
        string layerName = e.Value.Start as string;

        TocLayer tocLayer = _tocLayers.FirstOrDefault(t => t.Name == layerName);
        if (tocLayer != null)
        {
            tocLayer.Visible = (bool)e.Value.End;
        }
    }

    /// <summary>
    /// Looks the group up by LayerName, detaches its node and legend handlers, removes it and its
    /// children from both lists, and then rebuilds the tree.
    /// </summary>
    private void RemoveLayer(string name)
    {
        TocGroup tocGroup = _tocGroupsReversed.FirstOrDefault(t => t.LayerName == name);
        if (tocGroup != null)
        {
            tocGroup.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);

            LegendItemCollection legend = tocGroup.Legend;
            legend.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(legend_CollectionChanged);
            tocGroup.Legend = null;
            _tocGroupsReversed.Remove(tocGroup);

            foreach (TocLayer item in tocGroup.Children)
            {
                item.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
                _tocLayers.Remove(item);
            }
            Refresh();
        }
    }
    /// <summary>
    /// Rebuilds the tree from scratch: detaches the child handlers, clears both lists, re-adds
    /// every map layer, then reselects the map's selected layer. Nested calls while a rebuild is
    /// running do nothing.
    /// </summary>
    void Refresh()
    {
        try
        {
            if (!_ignoreRefresh)
            {
                _ignoreRefresh = true;
                //remove changed event
                foreach (TocLayer item in _tocLayers)
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
                }
                this.TocGroups.Clear();
                this.TocGroups = TocGroups;
                _tocLayers.Clear();
                foreach (string layerName in (MapControl as IMapLayers).GetLayerNames())
                {
                    AddLayer(layerName);
                }
                _ignoreRefresh = false;
                // The guard is cleared before reselecting, so selection-triggered refreshes are
                // allowed again at this point.
                SelectTreeViewLayer(true);
            }
        }
        catch (Exception)// catch enumeration modification errors
        {
        }
        finally
        {
            _ignoreRefresh = false;
        }

    }

    /// <summary>
    /// Does nothing when the map has no selected layer.
    /// </summary>
    void SelectTreeViewLayer(bool select)
    {
      string selectedLayer=(MapControl as IMapLayers).SelectedLayerName;
      
      if(selectedLayer!=null) 
        SelectTreeViewLayer(selectedLayer,select);
    }

    /// <summary>
    /// Matches a group by display Name and sets both IsSelected and IsExpanded, but only when the
    /// selection state would change. Setting IsSelected fires the node handler, which can select
    /// the layer on the map.
    /// </summary>
    void SelectTreeViewLayer(string layerName,bool select)
    {
        TocGroup gr = _tocGroupsReversed.FirstOrDefault(t => t.Name == layerName);
        if (gr != null && gr.IsSelected != select)
        {
            gr.IsSelected = select;
            gr.IsExpanded = select;
        }
    }
    /// <summary>
    /// Selection goes through the map; the tree follows through the OnMapLayerSelected event.
    /// </summary>
    public void SelectLayer(object layer)
    {
      (MapControl as IMapLayers).SelectLayer(layer);
    }


    public bool Visible
    {
        get { return _visible; }
        set { _visible = value; }
    }
    #region IMapActionView Members


    public bool UpdateAllowed
    {
      get{ return _updateAllowed; }
      set {_updateAllowed=value;}
    }

    public bool AllowDelete
    {
        get { return _allowDelete; }
        set { _allowDelete = value; 
              SetAllowDelete(value);
            }
    }
    public void SetAllowDelete(bool allow)
    {
    }
    public bool EnablePlayer
    {
      get { return _enablePlayer; }
      set { _enablePlayer = value; }
    }

    /// <summary>
    /// Moves the selected layer down one place, rebuilds the tree, and restores Selected to the
    /// group captured before the move. Refresh replaces the group objects, so this keeps the
    /// commands bound to the same map layer through Custom.
    /// </summary>
    public void LayerLower()
    {
      TocGroup topGroup=Selected;
      if(topGroup==null||topGroup.Custom==null)
        return;
 
      (MapControl as IMapLayers).MoveLayer(topGroup.Custom, MoveLayerPositionType.Lower);
      Refresh();
      Selected=topGroup;
    }
 
    /// <summary>
    /// Same as LayerLower but upward; only a null selection is checked here, not a null Custom.
    /// </summary>
    public void LayerRaise()
    {
      TocGroup topGroup=Selected;
      if(topGroup==null)
        return;
      
      (MapControl as IMapLayers).MoveLayer(topGroup.Custom,MoveLayerPositionType.Raise);
      Refresh();
      Selected=topGroup;
    }

    /// <summary>
    /// A non-basemap layer is sent to the bottom and then raised one step, so it ends just above
    /// the bottom layer. For example, with layers [Base, X, Y] from bottom to top, lowering Y gives
    /// [Y, Base, X] and then [Base, Y, X]. A layer whose name is in the basemap list stays at the
    /// very bottom.
    /// </summary>
    public void LayerLowerToBottom()
    {
      TocGroup topGroup = Selected;
      if (topGroup == null)
          return;

      (MapControl as IMapLayers).MoveLayer(topGroup.Custom, MoveLayerPositionType.Bottom);

      bool baseMap = false;
      List<string> listBase = (MapControl as IMapLayers).GetBaseMapLayerNames();
      foreach (var item in listBase)
      {
          if (Selected.Name.Equals(item))
              baseMap = true;
      }
      if(!baseMap)
        (MapControl as IMapLayers).MoveLayer(topGroup.Custom, MoveLayerPositionType.Raise);

      Refresh();
      Selected = topGroup;
    }

    /// <summary>
    /// Moves the selected layer to the top, rebuilds the tree, and restores the previous Selected
    /// group.
    /// </summary>
    public void LayerRaiseToTop()
    {
      TocGroup topGroup = Selected;
      if (topGroup == null)
          return;

      (MapControl as IMapLayers).MoveLayer(topGroup.Custom, MoveLayerPositionType.Top);
      Refresh();
      Selected = topGroup;
    }

    /// <summary>
    /// Resolves the selected group's map layer back to its name, because ZoomToLayer is called with
    /// a name.
    /// </summary>
    public void Zoom()
    {
       TocGroup topGroup = Selected;
       if (topGroup != null)
       {
         (MapControl as IMapAction).ZoomToLayer(
            (MapControl as IMapLayers).GetLayerName(topGroup.Custom));
       }
    }

    /// <summary>
    /// Only asks the map to delete the layer; the tree drops the group when the map raises
    /// OnMapLayerDeleted.
    /// </summary>
    public void Delete()
    {
      TocGroup topGroup=Selected;
      if(topGroup!=null)
        (MapControl as IMapLayers).DeleteLayer(topGroup.Custom);
    }

   #region ISymbolView Members

    string _symbolTitle="Symbol";

   public string SymbolTitle
    {
      get { return _symbolTitle; }
      set { _symbolTitle=value; }
    }
 
 
   BitmapFrame _symbolIcon;

   public BitmapFrame Icon
    {
      get{ return _symbolIcon; }
      set { _symbolIcon=value; }
    }
    /// <summary>
    /// Opens the symbol editor for the last selected node when it has an editable symbol. A host
    /// callback, if set, receives the view and model with modal set to true; otherwise the view is
    /// shown as a dialog owned by UserControl.
    /// </summary>
    public void SymbolProperties()
    {
      if(_selectedTocLayer!= null && _selectedTocLayer.HasSymbol)
      {
          MapLayerSymbolViewModel model = new MapLayerSymbolViewModel(MapControl, null);
          model.PropertyChanged -= new PropertyChangedEventHandler(layerSymbolModel_PropertyChanged);
          model.PropertyChanged += new PropertyChangedEventHandler(layerSymbolModel_PropertyChanged);
          MapLayerSymbolView mapLayerSymbolView = new MapLayerSymbolView(model, _symbolTitle,_symbolIcon);
          if (ShowLayerSymbolCallBack != null)
              ShowLayerSymbolCallBack(mapLayerSymbolView, model, true);
          else
              mapLayerSymbolView.ShowDialog(UserControl);
      }
    }

    #endregion
    #endregion

    /// <summary>
    /// Host hook that receives a view, its model and a modal flag; SymbolProperties ignores the
    /// returned bool.
    /// </summary>
    public delegate bool ShowCallBack(object view, object model, bool modal);

    public ShowCallBack ShowLayerTreeCallBack { get { return _showLayerTreeCallBack; } set { _showLayerTreeCallBack = value; } }
    public ShowCallBack ShowLayerSymbolCallBack { get { return _showLayerSymbolCallBack; } set { _showLayerSymbolCallBack = value; } }

    /// <summary>
    /// Only a symbol color change is applied: the editor's color is converted to a drawing color
    /// and set on the map's currently selected layer.
    /// </summary>
    void layerSymbolModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      MapLayerSymbolViewModel m = sender as MapLayerSymbolViewModel;
      string propName = e.PropertyName;
      if (propName == MapLayerSymbolViewModel.SYMBOLCOLOR)
      {
        System.Drawing.Color newColor = MapLayerSymbolViewModel.GetColor(m.SymbolColor);
        (MapControl as IMapLayers).SetSymbolColor((MapControl as IMapLayers).SelectedLayer, newColor);
      }
    }
   
    private bool _okCancelButtonBar=true;

    public bool OkCancelButtonBar
    {
      get { return _okCancelButtonBar; }
      // Raises a change notification only when the value actually changes.
      set
      {
        if (_okCancelButtonBar != value)
        {
          _okCancelButtonBar = value;
          OnPropertyChanged(OKCANCELBUTTONBAR);
        }
      }
    }

    public static string OKCANCELBUTTONBAR = "OkCancelButtonBar";


    /// <summary>
    /// Detaches every handler this model attached, on the map, on groups and children, and on each
    /// legend and its items, so the map and legends no longer reference it. Then it disposes the
    /// companion layer view model.
    /// </summary>
    public override void Dispose()
    {
      (MapControl as IMapLayers).OnMapLayerAdded -= new EventHandler<StringEventArgs>(mapControl_OnMapLayerAdded);
      (MapControl as IMapLayers).OnMapLayerDeleted -= new EventHandler<StringEventArgs>(mapControl_OnMapLayerDeleted);
      (MapControl as IMapLayers).OnMapLayerSelected -= new EventHandler<StringEventArgs>(mapControl_OnMapLayerSelected);
      (MapControl as IMapLayers).OnMapLayerMoved -= new EventHandler<StringEventArgs>(mapControl_OnMapLayerMoved);
      (MapControl as IMapLayers).OnMapLayerVisibilityChanged -= new EventHandler<ValueEventArgs<Tuple>>(MapControl_OnMapLayerVisibilityChanged);
      foreach (TocGroup tocGroup in TocGroups)
      {
        tocGroup.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
        foreach (TocLayer tocLayer in tocGroup.Children)
          tocLayer.PropertyChanged -= new PropertyChangedEventHandler(tocLayer_PropertyChanged);
        if (tocGroup.Legend != null)
        {
          tocGroup.Legend.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(legend_CollectionChanged);
          foreach (var legendItem in tocGroup.Legend)
            legendItem.PropertyChanged -= new PropertyChangedEventHandler(legendItem_PropertyChanged);
        }
      }
      LayerViewModel.Dispose();
    }
  }
}
