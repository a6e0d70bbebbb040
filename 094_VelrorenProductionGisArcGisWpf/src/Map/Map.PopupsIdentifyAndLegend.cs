/*
 * Shows feature details in popups, hit-tests points on the map, prints the map, loads Excel, text
 * and map-service XML data, picks default renderers for spatial file sets and wires legend events
 * for the map. ShowPopup sends a point to one of two windows, a MapPopup or an InfoWindow, each
 * created on first use and reused afterwards. Both windows take their content from the feature's
 * own field values or from the tip fields of the selected WrapperSetGraphicLayer, found by the
 * feature's id. Identify asks the private overload for hits on the selected layer and expands
 * cluster graphics into their members. Loaded record sets pass through RenderLoadedShapeRecordSet,
 * which gets them a symbol and tip fields before they are added and zoomed to. GetLayerLegend
 * subscribes handlers so that picking a legend item selects its layer and a symbol edit is copied
 * back to the selected set.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Map
{
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Input;
  using ESRI.ArcGIS.Client;
  using ESRI.ArcGIS.Client.Geometry;
  using ESRI.ArcGIS.Client.Toolkit;
  using Velroren.Production.Gis;
  using Velroren.Production.Gis.ArcGisWpf.Layer;
  using Velroren.Production.Gis.Data;
  using Velroren.Production.Gis.Map;
  using Velroren.Production.Gis.Renderer;
  using Velroren.Production.Gis.Symbol;
  using Velroren.Production.Gis.Toc;
  using Velroren.Production.Gis.Utilities;
  using MapPopup = Velroren.Production.Gis.ArcGisWpf.Controls.MapPopup;
  using MapUtilities = Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities;
  using MapGlobalSingleton = Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton;
  using GraphicLayerUtilities = Velroren.Production.Gis.ArcGisWpf.Utilities.GraphicLayerUtilities;
  using GeometryFactory = Velroren.Production.Gis.ArcGisWpf.Shape.GeometryFactory;
  using CustomSymbolClusterer = Velroren.Production.Gis.ArcGisWpf.Renderer.CustomSymbolClusterer;
  using LayerFieldName = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName;
  using PointFeature = Velroren.Production.Gis.Shape.PointFeature;
  using Color = System.Drawing.Color;

  /// <summary>
  /// Map 
  /// </summary>
  internal partial class Map : IMap
  {
    /// <summary>
    /// _locker
    /// </summary>
    private static string _locker = "lockit";

    /// <summary>
    /// _issuedWarning
    /// </summary>
    private static List<string> _issuedWarning = new List<string>();

    /// <summary>
    /// _waitLock
    /// </summary>
    private static string _waitLock = "waitLock";

    /// <summary>
    /// AddSetDelegate
    /// </summary>
    /// <param name="set">set</param>
    public delegate void AddSetDelegate(object set);

    /// <summary>
    /// ChangeProgressDelegate
    /// </summary>
    /// <param name="on">on</param>
    public delegate void ChangeProgressDelegate(bool on);

    /// <summary>
    /// InitializeDelegate
    /// </summary>
    /// <param name="layer">layer</param>
    public delegate void InitializeDelegate(object layer);

    /// <summary>
    /// LoadMapDelegate
    /// </summary>
    public delegate void LoadMapDelegate();

    /// <summary>
    /// RaiseMapLayerAddedEventDelegate
    /// </summary>
    /// <param name="args">args</param>
    public delegate void RaiseMapLayerAddedEventDelegate(object args);

    /// <summary>
    /// SetMousePointerWaitDelegate
    /// </summary>
    public delegate void SetMousePointerWaitDelegate();

    /// <summary>
    /// SetSystemDataLoadDelegate
    /// </summary>
    /// <param name="keyValuePairPair">keyValuePairPair</param>
    public delegate void SetSystemDataLoadDelegate(KeyValuePair<string, KeyValuePair<int, int>> keyValuePairPair);

    /// <summary>
    /// UnSetMousePointerWaitDelegate
    /// </summary>
    public delegate void UnSetMousePointerWaitDelegate();

    /// <summary>
    /// ZoomToExtentDelegate
    /// </summary>
    /// <param name="args">args</param>
    public delegate void ZoomToExtentDelegate(object[] args);

    /// <summary>
    /// ShowPopup
    /// </summary>
    /// <param name="pointFeature">pointFeature</param>
    /// <param name="relatedProperties">relatedProperties</param>
    /// <returns>bool or not</returns>
    public bool ShowPopup(PointFeature pointFeature, RelatedProperties relatedProperties)
    {
      // _doMapPopup picks the window type. Both paths first create or close their window, so a
      // call with a null feature only hides the previous window and returns true.
      if (_doMapPopup)
      {
        return ShowMapPopup(pointFeature, relatedProperties);
      }
      else
      {
        return ShowInfoWindow(pointFeature, relatedProperties);
      }
    }

    /// <summary>
    /// Identify
    /// </summary>
    /// <param name="shape">shape</param>
    /// <param name="tolerance">tolerance</param>
    /// <returns>wpf graphics</returns>
    public IList<Velroren.Production.Gis.Shape.IShapeFeature> Identify(Velroren.Production.Gis.Shape.IShape shape, double tolerance)
    {
      // Only point shapes are hit-tested; for any other shape the list stays empty.
      var shapeFeatures = new List<Velroren.Production.Gis.Shape.IShapeFeature>();
      List<Graphic> mapGraphics = new List<ESRI.ArcGIS.Client.Graphic>();
      object selectedLayer;

      if (shape is Velroren.Production.Gis.Shape.IPoint)
      {
        MapPoint mapPoint = GeometryFactory.Point((Velroren.Production.Gis.Shape.IPoint)shape);
        // The hits come from the selected layer only. If that layer has an active graphic, that
        // graphic is the only hit.
        mapGraphics = Identify(mapPoint, out selectedLayer, tolerance, true);

        Graphic clusterHit = null;

        // Each hit becomes a PointFeature carrying the graphic's record id, and the loop stops at
        // the first cluster graphic. For hits [A, cluster C, B], A is added, C ends the loop, B is
        // skipped, and C's members are then appended.
        foreach (var item in mapGraphics)
        {
          string id = (MapUtilities.GetValue(item, LayerFieldName.SHAPERECORDID) as string);

          var value = MapUtilities.GetValue(item, CustomSymbolClusterer.CLUSTERGRAPHIC);
          if (value != null)
          {
            clusterHit = (Graphic)value;
            break;
          }

          Velroren.Production.Gis.Shape.Point point = GeometryFactory.InternalPoint((ESRI.ArcGIS.Client.Geometry.MapPoint)item.Geometry);
          ((Velroren.Production.Gis.Shape.IPoint)shape).Id = id;
          PointFeature pointFeature = new PointFeature(point);
          ((Velroren.Production.Gis.Shape.Point)pointFeature).Id = id;
          shapeFeatures.Add(pointFeature);

        }

        // The member graphics are read from the cluster's CLUSTERGRAPHICS attribute. If that value
        // is not a List<Graphic>, the as cast yields null and no members are added.
        if (clusterHit != null)
        {
          var clusterItems = MapUtilities.GetValue(clusterHit, CustomSymbolClusterer.CLUSTERGRAPHICS) as List<Graphic>;

          if (clusterItems != null)
          {
            foreach (var item in clusterItems)
            {
              Velroren.Production.Gis.Shape.Point point = GeometryFactory.InternalPoint((ESRI.ArcGIS.Client.Geometry.MapPoint)item.Geometry);
              string id = (MapUtilities.GetValue(item, LayerFieldName.SHAPERECORDID) as string);
              ((Velroren.Production.Gis.Shape.IPoint)shape).Id = id;
              PointFeature pointFeature = new PointFeature(point);
              ((Velroren.Production.Gis.Shape.Point)pointFeature).Id = id;
              shapeFeatures.Add(pointFeature);
            }
          }
        }
      }

      return shapeFeatures;
    }

    /// <summary>
    /// Print
    /// </summary>
    public void Print()
    {
      // Printing and MapBitMap both work on the hosting user control rather than on the ESRI map
      // alone.
      MapUtilities.PrintMap(_userControl);
    }

    /// <summary>
    /// MapBitMap
    /// </summary>
    /// <returns>map bitmap</returns>
    internal System.Drawing.Bitmap MapBitMap()
    {
      return MapUtilities.MapBitMap(_userControl);
    }

    /// <summary>
    /// LoadExcel
    /// </summary>
    /// <param name="filePath">filePath</param>
    private void LoadExcel(string filePath)
    {
      string memo;
      // memo is not shown on this path. A null record set is passed on, and
      // RenderLoadedShapeRecordSet does nothing with null.
      ShapeRecordSet shapeRecordSet = GeneralMapUtilities.GetExcelShapeRecordSet(filePath, out memo);
      RenderLoadedShapeRecordSet(shapeRecordSet);
    }

    /// <summary>
    /// LoadTxt
    /// </summary>
    /// <param name="filePath">filePath</param>
    private void LoadTxt(string filePath)
    {
      string memo;
      ShapeRecordSet shapeRecordSet = GeneralMapUtilities.GetTextShapeRecordSet(filePath, out memo);
      // Unlike the Excel path, a failed read shows the reader's memo text as an error.
      if (shapeRecordSet != null)
      {
        RenderLoadedShapeRecordSet(shapeRecordSet);
      }
      else
      {
        MapUtilities.ShowException(null, memo, false);
      }
    }

    /// <summary>
    /// LoadXml
    /// </summary>
    /// <param name="xml">xml</param>
    private void LoadXml(string xml)
    {
      // A null string is ignored silently. A string that IsMapService rejects is reported together
      // with its full text.
      if (xml == null)
      {
        return;
      }
      else if (!IsMapService(xml))
      {
        ArcGisWpf.Utilities.MapUtilities.ShowException(null, "Invalid xml " + xml, false);
        return;
      }

      if (xml != null)
      {
        MapServiceSet mapServiceSet = new MapServiceSet();
        try
        {
          // Xml is set before the set is added and then zoomed to. A failure in any of the three
          // steps shows the same message and leaves the map as it is.
          mapServiceSet.Xml = xml;
          ((IMapSets)_mapControl).AddSet(mapServiceSet);
          ((IMapAction)_mapControl).ZoomToSet(mapServiceSet);
        }
        catch (Exception ex)
        {
          MapUtilities.ShowException(ex, "Cannot load map service set", false);
        }
      }
    }

    /// <summary>
    /// spatialFileSet_SetSpatialFileSetRenderer
    /// </summary>
    /// <param name="spatialFileSet">spatialFileSet</param>
    /// <param name="type">type</param>
    /// <returns>sth</returns>
    private object spatialFileSet_SetSpatialFileSetRenderer(ISpatialFileSet spatialFileSet, RendererType type)
    {
      // Only an Unassigned type gets a default renderer. Any other type returns null, and so do
      // shape types other than point, polyline and polygon.
      if (type == RendererType.Unassigned)
      {
        // Well-known field names are added first, in this fixed order, so they lead the tooltip;
        // names the set lacks are skipped.
        if (spatialFileSet.Fields.Count > 0)
        {
          var field = spatialFileSet.FindField("NAME");
          if (field != null)
          {
            spatialFileSet.TipFields.Add(field);
          }
          field = spatialFileSet.FindField("ID");
          if (field != null)
          {
            spatialFileSet.TipFields.Add(field);
          }
          field = spatialFileSet.FindField("ID");
          if (field != null)
          {
            spatialFileSet.TipFields.Add(field);
          }
          field = spatialFileSet.FindField("UWI");
          if (field != null)
          {
            spatialFileSet.TipFields.Add(field);
          }
          field = spatialFileSet.FindField("OPERATOR");
          if (field != null)
          {
            spatialFileSet.TipFields.Add(field);
          }
          field = spatialFileSet.FindField("CRSTATUS");
          if (field != null)
          {
            spatialFileSet.TipFields.Add(field);
          }
        }

        // add some fields for tooltips
        for (int count = 0; count < Math.Min(spatialFileSet.Fields.Count, 11); count++)
        {
          var field = spatialFileSet.Fields[count];

          if (field.Type != FieldType.Unassigned)
          {
            IField findField = spatialFileSet.TipFields.Find(
              delegate(IField f)
              {
                return f.Name == field.Name;
              });

            if (findField == null)
            {
              spatialFileSet.TipFields.Add(field);
            }
          }
        }

        // Points get a random-colored circle of size 16 with an outline. Clustering is used only
        // when ExpectedCount is greater than the global limit: with a limit of 500, 501 clusters
        // and 500 does not.
        if (spatialFileSet.ShapeType == ShapeType.Point)
        {
          var symbol = new PointSymbol()
          {
            Type = PointSymbolType.Circle,
            Size = 16,
            Color = GeneralUtilities.GetRandomColor(),
            Outline = true
          };

          object spatialFileSetRenderer = null;
          // Convert.ToInt32 turns a null global into 0, and then any positive expected count
          // selects clustering.
          int maxCluster = Convert.ToInt32(GetGlobal(MapGlobalSingleton.SHAPEFILE_CLUSTER_COUNT));

          if (spatialFileSet.ExpectedCount > maxCluster)
          {
            var clusterSymbol = new PointSymbol()
            {
              Type = PointSymbolType.Circle,
              Size = 24,
              Color = System.Drawing.Color.Beige,
              Transparency = 30,
              Outline = true
            };

            // Cluster circles are beige, 30 percent transparent and labelled, and grow from the
            // cluster symbol size of 24 up to 64. MinCount reuses the same limit that chose
            // clustering.
            spatialFileSetRenderer = new ClusterRenderer()
            {
              DefaultSymbol = symbol,
              Symbol = clusterSymbol,
              Minsize = clusterSymbol.Size,
              Maxsize = 64,
              Label = true,
              MinCount = maxCluster
            };
          }
          else
          {
            spatialFileSetRenderer = new BasicRenderer()
            {
              Symbol = symbol
            };
          }

          return spatialFileSetRenderer;
        }
        else if (spatialFileSet.ShapeType == ShapeType.Polyline)
        {
          // Polylines get a solid random-colored line of width 2.
          var symbol = new LineSymbol()
          {
            Color = GeneralUtilities.GetRandomColor(),
            Size = 2,
            Type = LineSymbolType.Solid
          };

          object spatialFileSetRenderer = new BasicRenderer()
          {
            Symbol = symbol
          };

          return spatialFileSetRenderer;
        }
        else if (spatialFileSet.ShapeType == ShapeType.Polygon)
        {
          // The fill and the outline each call GetRandomColor, so they get separate colors. The
          // fill is half transparent.
          FillSymbol fillSymbol = new FillSymbol()
          {
            Color = GeneralUtilities.GetRandomColor(),
            Outline = new LineSymbol()
            {
              Color = GeneralUtilities.GetRandomColor(),
              Size = 1,
              Type = LineSymbolType.Solid
            },
            Transparency = 50
          };
          object spatialFileSetRenderer = new BasicRenderer()
          {
            Symbol = fillSymbol
          };

          return spatialFileSetRenderer;
        }
      }

      return null;
    }

    /// <summary>
    /// legend_OnLegendItemSelected
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">legend item event args</param>
    private void legend_OnLegendItemSelected(object sender, EventArgs e)
    {
      // The layer was stored on the collection by GetLayerLegend, so picking any item makes that
      // layer the selected one.
      LegendItemCollection legend = sender as LegendItemCollection;

      if (legend.SelectedLegendItem != null)
      {
        SelectLayer(legend.Layer);
      }
    }

    /// <summary>
    /// ShowMapPopup
    /// </summary>
    /// <param name="pointFeature">pointFeature</param>
    /// <param name="relatedProperties">relatedProperties</param>
    /// <returns>result</returns>
    private bool ShowMapPopup(Velroren.Production.Gis.Shape.PointFeature pointFeature, RelatedProperties relatedProperties)
    {
      bool result = true;

      // The window is created or closed before the feature is checked, so an earlier popup never
      // stays open behind a new one.
      this.InitPopupWindow(relatedProperties);

      if (pointFeature == null)
      {
        return true;
      }

      DataTemplate template = null;
      ESRI.ArcGIS.Client.Graphic graphic = null;

      // Content comes from the feature's own FieldValues when it has any. Otherwise the id is
      // looked up in the selected WrapperSetGraphicLayer. result becomes false when the id is
      // null, the selected layer is another type, or no graphic matches.
      if (pointFeature.FieldValues.Count > 0)
      {
        template = MapUtilities.GetMapPopupDataTemplate(pointFeature.FieldValues);
      }
      else
      {
        string id = ((Velroren.Production.Gis.Shape.Point)pointFeature).Id;
        result = false;

        if (id != null)
        {
          var wrapperSetGraphicLayer = SelectedLayer as WrapperSetGraphicLayer;
          if (wrapperSetGraphicLayer != null)
          {
            template = MapUtilities.GetMapPopupDataTemplate(wrapperSetGraphicLayer.WrapperSet.TipFields);
            graphic = wrapperSetGraphicLayer.Get(id);
            if (graphic != null)
            {
              result = true;
              // Each tip field value is copied as a string into the popup's attributes under the
              // field name. The template was built from the same tip fields.
              foreach (IField field in wrapperSetGraphicLayer.WrapperSet.TipFields)
              {
                string key = field.Name;
                _mapPopup.Attributes[key] = Convert.ToString(graphic.Attributes[key]);
              }

              _mapPopup.Attributes = _mapPopup.Attributes;
            }
          }
        }
      }

      if (!result)
      {
        return result;
      }

      // The anchor is built in the map's spatial reference coordinate system. The info-window path
      // builds its anchor without one.
      MapPoint anchor = GeometryFactory.Point(pointFeature, ArcGisWpf.Shape.GeometryFactory.CoordinateSystem(this.EsriMap.SpatialReference));
      _mapPopup.Anchor = anchor;
      _mapPopup.ContentTemplate = template;
      _mapPopup.IsOpen = true;

      return result;
    }

    /// <summary>
    /// InitPopupWindow
    /// </summary>
    /// <param name="relatedProperties">relatedProperties</param>
    private void InitPopupWindow(RelatedProperties relatedProperties)
    {
      // Only the first call creates the popup, binds it to _esriMap, merges relatedProperties into
      // the object GetGlobal returns for SHOWPOPUP and applies its Background color. Later calls
      // only close the popup, so relatedProperties passed then are not used.
      if (_mapPopup == null)
      {
        _mapPopup = new MapPopup();
        _mapPopup.Map = this._esriMap;

        var showPopupprpooy = GetGlobal(RelatedProperties.SHOWPOPUP) as RelatedProperties;
        if (relatedProperties != null)
        {
          foreach (var item in relatedProperties)
          {
            showPopupprpooy.Add(item.Key, item.Value);
          }
        }

        object colorO = showPopupprpooy.Get("Background");
        if (colorO != null)
        {
          Color color = (Color)colorO;
          _mapPopup.PopupColor = MapUtilities.GetBrush(color);
        }

        // The click handler is subscribed once, when the popup is created. A left-button release
        // on the popup closes it.
        _mapPopup.MouseLeftButtonUp += _mapPopup_MouseLeftButtonUp;
      }
      else
      {
        _mapPopup.IsOpen = false;
      }
    }

    /// <summary>
    /// _mapPopup_MouseLeftButtonUp
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void _mapPopup_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      this._mapPopup.IsOpen = false;
    }

    /// <summary>
    /// ShowInfoWindow
    /// </summary>
    /// <param name="pointFeature">pointFeature</param>
    /// <param name="relatedProperties">relatedProperties</param>
    /// <returns>result</returns>
    private bool ShowInfoWindow(Velroren.Production.Gis.Shape.PointFeature pointFeature, RelatedProperties relatedProperties)
    {
      bool result = true;

      // When relatedProperties is given, the info window's styling is applied again even if the
      // window already exists.
      this.InitInfoWindow(relatedProperties);

      if (pointFeature == null)
      {
        return true;
      }

      DataTemplate template = null;
      ESRI.ArcGIS.Client.Graphic graphic = null;

      // The content choice matches ShowMapPopup. Here values are not copied: the matched graphic's
      // Attributes become the window Content, and the template binds to them.
      if (pointFeature.FieldValues.Count > 0)
      {
        template = MapUtilities.GetInfoWindowDataTemplate(pointFeature.FieldValues);
      }
      else
      {
        string id = ((Velroren.Production.Gis.Shape.Point)pointFeature).Id;

        result = false;

        if (id != null)
        {
          var wrapperSetGraphicLayer = SelectedLayer as WrapperSetGraphicLayer;
          if (wrapperSetGraphicLayer != null)
          {
            template = MapUtilities.GetInfoWindowDataTemplate(wrapperSetGraphicLayer.WrapperSet.TipFields);
            graphic = wrapperSetGraphicLayer.Get(id);
            if (graphic != null)
            {
              result = true;
            }
          }
        }
      }

      if (!result)
      {
        return result;
      }

      MapPoint anchor = GeometryFactory.Point(pointFeature);

      // Removing the handler before adding it keeps exactly one subscription however often the
      // window is shown. The position check removes it again when it closes the window.
      _infoWindow.LayoutUpdated -= _infoWindow_LayoutUpdated;
      _infoWindow.LayoutUpdated += _infoWindow_LayoutUpdated;
      _infoWindow.Anchor = anchor;
      _infoWindow.ContentTemplate = template;
      _infoWindow.IsOpen = true;

      if (graphic != null)
      {
        _infoWindow.Content = graphic.Attributes;
      }

      return result;
    }

    /// <summary>
    /// _infoWindow_LayoutUpdated
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void _infoWindow_LayoutUpdated(object sender, EventArgs e)
    {
      // Every layout pass checks whether the anchored window still fits inside the map, and closes
      // it if it does not.
      bool opan = true;
      this.CheckInfoWindowPosition(opan);
    }

    /// <summary>
    /// CheckInfoWindowPosition
    /// </summary>
    /// <param name="opan">opan</param>
    private void CheckInfoWindowPosition(object opan)
    {
      // close info window if anchor not visible in map..
      if (_infoWindow != null)
      {
        // A zero size means the window has not been measured yet, so that direction is not
        // checked.
        double iheight = _infoWindow.ActualHeight;
        double iwidth = _infoWindow.ActualWidth;

        if (iheight != 0)
        {
          double height = _esriMap.ActualHeight;
          System.Windows.Point screenP = _esriMap.MapToScreen(_infoWindow.Anchor);
          double gap = 5;
          // The space above the anchor, less twice (CornerRadius + 5), must be at least the window
          // height. With the anchor at Y 300 and radius 20 this gives 250, so a 260-high window
          // closes and a 240-high one stays.
          double s2 = screenP.Y - (_infoWindow.CornerRadius + gap) * 2;

          if (s2 < iheight)
          {
            // The handler is detached before closing, so a closed window stops checking its
            // position.
            _infoWindow.LayoutUpdated -= _infoWindow_LayoutUpdated;
            _infoWindow.IsOpen = false;
          }
        }

        if (iwidth != 0)
        {
          double width = _esriMap.ActualWidth;
          System.Windows.Point screenP = _esriMap.MapToScreen(_infoWindow.Anchor);
          double gap = 0;
          // The space to the left and to the right of the anchor, each less CornerRadius, must
          // reach half the window width. On an 800-wide map with the anchor at X 100 and radius
          // 20, l is 80 and r is 680, so a 200-wide window (m 100) closes.
          double l = screenP.X - (_infoWindow.CornerRadius + gap);
          double r = width - screenP.X - (_infoWindow.CornerRadius + gap);
          double m = iwidth / 2;

          if (l < m || r < m)
          {
            _infoWindow.LayoutUpdated -= _infoWindow_LayoutUpdated;
            _infoWindow.IsOpen = false;
          }
        }
      }
    }

    /// <summary>
    /// InitInfoWindow
    /// </summary>
    /// <param name="relatedProperties">relatedProperties</param>
    private void InitInfoWindow(RelatedProperties relatedProperties)
    {
      // The window is created on first use. Map binding, corner radius 20, background and click
      // handler are set on creation and again whenever relatedProperties is non-null; otherwise
      // the call only closes the window.
      if (_infoWindow == null || relatedProperties != null)
      {
        if (_infoWindow == null)
        {
          _infoWindow = new InfoWindow();
        }

        var windowPopProp = GetGlobal(RelatedProperties.SHOWPOPUP) as RelatedProperties;

        if (relatedProperties != null)
        {
          foreach (var item in relatedProperties)
          {
            windowPopProp.Add(item.Key, item.Value);
          }
        }

        _infoWindow.Map = this._esriMap;
        _infoWindow.CornerRadius = 20;

        // This path unboxes Background directly, so the merged properties must hold a
        // System.Drawing.Color under that key.
        Color color = (System.Drawing.Color)windowPopProp.Get("Background");
        _infoWindow.Background = MapUtilities.GetBrush(color);
        _infoWindow.MouseLeftButtonUp += _infoWindow_MouseLeftButtonUp;
      }
      else
      {
        // Detaching the layout handler with the close stops position checks until the next show.
        _infoWindow.LayoutUpdated -= _infoWindow_LayoutUpdated;
        _infoWindow.IsOpen = false;
      }
    }

    /// <summary>
    /// _infoWindow_MouseLeftButtonUp
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void _infoWindow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      _infoWindow.IsOpen = false;
    }

    /// <summary>
    /// Identify 
    /// </summary>
    /// <param name="mapPoint">mapPoint</param>
    /// <param name="selectedLayer">selectedLayer</param>
    /// <param name="tolerance">tolerance</param>
    /// <param name="single">single</param>
    /// <returns>hit graphics</returns>
    private List<Graphic> Identify(ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint, out object selectedLayer, double tolerance, bool single)
    {
      List<Graphic> graphics = new List<ESRI.ArcGIS.Client.Graphic>();
      // The selected layer is read through the map part of _mapControl and handed back through
      // selectedLayer.
      var map = ((IMapParts)_mapControl).MapPart as Map;
      selectedLayer = map.SelectedLayer;

      var selectableSetGraphicsLayer = selectedLayer as ISelectableGraphicLayer;
      // An active graphic on a selectable layer skips the hit test entirely and is returned alone,
      // whatever the point and tolerance.
      if (selectableSetGraphicsLayer != null && selectableSetGraphicsLayer.ActiveGraphic != null)
      {
        graphics.Add(selectableSetGraphicsLayer.ActiveGraphic);
        return graphics;
      }

      // Otherwise the hit test runs against the selected layer as a GraphicsLayer. A layer of
      // another type is passed as null.
      graphics = GraphicLayerUtilities.FindHitGraphics(_esriMap, selectedLayer as ESRI.ArcGIS.Client.GraphicsLayer, mapPoint, tolerance);
      return graphics;
    }

    /// <summary>
    /// RenderLoadedShapeRecordSet
    /// </summary>
    /// <param name="shapeRecordSet">shapeRecordSet</param>
    private void RenderLoadedShapeRecordSet(ShapeRecordSet shapeRecordSet)
    {
      if (shapeRecordSet != null)
      {
        // If the data's extent is not inside the current map extent, the user is told, the records
        // are georeferenced into the current extent, and each shape's Crs is set to the map's.
        Velroren.Production.Gis.Shape.Extent thisMapExtent = new Velroren.Production.Gis.Shape.Extent(this.CurrentExtent);
        Velroren.Production.Gis.Shape.Extent shapeDataExtent = new Velroren.Production.Gis.Shape.Extent(shapeRecordSet.Extent);
        if (!thisMapExtent.Contains(shapeDataExtent))
        {
          MapUtilities.ShowException(null, "Data is georeferenced", false);
          GeneralMapUtilities.GeoReference(shapeRecordSet, this.CurrentExtent);
          shapeRecordSet.Reset();
          foreach (Velroren.Production.Gis.Data.ShapeRecord record in shapeRecordSet)
          {
            var shape = record.GetValue(shapeRecordSet.ShapeField) as Velroren.Production.Gis.Shape.IShape;
            shape.Crs = thisMapExtent.Crs;
          }
        }

        ////hard coding symbol
        var symbol = new PointSymbol()
        {
          Color = GeneralUtilities.GetRandomColor(),
          Type = PointSymbolType.Circle,
          Transparency = 0,
          Size = 16
        };

        // Every loaded set gets an opaque random-colored circle of size 16, whatever its shapes
        // are.
        var renderer = new BasicRenderer();
        renderer.Symbol = symbol;
        shapeRecordSet.SymbolRenderer = renderer;
        Velroren.Production.Gis.Data.IField keyField = shapeRecordSet.KeyField;
        string keyFieldName = null;
        if (keyField != null)
        {
          keyFieldName = keyField.Name;
        }

        List<IField> addFields = new List<IField>();
        // Tip fields are taken from the first 11 fields at most, skipping Unassigned types, with
        // the key field moved to the front. Fields [X, KEY, Y] with key KEY give [KEY, X, Y]. If
        // field 0 is Unassigned, the key is not added at all.
        for (int count = 0; count < Math.Min(shapeRecordSet.Fields.Count, 11); count++)
        {
          var field = shapeRecordSet.Fields[count];
          if (field.Type != FieldType.Unassigned)
          {
            if (keyFieldName != null && count == 0)
            {
              addFields.Add(keyField);
            }

            if (field.Name != keyFieldName)
            {
              addFields.Add(field);
            }
          }
        }

        // Tip fields are set before the set is added, and the map then zooms to the set.
        shapeRecordSet.TipFields = addFields;
        ((IMapSets)_mapControl).AddSet(shapeRecordSet);
        ((IMapAction)_mapControl).ZoomToSet(shapeRecordSet);
      }
    }

    /// <summary>
    /// GetLayerLegend
    /// </summary>
    /// <param name="layer">layer</param>
    /// <returns>legend</returns>
    public LegendItemCollection GetLayerLegend(object layer)
    {
      // The cluster label is used to choose which legend items of a WrapperSetGraphicLayer get the
      // symbol-change handler.
      string customClusterSymbolLabel = ArcGisWpf.Properties.Resources.ClusterLabel;
      string defaultSymbolLabel = ArcGisWpf.Properties.Resources.DefaultLabel;

      ILegendLayer wlayer = layer as ILegendLayer;
      LegendItemCollection legend = null;

      if (layer != null)
      {
        if (wlayer != null)
        {
          // The layer's own legend is used when it provides one. Otherwise MapUtilities builds one
          // from _esriMap at the standard legend icon size.
          legend = wlayer.Legend;
        }

        if (legend == null)
        {
          legend = MapUtilities.GetLayerLegend(this._esriMap, layer, MapUtilities.GetLegendIconSize());
        }

        // For other layers every item is watched. For a WrapperSetGraphicLayer only items whose
        // label starts with the cluster label, ignoring case, are watched: with the label
        // "Cluster", an item "cluster (12)" qualifies.
        if (!(layer is WrapperSetGraphicLayer))
        {
          foreach (var item in legend)
          {
            // Removing the handler before adding it keeps one subscription when the same legend is
            // requested again. The OnLegendItemSelected wiring below does the same.
            item.PropertyChanged -= legendItem_PropertyChanged;
            item.PropertyChanged += legendItem_PropertyChanged;
          }
        }
        else
        {
          foreach (var item in legend)
          {
            if (item.Label != null && item.Label.ToLower().StartsWith(customClusterSymbolLabel.ToLower()))
            {
              item.PropertyChanged -= legendItem_PropertyChanged;
              item.PropertyChanged += legendItem_PropertyChanged;
            }
          }
        }
      }

      // A null layer returns null. Otherwise the collection records its layer so
      // legend_OnLegendItemSelected can select it.
      if (legend != null)
      {
        legend.Layer = layer;
        legend.OnLegendItemSelected -= new EventHandler<EventArgs>(legend_OnLegendItemSelected);
        legend.OnLegendItemSelected += new EventHandler<EventArgs>(legend_OnLegendItemSelected);
      }

      return legend;
    }

    /// <summary>
    /// legendItem_PropertyChanged
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">property changed event args</param>
    private void legendItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      LegendItem item = sender as LegendItem;
      // Only ICONSYMBOL changes are handled. The icon is redrawn at size 32 from SourceSymbol, and
      // the currently selected layer's renderer, not the legend's own layer's, is copied back to
      // its spatial file set or wrapper set.
      if (e.PropertyName == LegendItem.ICONSYMBOL)
      {
        item.Icon = MapUtilities.RenderSymbol(item.SourceSymbol, 32, true);
        var spatialGraphicsLayer = SelectedLayer as SpatialFileGraphicLayer;
        var wrapperSetGraphicsLayer = SelectedLayer as WrapperSetGraphicLayer;
        if (spatialGraphicsLayer != null)
        {
          spatialGraphicsLayer.SpatialFileSet.SymbolRenderer = spatialGraphicsLayer.SymbolRenderer;
        }

        if (wrapperSetGraphicsLayer != null)
        {
          wrapperSetGraphicsLayer.WrapperSet.SymbolRenderer = wrapperSetGraphicsLayer.SymbolRenderer;
        }
      }
    }
  }
}
