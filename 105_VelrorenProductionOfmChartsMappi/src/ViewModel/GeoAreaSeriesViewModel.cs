/*
 * Builds an area layer for a map chart. It turns point values into a contour grid or a triangle
 * mesh, and it can show per-cell value labels, grid lines and a statistics legend.
 * RebuildSeriesData collects and clips GeoPoints. LoadContourGrid reads PointList and either asks
 * the plug-in facade for a ContourGridResult or triangulates the points, and then LoadGridValues
 * adds the labels and lines. Open contour segments that end on the grid rectangle are closed by
 * walking the rectangle's corners clockwise. The corners are p1 (XMax,YMax), p2 (XMax,YMin), p4
 * (XMin,YMin) and p3 (XMin,YMax). Grid bounds, clip polygons and virtual points live on AreaModel,
 * and most setters write there and then trigger a rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Spatial;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;
using Microsoft.SqlServer.Types;
using Microsoft.Win32;
using Newtonsoft.Json;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
   public class GeoAreaSeriesViewModel : GeoSeriesViewModel
   {
      #region Constructor
      /// <summary>
      /// Casts the model to GeoAreaSeriesModel once, so AreaModel is null if a different
      /// GeoSeriesModel subtype is passed in. Commands are wired before any list is created.
      /// Grid-bound properties read AreaModel lazily on first access.
      /// </summary>
      public GeoAreaSeriesViewModel(GeoSeriesModel model)
         : base(model)
      {
         pointsDict = new Dictionary<string, ContourGridInput>();
         AreaModel = model as GeoAreaSeriesModel;
         PrepareCommands();
         PointList = new List<GeoPoint>();
         // DataPropertyNames lists which property-change names count as data changes for this
         // series.
         DataPropertyNames = new List<string> {nameof(IsSetupVisible), nameof(IsVisible)};
         ValueGrid = new List<GeoPolyLine>();
         SeriesDataFactory = new AreaSeriesDataFactory();
         GeoPoints = new List<GeoPoint>();
      }

      /// <summary>
      /// Turns a screen position into geographic coordinates and stores a virtual point dated at
      /// the collection's current date, so RebuildSeriesData only shows it for that date. The point
      /// is added to the existing list, so the VirtualPoints setter and its rebuild do not run.
      /// That is why the change is raised by hand and the parent rebuild is called here.
      /// </summary>
      public void AddVirtualEntity(Point mouseLocation, double value)
      {
         var geoPoint = MappingViewModel.View.GeoMap.GetGeographicPoint(mouseLocation);

         var virtualPoint = new VirtualGeoPoint("Virtual Entity", geoPoint.X, geoPoint.Y, ParentCollectionViewModel.MappingData.CurrentDate, value);
         VirtualPoints.Add(virtualPoint);
         OnPropertyChanged("VirtualPoints");
         ParentCollectionViewModel?.RebuildSeriesData();
      }
      #endregion

      #region Data
      /// <summary>
      /// Full rebuild. It refreshes the parent's analysis data and resets ColorByMin/ColorByMax to
      /// the selected variable's data range. It then gathers points by category under the current
      /// workspace filter, clips them to PolygonClipPoints, appends virtual points for the current
      /// date, and finally reloads series data and the legend.
      /// </summary>
      public override void RebuildSeriesData()
      {
         if (ParentCollectionViewModel != null)
         {
            ParentCollectionViewModel.ReBuildAnalysisData();

            var range = SeriesDataFactory.GetVariableDataMinMax(ParentCollectionViewModel.MappingData, SelectedVariable());

            ColorByMin = range.MinValue;
            ColorByMax = range.MaxValue;

            // ClipGeoPoints receives the map view, which may be null when the view is not attached
            // yet.
            var geoPoints = SeriesDataFactory.GeoPointsByCategory(this, ParentCollectionViewModel.MappingData, WorkspaceService.GetCurrentFilter(), SplitByCategory.CategoryValueName).ClipGeoPoints(PolygonClipPoints, MappingViewModel?.View?.GeoMap);
            GeoPoints = geoPoints.ToList();

            var virtualPoints = AreaSeriesDataFactory.GetVirtualGeoPoints(this);
            if (virtualPoints.Any())
            {
               foreach (var virtualPoint in virtualPoints)
               {
                  // Only virtual points whose Date equals CurrentDate are added. A point entered
                  // on one date disappears when the display date changes and returns when it
                  // changes back.
                  if (virtualPoint.Date == ParentCollectionViewModel.MappingData.CurrentDate)
                  {
                     GeoPoints.Add(virtualPoint);
                  }
               }
            }
         }

         // Zeroing the default minimums tells GetContourGridSetup to recompute the grid rectangle
         // from the new points on the next contour build. User-entered custom bounds that are not
         // zero are left in place.
         GridXMin.DefaultValue = 0;
         GridYMin.DefaultValue = 0;

         LoadSeriesData();
         ParentCollectionViewModel?.GenerateLegend();
      }

      /// <summary>
      /// Lighter rebuild used when a grid parameter such as size, neighbours, radius or a corner
      /// changes. It refreshes analysis data and the colour range but does not regather or reclip
      /// GeoPoints, and it keeps the current bounds defaults.
      /// </summary>
      protected override void ReBuildPointList()
      {
         if (ParentCollectionViewModel != null)
         {
            ParentCollectionViewModel.ReBuildAnalysisData();

            var range = SeriesDataFactory.GetVariableDataMinMax(ParentCollectionViewModel.MappingData, SelectedVariable());

            ColorByMin = range.MinValue;
            ColorByMax = range.MaxValue;
         }
         
         LoadSeriesData();
         ParentCollectionViewModel?.GenerateLegend();
      }

      /// <summary>
      /// This series contributes no legend title of its own; the parent collection builds the
      /// legend.
      /// </summary>
      public override LegendTitle GenerateSeriesLegend()
      {
         return null;
      }
      #endregion

      #region ClipShape
      /// <summary>
      /// Rebuilds ClipPath in window coordinates from the stored clip points. It runs whenever
      /// VisualClipPoints is set and whenever the map view changes, so the clip path follows
      /// panning and zooming. A missing or empty point list removes the clip.
      /// </summary>
      public override void VisualMapChanged()
      {
         SetMaxTextWidth();
         // The VisualClipPoints getter builds a new collection from AreaModel on every read, so it
         // may return null only if that getter is changed.
         if (VisualClipPoints == null)
         {
            ClipPath = null;
            return;
         }

         if (VisualClipPoints.Count == 0)
         {
            ClipPath = null;
            return;
         }

         var map = MappingViewModel.View.GeoMap;
         var polylinePoints = new PointCollection();
         foreach (var visualClipPoint in VisualClipPoints)
         {
            // The stored clip points come from GetGeographicPoint when the figure is drawn, so
            // they are converted back to window pixels here for the current map view.
            polylinePoints.Add(map.GetWindowPoint(visualClipPoint));
         }

         var pathGeometry = new PathGeometry();
         // The figure is left open (IsClosed is not set). Closing only affects the stroke, so the
         // clip region itself is the same.
         var pathFigure = new PathFigure { StartPoint = polylinePoints[0] };
         var polyLineSegment = new PolyLineSegment();
         pathFigure.Segments.Add(polyLineSegment);

         // The figure starts at the first clip point and runs through the clip points in order.
         polyLineSegment.Points = polylinePoints.Count == 0 ? null : polylinePoints;

         pathGeometry.Figures.Add(pathFigure);
         ClipPath = pathGeometry;
      }

      /// <summary>
      /// Sets the label width cap for grid-value text to one cell's width in window pixels minus 2,
      /// or -1 when there is no cell width to measure. The nearest-neighbour mode has no regular
      /// cells. For example, a grid spanning 500 px with MaxGridSize 10 gives 500 / 10 - 2 = 48.
      /// </summary>
      private void SetMaxTextWidth()
      {
         if (GridType == GeoGridType.NearestNeighbor)
         {
            MaxTextWidth = -1;
            return;
         }

         // When both X bounds are zero the grid has not been laid out yet, so the width cap is
         // switched off.
         if(MathUtility.IsNotEqual(GridXMax.Value, 0) || MathUtility.IsNotEqual(GridXMin.Value, 0))
         {
            var left = MappingViewModel.View.GeoMap.GetWindowPoint(new Point(GridXMin.Value, GridYMin.Value));
            var right = MappingViewModel.View.GeoMap.GetWindowPoint(new Point(GridXMax.Value, GridYMin.Value));
            // Both ends use GridYMin so only the horizontal window distance is measured. Math.Max
            // keeps the width at zero or above when cells are narrower than 2 px.
            MaxTextWidth = (int) Math.Max(0, (right.X - left.X) / MaxGridSize.Value - 2);
            return;
         }

         MaxTextWidth = -1;
      }
      #endregion

      #region GridStats
      /// <summary>
      /// Builds the statistics legend section for the current GridResult. It reports total cells,
      /// the size of one cell in the display length unit, the count of valid cells, and the sum,
      /// average, area and volume. GridResult must already be set by a non-nearest-neighbour
      /// LoadContourGrid, otherwise GridValues is read from a null result.
      /// </summary>
      protected LegendSubTitle BuidlGridStatisticsLegend()
      {
         var legend = new LegendSubTitle("Statistics", "Statistics|" + Model.Id);

         // The grid is square in cell count: MaxGridSize 50 gives 2500 total cells.
         var itemTotalCells = new ColorNameViewModel(Brushes.Transparent, "Total Cells: " + MaxGridSize.Value*MaxGridSize.Value)
         {
            Tooltip = "Total cells"
         };
         legend.AddItem(itemTotalCells);
         
         var unit = MappingViewModel.DisplayLengthUnit;
         double dx;
         // On a geographic map the width is a ground distance measured along the mid latitude of
         // the grid. Otherwise the raw X span is scaled by XYFactor.
         if (MappingViewModel.UseGeoMap)
         {
            var lat = (GridYMin.Value + GridYMax.Value) / 2;
            dx = MappingExtensions.MapDistance(lat, GridXMin.Value, lat, GridXMax.Value);
         }
         else
         {
            var xLeft = GridXMin.Value * MappingViewModel.XYFactor;
            dx = Math.Abs(GridXMax.Value * MappingViewModel.XYFactor - xLeft);
         }
         // Distance between vertices
         var dxSi = dx / MaxGridSize.Value;
         // When a display unit is set, the distance is treated as feet and converted to SI, then
         // converted to the display unit. With no unit it is passed to LengthFromSI unchanged.
         if (!string.IsNullOrEmpty(unit))
         {
            dxSi = dxSi.ToLengthSI("ft");
         }

         var dxDisplay = dxSi.LengthFromSI(unit);

         var itemDx = new ColorNameViewModel(Brushes.Transparent, "Dx: " + dxDisplay.ToString("0.###") + " " + unit)
         {
            Tooltip = "X distance of one grid cell"
         };
         legend.AddItem(itemDx);

         double dy;
         // Same method as Dx but along the vertical axis, using the mid longitude on a geographic
         // map.
         if (MappingViewModel.UseGeoMap)
         {
            var lng = (GridXMin.Value + GridXMax.Value) / 2;
            dy = MappingExtensions.MapDistance(GridYMin.Value, lng, GridYMax.Value, lng);
         }
         else
         {
            var yBottom = GridYMin.Value * MappingViewModel.XYFactor;
            dy = Math.Abs(GridYMax.Value * MappingViewModel.XYFactor - yBottom);
         }
         // Distance between vertices
         var dySi = dy / MaxGridSize.Value;
         if (!string.IsNullOrEmpty(unit))
         {
            dySi = dySi.ToLengthSI("ft");
         }
         var dyDisplay = dySi.LengthFromSI(unit);

         var itemDy = new ColorNameViewModel(Brushes.Transparent, "Dy: " + dyDisplay.ToString("0.###") + " " + unit)
         {
            Tooltip = "Y distance of one grid cell"
         };
         legend.AddItem(itemDy);

         // A cell counts as valid when it is finite and not equal to the -99999 value, which marks
         // cells that should not be counted. The same filter is repeated in CleanSum, so this
         // count and the sum always cover the same cells.
         var vaildCells = GridResult.GridValues.Where(g => !double.IsNaN(g) && !double.IsInfinity(g) && MathUtility.IsNotEqual(g, -99999d)).ToList();
         var itemValidCells = new ColorNameViewModel(Brushes.Transparent, "Valid Cells: " + vaildCells.Count)
         {
            Tooltip = "Valid cells"
         };
         legend.AddItem(itemValidCells);

         var sum = CleanSum(vaildCells);
         var itemSum = new ColorNameViewModel(Brushes.Transparent, "Sum: " + sum.ToString("N0") + ' ' + SelectedVariable().DisplayUnitsWithMultiplierName)
         {
            Tooltip = "Sum of the values of all the valid cells"
         };
         legend.AddItem(itemSum);

         // The area is measured on the full grid rectangle, given as a closed ring of five points
         // with the first corner repeated. GetPolygonArea returns the number and its unit label as
         // Item1 and Item2.
         var geoMap = MappingViewModel.View.GeoMap;
         var points = new List<Point>();
         points.AddRange(new[]
            {
               new Point(GridXMin.Value, GridYMin.Value),
               new Point(GridXMin.Value, GridYMax.Value),
               new Point(GridXMax.Value, GridYMax.Value),
               new Point(GridXMax.Value, GridYMin.Value),
               new Point(GridXMin.Value, GridYMin.Value)
            }
         );
         var gridAreaString = Drawing.ChartMeasureArea.GetPolygonArea(MappingViewModel, geoMap, points, false);

         var itemArea = new ColorNameViewModel(Brushes.Transparent, "Area: " + gridAreaString.Item1.ToString("G5") + ' ' + gridAreaString.Item2)
         {
            Tooltip = "Dx * Dy * Number of valid cells"
         };
         legend.AddItem(itemArea);

         // A grid with no valid cells reports an average of 0 instead of dividing by zero. Volume
         // is then also 0.
         var average = vaildCells.Count == 0 ? 0 : sum/vaildCells.Count;
         var itemAverage = new ColorNameViewModel(Brushes.Transparent, "Average: " + average.ToString("0.####") + ' ' + SelectedVariable().DisplayUnitsWithMultiplierName )
         {
            Tooltip = "Sum / Number of cells"
         };
         legend.AddItem(itemAverage);

         // Volume multiplies the rectangle area by the average cell value. Its unit text is the
         // variable unit followed by '*' and the area unit.
         var itemVolume = new ColorNameViewModel(Brushes.Transparent, "Volume: " + (gridAreaString.Item1 * average).ToString("G5") + ' ' + SelectedVariable().DisplayUnitsWithMultiplierName + '*' + gridAreaString.Item2)
         {
            Tooltip = "Average * Area"
         };
         legend.AddItem(itemVolume);
         return legend;
      }

      /// <summary>
      /// Sums only finite values that are not -99999. Applied to an already filtered list, it gives
      /// the same total as a plain sum.
      /// </summary>
      private double CleanSum(IEnumerable<double> list)
      {
         double sum = 0;
         foreach (var point in list)
         {
            if(!double.IsNaN(point) && !double.IsInfinity(point) && !MathUtility.IsEqual(point, -99999d))
            {
               sum += point;
            }
         }

         return sum;
      }
      #endregion

      #region Commands
      /// <summary>
      /// Creates the commands bound by the setup view. Both draw commands open the same
      /// GridAreaFilter draw mode; they differ only in the Text tag on the Figure (Filter or Clip).
      /// FigureOnPropertyChanged reads that tag when the polygon is finished.
      /// </summary>
      private void PrepareCommands()
      {
         RemoveColorVariableFromSeriesCommand = new RelayCommand(x =>
         {
            // Removing a colour variable changes what SelectedVariable returns, so the parent
            // collection is asked to rebuild every series.
            Variables.Remove(x as ContainerVariableViewModel);
            ParentCollectionViewModel?.RebuildSeriesData();
         });

         DrawPolygonAroundEntitiesCommand = new RelayCommand(x =>
         {
            var figure = new Figure {Type = FigureType.GridAreaFilter.ToString(),
               Text = Filter};
            figure.PropertyChanged += FigureOnPropertyChanged;
            MappingViewModel.DrawMode = new GridAreaFilter(MappingViewModel, figure);
         });

         DrawClipPolygonCommand = new RelayCommand(x =>
         {
            var figure = new Figure {Type = FigureType.GridAreaFilter.ToString(),
               Text = Clip};
            figure.PropertyChanged += FigureOnPropertyChanged;
            MappingViewModel.DrawMode = new GridAreaFilter(MappingViewModel, figure);
         });

         // Each assignment goes through a setter. Clearing PolygonClipPoints and VirtualPoints
         // each runs RebuildSeriesData, and clearing VisualClipPoints removes ClipPath, so three
         // separate updates happen in sequence.
         ClearPolygonCommand = new RelayCommand(x =>
         {
            PolygonClipPoints = new OfmList<OfmPoint>();
            VisualClipPoints = new PointCollection();
            VirtualPoints = new OfmList<VirtualGeoPoint>();
         });

         OpenContourGridFileDialogCommand = new RelayCommand(x =>
         {
            OpenContourGridFile();
         });

         SaveContourGridFileDialogCommand = new RelayCommand(x =>
         {
            SaveContourGridFile();
         });
      }

      /// <summary>
      /// The extension is checked again after the dialog, case-insensitively, because the filter
      /// alone still lets the user type another file name.
      /// </summary>
      private void OpenContourGridFile()
      {
         var openFileDialog = new OpenFileDialog
         {
            Filter = "Contour-grid files (*.grd)|;*.grd"
         };

         var result = openFileDialog.ShowDialog();
         if (result == true && Path.GetExtension(openFileDialog.FileName.ToLower()) == ".grd")
         {
            LoadContourGridFile(openFileDialog);
         }
      }

      /// <summary>
      /// Grid files are JSON-serialised ContourGridState objects that apply themselves to this view
      /// model. Text that is not JSON-shaped is rejected with a message. Any read or parse
      /// exception is shown to the user instead of being thrown.
      /// </summary>
      private void LoadContourGridFile(OpenFileDialog fileDialog)
      {
         try
         {
            var fileText = File.ReadAllText(fileDialog.FileName);
            if (IsJson(fileText))
            {
               var gridState = JsonConvert.DeserializeObject<ContourGridState>(fileText);
               gridState.UpdateViewModel(this);
            }
            else
            {
               MessageBoxService.ShowErrorDialog("Older grid map files are no longer suppported", "Version Difference");
            }
         }
         catch (Exception ex)
         {
            MessageBoxService.ShowErrorDialog("Unable to load grid file. Error: " + ex.Message, "Load Error");
         }
      }

      /// <summary>
      /// Only checks the outer characters after trimming, e.g. "{...}" or "[...]". It does not
      /// parse the text, so malformed JSON passes here and fails later in DeserializeObject.
      /// </summary>
      public static bool IsJson(string input)
      {
         input = input.Trim();
         return input.StartsWith("{") && input.EndsWith("}") || input.StartsWith("[") && input.EndsWith("]");
      }

      /// <summary>
      /// Writes only after the user confirms. Errors from WriteContourGridFile are already reported
      /// inside it, so this outer handler catches what escapes that method.
      /// </summary>
      private void SaveContourGridFile()
      {
         var saveFileDialog = new SaveFileDialog
         {
            Filter = "Contour-grid files (*.grd)|;*.grd",
            DefaultExt = "grd",
            AddExtension = true
         };

         var result = saveFileDialog.ShowDialog();
         if (result == true)
         {
            try
            {
               WriteContourGridFile(saveFileDialog);
            }
            catch (Exception ex)
            {
               MessageBoxService.ShowErrorDialog("Cannot save file: " + ex.Message, "File Error");
            }
         }
      }

      /// <summary>
      /// Snapshots the current grid settings into a ContourGridState and writes them as indented
      /// JSON. An existing file is deleted first, and then the whole text is written in one call.
      /// </summary>
      private void WriteContourGridFile(SaveFileDialog fileDialog)
      {
         try
         {
            var state = new ContourGridState(this);
            var json = JsonConvert.SerializeObject(state, Newtonsoft.Json.Formatting.Indented);
            if (File.Exists(fileDialog.FileName))
            {
               File.Delete(fileDialog.FileName);
            }
            File.WriteAllText(fileDialog.FileName, json);
         }
         catch (Exception ex)
         {
            MessageBoxService.ShowErrorDialog("Unable to write contour-grid file. Error: " + ex.Message, "Load Error");
         }
      }

      /// <summary>
      /// Receives the finished polygon from the draw mode. It acts only on the PolygonClipPoints
      /// change and on Figure senders, and uses the figure's Text tag to tell a point filter from a
      /// visual clip.
      /// </summary>
      private void FigureOnPropertyChanged(object o, PropertyChangedEventArgs e)
      {
         if (e.PropertyName == "PolygonClipPoints")
         {
            var figure = o as Figure;
            if (figure == null)
            {
               return;
            }

            // Filter polygon: its window points are stored as geographic OfmPoints, which makes
            // RebuildSeriesData drop points outside it. Any visual clip is then cleared so the two
            // modes do not stack.
            if (figure.Text == Filter)
            {
               var map = MappingViewModel.View.GeoMap;
               var clipPoints = new OfmList<OfmPoint>();
               foreach (var point in figure.PolygonClipPoints)
               {
                  var geoPoint = map.GetGeographicPoint(point);
                  clipPoints.Add(new OfmPoint { X = geoPoint.X, Y = geoPoint.Y });
               }
               PolygonClipPoints = clipPoints;
               VisualClipPoints = new PointCollection();
            }

            // Clip polygon: only the drawn area is masked through ClipPath and the data is not
            // rebuilt. The points are stored as geographic coordinates so VisualMapChanged can map
            // them back to the current view.
            if (figure.Text == Clip)
            {
               var map = MappingViewModel.View.GeoMap;
               var visualPoints = new PointCollection();
               foreach (var point in figure.PolygonClipPoints)
               {
                  visualPoints.Add(map.GetGeographicPoint(point));
               }
               VisualClipPoints = visualPoints;
            }
         }
      }
      #endregion

      #region VirtualEntities
      /// <summary>
      /// Raises a change on every set, even when the value is unchanged.
      /// </summary>
      public bool CanAddVirtualEntity
      {
         get { return canAddVirtualEntityBackingField; }
         set
         {
            canAddVirtualEntityBackingField = value;
            OnPropertyChanged("CanAddVirtualEntity");
         }
      }

      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private bool canAddVirtualEntityBackingField;
      #endregion

      #region GridValues
      #region ValueGrid
      /// <summary>
      /// Gets/Sets the ValueGrid property.
      /// </summary>
      public List<GeoPolyLine> ValueGrid
      {
         // Grid lines built by LoadGridValues: triangle edges in nearest-neighbour mode, otherwise
         // one vertical and one horizontal line per cell index.
         get
         {
            return valueGridBackingField;
         }
         set
         {
            valueGridBackingField = value;
            OnPropertyChanged("ValueGrid");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private List<GeoPolyLine> valueGridBackingField;
      #endregion

      #region GridValuePoints
      /// <summary>
      /// Gets/Sets the GridValuePoints property.
      /// </summary>
      public List<GeoPoint> GridValuePoints
      {
         // One text label per triangle vertex or per grid cell, filled by LoadGridValues and
         // emptied when ShowGridValues is off.
         get
         {
            return gridValuePointsBackingField;
         }
         set
         {
            gridValuePointsBackingField = value;
            OnPropertyChanged("GridValuePoints");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private List<GeoPoint> gridValuePointsBackingField;
      #endregion
      #endregion

      #region ColorLegend
      /// <summary>
      /// Gets/Sets the PaletteColorScale property.
      /// </summary>
      public CustomPaletteColorScale PaletteColorScale
      {
         // Palette for the Grid layer in nearest-neighbour mode. It is assigned from outside this
         // class, and BuildPaletteColorScale and ClipVariableRange do nothing to it while it is
         // null.
         get
         {
            return paletteColorScaleBackingField;
         }
         set
         {
            paletteColorScaleBackingField = value;
            OnPropertyChanged("PaletteColorScale");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CustomPaletteColorScale paletteColorScaleBackingField;

      /// <summary>
      /// Gets/Sets the BrushScale property.
      /// </summary>
      public ValueBrushScale BrushScale
      {
         // Brush scale for the Contour layer in nearest-neighbour mode. It is also assigned from
         // outside, and its brushes and range are only updated when it is not null.
         get
         {
            return brushScaleBackingField;
         }
         set
         {
            brushScaleBackingField = value;
            OnPropertyChanged("BrushScale");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private ValueBrushScale brushScaleBackingField;
      #endregion

      #region MaxTextWidth
      /// <summary>
      /// Gets/Sets the MaxTextWidth property.
      /// </summary>
      public int MaxTextWidth
      {
         // -1 means no width limit, and any other value is the width cap in pixels set by
         // SetMaxTextWidth.
         get
         {
            return maxTextWidthBackingField;
         }
         set
         {
            maxTextWidthBackingField = value;
            OnPropertyChanged("MaxTextWidth");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private int maxTextWidthBackingField;
      #endregion

      #region GeoSeriesCollectionViewModel Functions
      /// <summary>
      /// LoadContourGrid and AddPolyLine check this name for "Grid", which "Area Series" does not
      /// contain.
      /// </summary>
      public override string Name => "Area Series";
      #endregion

      public override bool HasSetupOptions => true;

      #region ShapeList
      /// <summary>
      /// Gets/Sets the ShapeList property.
      /// </summary>
      public List<GeoPolyLine> ShapeList
      {
         // Filled contour or band polygons from the last non-nearest-neighbour build, in layer
         // order, with any background rectangle placed first in its group.
         get
         {
            return shapeListBackingField;
         }
         set
         {
            shapeListBackingField = value;
            OnPropertyChanged("ShapeList");
         }
      }

      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private List<GeoPolyLine> shapeListBackingField;
      #endregion

      /// <summary>
      /// Stored on the model as a string. A missing or unparseable value reads as NearestNeighbor.
      /// Setting it rebuilds the grid at once.
      /// </summary>
      public GeoGridType GridType
      {
         get { return AreaModel.GridType.ParseEnum(GeoGridType.NearestNeighbor); }
         set
         {
            AreaModel.GridType = value.ToString();
            LoadContourGrid();
            OnPropertyChanged("GridType");
         }
      }

      /// <summary>
      /// Changing this only reruns LoadContourGrid, which ends in LoadGridValues, so the point set
      /// is not regathered.
      /// </summary>
      public bool ShowGridValues
      {
         get { return AreaModel.ShowGridValues; }
         set
         {
            AreaModel.ShowGridValues = value;
            LoadContourGrid();
            OnPropertyChanged("ShowGridValues");
         }
      }

      /// <summary>
      /// Percentage added to each side of the point bounds. The setter runs a full
      /// RebuildSeriesData, which also zeroes the bounds defaults so the padding takes effect.
      /// </summary>
      public int PercentBuffer
      {
         get { return AreaModel.PercentBuffer; }
         set
         {
            AreaModel.PercentBuffer = value;
            RebuildSeriesData();
            OnPropertyChanged("PercentBuffer");
         }
      }

      #region VirtualEntities
      /// <summary>
      /// Gets/Sets the VirtualPoints property.
      /// </summary>
      public OfmList<VirtualGeoPoint> VirtualPoints
      {
         // Returns the model's live list, so callers that add to it directly, like
         // AddVirtualEntity, bypass the setter's rebuild.
         get
         {
            return AreaModel.VirtualPoints;
         }
         set
         {
            AreaModel.VirtualPoints = value;
            // A new virtual point set can widen the data extent, so the bounds defaults are zeroed
            // and recomputed on the next grid build.
            GridXMin.DefaultValue = 0;
            GridYMin.DefaultValue = 0;

            RebuildSeriesData();
            OnPropertyChanged("VirtualPoints");
         }
      }
      #endregion

      #region Clipping Polygon
      /// <summary>
      /// Gets/Sets the PolygonClipPoints property where the points are stored in terms of Geographic Coordinates.
      /// </summary>
      public OfmList<OfmPoint> PolygonClipPoints
      {
         get
         {
            // Geographic coordinates used by RebuildSeriesData to drop points outside the drawn
            // filter polygon. An empty list keeps every point.
            return AreaModel.PolygonClipPoints;
         }
         set
         {
            AreaModel.PolygonClipPoints = value;
            GridXMin.DefaultValue = 0;
            GridYMin.DefaultValue = 0;

            RebuildSeriesData();
            OnPropertyChanged("PolygonClipPoints");
         }
      }
      /// <summary>
      /// Gets/Sets the PolygonClipPoints property where the points are stored in terms of Visual Coordinates.
      /// </summary>
      public PointCollection VisualClipPoints
      {
         get
         {
            // Converts the stored model points to WPF Points on every read, so changing the
            // returned collection does not change the model.
            var points = new PointCollection();
            foreach (var pointModel in AreaModel.VisualClipPoints)
            {
               var ofmPoint = (OfmPoint) pointModel;
               points.Add(ofmPoint.ToPoint());
            }

            return points;
         }
         // Setting a new collection stores a converted copy and rebuilds ClipPath at once. Adding
         // to the collection returned by the getter has no effect.
         set
         {
            var points = new OfmList<OfmPoint>();
            foreach (var point in value)
            {
               points.Add(point.ToOfmPoint());
            }
            AreaModel.VisualClipPoints = points;
            VisualMapChanged();
         }
      }

      /// <summary>
      /// Gets/Sets the ClipPath property.
      /// </summary>
      public PathGeometry ClipPath
      {
         // Bound by the view to clip the rendered series. Null means no clipping.
         get
         {
            return clipPathBackingField;
         }
         set
         {
            clipPathBackingField = value;
            OnPropertyChanged("ClipPath");
         }
      }

      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private PathGeometry clipPathBackingField;
      #endregion

      #region Grid Functions
      /// <summary>
      /// Gathers the inputs for a contour-grid request: colours, de-duplicated input points,
      /// interpolation type, the grid rectangle and the size, neighbour and radius settings. It
      /// returns null when there are no points to size the rectangle from, or when the bounds give
      /// a negative width or height.
      /// </summary>
      protected ContourGridSetup GetContourGridSetup()
      {
         var colors = DimensionsViewModel.ColorScale.GetColorArray();
         var gridPoints = GetContourInputs();
         var gridType = GetContourGridType();
         Rect area;
         // A zero default on either minimum is the signal that the bounds must be recomputed, as
         // set by RebuildSeriesData, the virtual-point setter and the clip-polygon setter.
         if (MathUtility.IsEqual(GridXMin.DefaultValue, 0) || MathUtility.IsEqual(GridYMin.DefaultValue, 0))
         {
            if (gridPoints.Count == 0)
            {
               return null;
            }
            var minX = gridPoints.Min(p => p.X);
            var maxX = gridPoints.Max(p => p.X);
            var minY = gridPoints.Min(p => p.Y);
            var maxY = gridPoints.Max(p => p.Y);
            
            // Pads the data extent by PercentBuffer on both sides. For example, X from 10 to 20
            // with 10% gives xDiff = 1, so the range becomes 9 to 21.
            var xDiff = (maxX - minX)*(PercentBuffer/100.0);
            minX -= xDiff;
            maxX += xDiff;

            var yDiff = (maxY - minY)*(PercentBuffer/100.0);
            minY -= yDiff;
            maxY += yDiff;

            // Each write is wrapped in TurnOffPropertyChange true and false, because the
            // PropertyChanged handlers on these values call ReBuildPointList, which leads back
            // into this method. A custom value is seeded from the default only while it is still
            // zero, so bounds the user typed survive a recompute.
            GridXMin.TurnOffPropertyChange = true;
            GridXMin.DefaultValue = minX;
            if(MathUtility.IsEqual(GridXMin.CustomValue,0))
            {
               GridXMin.CustomValue = GridXMin.DefaultValue;
            }
            GridXMin.TurnOffPropertyChange = false;

            GridXMax.TurnOffPropertyChange = true;
            GridXMax.DefaultValue = maxX;
            if (MathUtility.IsEqual(GridXMax.CustomValue, 0))
            {
               GridXMax.CustomValue = GridXMax.DefaultValue;
            }
            GridXMax.TurnOffPropertyChange = false;

            GridYMin.TurnOffPropertyChange = true;
            GridYMin.DefaultValue = minY;
            if (MathUtility.IsEqual(GridYMin.CustomValue, 0))
            {
               GridYMin.CustomValue = GridYMin.DefaultValue;
            }
            GridYMin.TurnOffPropertyChange = false;

            GridYMax.TurnOffPropertyChange = true;
            GridYMax.DefaultValue = maxY;
            if (MathUtility.IsEqual(GridYMax.CustomValue, 0))
            {
               GridYMax.CustomValue = GridYMax.DefaultValue;
            }
            GridYMax.TurnOffPropertyChange = false;

            var xDist = GridXMax.Value - GridXMin.Value;
            var yDist = GridYMax.Value - GridYMin.Value;

            Radius.TurnOffPropertyChange = true;
            // Radius defaults to the grid's diagonal times 1000 and is divided by 1000 again when
            // passed to ContourGridSetup. For example, a 3 by 4 grid gives a default of 5000 and a
            // setup radius of 5.
            Radius.DefaultValue = Math.Sqrt(xDist * xDist + yDist * yDist) * 1000;
            if (MathUtility.IsEqual(Radius.CustomValue, 0))
            {
               Radius.CustomValue = Radius.DefaultValue;
            }
            Radius.TurnOffPropertyChange = false;
         }
         try
         {
            // WPF Rect throws when width or height is negative, for example when custom bounds
            // leave XMax below XMin. The user gets a warning and no grid is built.
            area = new Rect(new Point(GridXMin.Value, GridYMin.Value), new Size(GridXMax.Value - GridXMin.Value, GridYMax.Value - GridYMin.Value));
         }
         catch (Exception)
         {
            MessageBoxService.ShowWarningDialog("Custom Coordinate is not valid", "Input warning");
            return null;
         }
         var contourGridSetup = new ContourGridSetup(MaxGridSize.Value, Neighbors.Value, gridType, Radius.Value / 1000, colors,
            ColorByMin, ColorByMax, area, gridPoints);
         return contourGridSetup;
      }

      /// <summary>
      /// Turns PointList into one ContourGridInput per distinct X|Y location and keeps the
      /// first-seen order. Values at the same location are added together: two points at (5,7) with
      /// 3 and 4 give one input of 7. NaN values are skipped, but a NaN first value is replaced by
      /// the next real one. pointsDict is rebuilt each call.
      /// </summary>
      private List<ContourGridInput> GetContourInputs()
      {
         pointsDict = new Dictionary<string, ContourGridInput>();
         var pointList = new List<ContourGridInput>();
         foreach (var pt in PointList)
         {
            // Points below MinFilter are left out. A NaN value compares false and is kept, so it
            // reaches the NaN handling below.
            if (pt.ColorBy < MinFilter) continue;
            var key = pt.X + "|" + pt.Y;
            ContourGridInput gNode;
            if (!pointsDict.TryGetValue(key, out gNode))
            {
               gNode = new ContourGridInput(pt.X, pt.Y, pt.ColorBy);
               pointsDict.Add(key, gNode);
               pointList.Add(gNode);
            }
            else
            {
               if (!double.IsNaN(pt.ColorBy))
               {
                  if (double.IsNaN(gNode.Value))
                  {
                     gNode.Value = pt.ColorBy;
                  }
                  else
                  {
                     gNode.Value += pt.ColorBy;
                  }
               }
            }
         }

         return pointList;
      }

      /// <summary>
      /// Maps the view's grid type to the plug-in's type. Any value other than Spline or Kriging
      /// becomes NearestNeighbor.
      /// </summary>
      private ContourGridType GetContourGridType()
      {
         ContourGridType gridType;
         switch (GridType)
         {
            case GeoGridType.Spline:
               gridType = ContourGridType.Spline;
               break;
            case GeoGridType.Kriging:
               gridType = ContourGridType.Kriging;
               break;
            default:
               gridType = ContourGridType.NearestNeighbor;
               break;
         }
         return gridType;
      }

      /// <summary>
      /// Builds the drawable shapes for the current points. In nearest-neighbour mode it
      /// triangulates the points and updates the active colour scale. Otherwise it requests a
      /// contour grid and turns each contour level into closed polygons, stitching open contour
      /// pieces along the grid border. It always finishes with LoadGridValues unless it returns
      /// early.
      /// </summary>
      public void LoadContourGrid()
      {
         // With no points, both shape lists are emptied and grid values are not rebuilt, so stale
         // ValueGrid labels remain until the next LoadGridValues.
         if (PointList == null || PointList.Count == 0)
         {
            ShapeList = new List<GeoPolyLine>();
            Triangles = new List<Triangle>();
            return;
         }
         DimensionsViewModel.ColorScale.VariableColor = SelectedVariable().SeriesLineColor.ToOfmColor();

         if (GridType != GeoGridType.NearestNeighbor)
         {
            var setup = GetContourGridSetup();
            // A null setup leaves ShapeList and Triangles as they were from the previous build.
            if (setup == null)
            {
               return;
            }
            GridResult = PluginManagerFacade.GetContourGrid(setup, ParentCollectionViewModel.MappingData.CurrentDate);
            var allPolylines = new List<GeoPolyLine>();
            var layerNumber = 0;
            // Contours that share a MaximumContourValue form one band. Each band gets its own
            // layer number from 0 upward, in the order GroupBy first meets each value.
            foreach (var polyGroup in GridResult.Contours.GroupBy(x => x.MaximumContourValue))
            {
               // polylinePoints collects open contour pieces of the band until they can be closed
               // into a polygon. prevContour is the contour that supplies the colours and values
               // for that stitched polygon.
               var polylinePoints = new List<Point>();
               Contour prevContour = null;
               var contourPolyline = new List<GeoPolyLine>();
               var count = 0;

               foreach (var polyPair in polyGroup)
               {
                  var curPolyCoords = polyPair.Points.Select(point => new Point(point.X, point.Y)).ToList();
                  // Pieces with fewer than three points cannot form an area and are skipped, but
                  // they still count in the local counter.
                  var isPolygonValid = curPolyCoords.Count >= 3;
                  count++;
                  if (isPolygonValid)
                  {
                     // A closed contour first flushes any open pieces collected so far as their
                     // own polygon, then it is added itself. It is made transparent when it runs
                     // counter-clockwise, except in layer 0, where closed rings always stay
                     // filled.
                     if (IsClosedPolygon(curPolyCoords))
                     {
                        if (polylinePoints.Count > 2 && prevContour != null)
                        {
                           if (MathUtility.IsNotEqual(polylinePoints.First().X, polylinePoints.Last().X) || MathUtility.IsNotEqual(polylinePoints.First().Y, polylinePoints.Last().Y))
                           {
                              ConnectPolyline(polylinePoints);
                           }
                           AddPolyLine(prevContour, contourPolyline, polylinePoints, !IsClockwise(polylinePoints), layerNumber);
                           polylinePoints = new List<Point>();
                        }
                        AddPolyLine(polyPair, contourPolyline, curPolyCoords, !IsClockwise(curPolyCoords) && layerNumber != 0, layerNumber);
                     }
                     else if (IsPolygonStacked(contourPolyline, curPolyCoords))
                     {
                        ConnectShortestPolyline(curPolyCoords);
                        curPolyCoords.Add(curPolyCoords.First());
                        AddPolyLine(polyPair, contourPolyline, curPolyCoords, !IsClockwise(curPolyCoords), layerNumber);
                        polylinePoints = new List<Point>();
                     }
                     else if (polylinePoints.Count >= 2 && curPolyCoords.Count >= 2 && IsOpenPolygonComplete(polylinePoints.First(), polylinePoints.Last(), curPolyCoords.First()))
                     {
                        AddCornersToPolygon(polylinePoints, new List<Point> {polylinePoints.First()});
                        polylinePoints.Add(polylinePoints.First());
                        AddPolyLine(polyPair, contourPolyline, polylinePoints, false, layerNumber);
                        polylinePoints = curPolyCoords;
                     }
                     else
                     {
                        // Otherwise the border corners between the last collected point and this
                        // piece's first point are appended, and the piece joins the same outline.
                        AddCornersToPolygon(polylinePoints, curPolyCoords);
                        polylinePoints.AddRange(curPolyCoords);
                        prevContour = polyPair;
                     }
                  }
               }
               // Flushes the outline still open when the band ends. If its ends differ in both X
               // and Y it is closed either by the shortest corner path, when it overlaps an
               // existing polygon, or by the full clockwise corner walk.
               if (polylinePoints.Count > 2 && prevContour != null)
               {
                  var isDifferentPoints = MathUtility.IsNotEqual(polylinePoints.First().X, polylinePoints.Last().X);
                  if (isDifferentPoints)
                  {
                     isDifferentPoints = MathUtility.IsNotEqual(polylinePoints.First().Y, polylinePoints.Last().Y);
                     if (isDifferentPoints)
                     {
                        if (IsPolygonStacked(contourPolyline, polylinePoints))
                        {
                           ConnectShortestPolyline(polylinePoints);
                           polylinePoints.Add(polylinePoints.First());
                        }
                        else
                        {
                           ConnectPolyline(polylinePoints);
                        }
                     }
                  }
                  AddPolyLine(prevContour, contourPolyline, polylinePoints, !IsClockwise(polylinePoints), layerNumber);
               }
               if (contourPolyline.Count > 0)
               {
                  // When every polygon in the band is transparent nothing would show the band's
                  // fill. A full grid rectangle in the band's colour is put first, so it draws
                  // under the holes.
                  if (contourPolyline.All(x => x.IsTransparent))
                  {
                     {
                        contourPolyline.Insert(0, GetBackgroundPolygon(layerNumber, contourPolyline.First()));
                     }
                  }
               }
               allPolylines.AddRange(contourPolyline);

               layerNumber++;
            }
            ShapeList = allPolylines;
            Triangles = new List<Triangle>();
         }
         else
         {
            ShapeList = new List<GeoPolyLine>();
            // Nearest-neighbour mode draws triangles from PointList instead of contour polygons.
            // Only the colour scale for the current layer is refreshed, and then its range is
            // clipped.
            PointListToTriangles(PointList);
            if(Model.Layer == GeoLayer.Grid)
            {
               BuildPaletteColorScale();
            }
            if(Model.Layer == GeoLayer.Contour)
            {
               BuildBrushScale();
            }
            ClipVariableRange();
         }
         LoadGridValues();
      }

      /// <summary>
      /// Closes a copy of the points and tests the resulting geography against every polygon in the
      /// group. A polygon that cannot be built counts as not stacked.
      /// </summary>
      private bool IsPolygonStacked(List<GeoPolyLine> polygons, List<Point> points)
      {
         var testPoints = points.ToList();
         testPoints.Add(points.First());
         var testPoly = GetDbPolygon(testPoints);
         if (testPoly == null)
         {
            return false;
         }
         foreach (var geoPolyLine in polygons)
         {
            if (geoPolyLine?.Polygon == null)
            {
               continue;
            }
            if (testPoly.Intersects(geoPolyLine.Polygon))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Makes a clockwise rectangle over the whole grid, (XMin,YMin) → (XMin,YMax) → (XMax,YMax) →
      /// (XMax,YMin) → back to the start. It copies the member's fill colour into both fill and
      /// border and copies its title, values and variable, so the background matches its band.
      /// </summary>
      private GeoPolyLine GetBackgroundPolygon(int group, GeoPolyLine memberPolyLine)
      {
         var groupPolyLine = new GeoPolyLine();
         var p1 = new Point(GridXMax.Value, GridYMax.Value);
         var p2 = new Point(GridXMax.Value, GridYMin.Value);
         var p3 = new Point(GridXMin.Value, GridYMax.Value);
         var p4 = new Point(GridXMin.Value, GridYMin.Value);
         groupPolyLine.Points.Add(p4);
         groupPolyLine.Points.Add(p3);
         groupPolyLine.Points.Add(p1);
         groupPolyLine.Points.Add(p2);
         groupPolyLine.Points.Add(p4);
         groupPolyLine.ShapeViewModel.ShapeColor.DefaultColor = memberPolyLine.ShapeViewModel.ShapeColor.Color;
         groupPolyLine.ShapeViewModel.BorderColor.DefaultColor = memberPolyLine.ShapeViewModel.ShapeColor.Color;
         groupPolyLine.ShapeViewModel.Title = memberPolyLine.ShapeViewModel.Title;
         groupPolyLine.ShapeViewModel.Value = memberPolyLine.ShapeViewModel.Value;
         groupPolyLine.ShapeViewModel.MaxValue = memberPolyLine.ShapeViewModel.MaxValue;
         groupPolyLine.Layer = group;
         groupPolyLine.ShapeViewModel.ContainerVariable = memberPolyLine.ShapeViewModel.ContainerVariable;
         return groupPolyLine;
      }

      /// <summary>
      /// Compares two clockwise border distances from the collected outline's end: back to its own
      /// start, and on to the next piece's start. True means the outline closes before the next
      /// piece is reached.
      /// </summary>
      private bool IsOpenPolygonComplete(Point lastPolygonStart, Point lastPolygonEnd, Point currentStart)
      {
         var completeDistance = PerimeterDistance(lastPolygonEnd, lastPolygonStart);
         var notCompleteDistance = PerimeterDistance(lastPolygonEnd, currentStart);
         return completeDistance < notCompleteDistance;
      }

      /// <summary>
      /// Distance along the grid border going clockwise (N → E → S → W) from start to end, using
      /// PointOnSide to find each point's side. For a 10 by 10 grid at 0..10, start (4,10) and end
      /// (2,10) on N gives 6 + 10 + 10 + 10 + 2 = 38, the perimeter of 40 minus 2. A point not on
      /// the border has an empty side, and the walk then returns the distance summed so far.
      /// </summary>
      private double PerimeterDistance(Point start, Point end)
      {
         var p1 = new Point(GridXMax.Value, GridYMax.Value);
         var p2 = new Point(GridXMax.Value, GridYMin.Value);
         var p3 = new Point(GridXMin.Value, GridYMax.Value);
         var p4 = new Point(GridXMin.Value, GridYMin.Value);
         var startSide = PointOnSide(start);
         var stopSide = PointOnSide(end);

         double distance = 0;

         if (startSide == "N")
         {
            // On the same side, the direct gap is used only when end lies further along the
            // clockwise direction than start. Otherwise the walk goes the full way round.
            if (stopSide == "N")
            {
               var distanceFromP3 = Math.Abs(start.X - p3.X);
               var endDistFromP3 = Math.Abs(end.X - p3.X);
               if (endDistFromP3 > distanceFromP3)
               {
                  distance += Math.Abs(end.X - start.X);
                  return distance;
               }
               distance = 0;
            }
            distance += Math.Abs(p1.X - start.X);
            if (stopSide == "E")
            {
               distance += Math.Abs(end.Y - p1.Y);
               return distance;
            }
            distance += Math.Abs(p1.Y - p2.Y);
            if (stopSide == "S")
            {
               distance += Math.Abs(end.X - p2.X);
               return distance;
            }
            distance += Math.Abs(p2.X - p4.X);
            if (stopSide == "W")
            {
               distance += Math.Abs(end.Y - p4.Y);
               return distance;
            }
            distance += Math.Abs(p4.Y - p3.Y);
            if (stopSide == "N")
            {
               distance += Math.Abs(end.X - p3.X);
               return distance;
            }
         }
         if (startSide == "E")
         {
            if (stopSide == "E")
            {
               var distanceFromP1 = Math.Abs(start.Y - p1.Y);
               var endDistFromP1 = Math.Abs(end.Y - p1.Y);
               if (endDistFromP1 > distanceFromP1)
               {
                  distance += Math.Abs(end.Y - start.Y);
                  return distance;
               }
               distance = 0;
            }
            distance += Math.Abs(p2.Y - start.Y);
            if (stopSide == "S")
            {
               distance += Math.Abs(end.X - p2.X);
               return distance;
            }
            distance += Math.Abs(p2.X - p4.X);
            if (stopSide == "W")
            {
               distance += Math.Abs(end.Y - p4.Y);
               return distance;
            }
            distance += Math.Abs(p4.Y - p3.Y);
            if (stopSide == "N")
            {
               distance += Math.Abs(end.X - p3.X);
               return distance;
            }
            distance += Math.Abs(p1.X - p3.X);
            if (stopSide == "E")
            {
               distance += Math.Abs(end.Y - p1.Y);
               return distance;
            }
         }
         if (startSide == "S")
         {
            if (stopSide == "S")
            {
               var distanceFromP2 = Math.Abs(start.X - p2.X);
               var endDistFromP2 = Math.Abs(end.X - p2.X);
               if (endDistFromP2 > distanceFromP2)
               {
                  distance += Math.Abs(end.X - start.X);
                  return distance;
               }
               distance = 0;
            }
            distance += Math.Abs(p4.X - start.X);
            if (stopSide == "W")
            {
               distance += Math.Abs(end.Y - p4.Y);
               return distance;
            }
            distance += Math.Abs(p4.Y - p3.Y);
            if (stopSide == "N")
            {
               distance += Math.Abs(end.X - p3.X);
               return distance;
            }
            distance += Math.Abs(p1.X - p3.X);
            if (stopSide == "E")
            {
               distance += Math.Abs(end.Y - p1.Y);
               return distance;
            }
            distance += Math.Abs(p1.Y - p2.Y);
            if (stopSide == "S")
            {
               distance += Math.Abs(end.X - p2.X);
               return distance;
            }
         }
         if (startSide == "W")
         {
            if (stopSide == "W")
            {
               var distanceFromP4 = Math.Abs(start.Y - p4.Y);
               var endDistFromP4 = Math.Abs(end.Y - p4.Y);
               if (endDistFromP4 > distanceFromP4)
               {
                  distance += Math.Abs(end.Y - start.Y);
                  return distance;
               }
               distance = 0;
            }
            distance += Math.Abs(p3.Y - start.Y);
            if (stopSide == "N")
            {
               distance += Math.Abs(end.X - p3.X);
               return distance;
            }
            distance += Math.Abs(p1.X - p3.X);
            if (stopSide == "E")
            {
               distance += Math.Abs(end.Y - p1.Y);
               return distance;
            }
            distance += Math.Abs(p2.Y - p1.Y);
            if (stopSide == "S")
            {
               distance += Math.Abs(end.X - p2.X);
               return distance;
            }
            distance += Math.Abs(p2.X - p4.X);
            if (stopSide == "W")
            {
               distance += Math.Abs(end.Y - p4.Y);
               return distance;
            }
         }
         return distance;
      }

      /// <summary>
      /// Appends the grid corners passed when walking clockwise from the side of the outline's last
      /// point to the side of the next piece's first point. For example, W to E adds top-left p3
      /// and then top-right p1. When both are on the same side, all four corners are added only if
      /// the next point lies behind the last one in clockwise order, meaning a full loop. Empty
      /// inputs or points off the border add nothing.
      /// </summary>
      private void AddCornersToPolygon(List<Point> polygonPoints, List<Point> points)
      {
         if (polygonPoints.Count == 0 || points.Count == 0)
         {
            return;
         }
         var p1 = new Point(GridXMax.Value, GridYMax.Value);
         var p2 = new Point(GridXMax.Value, GridYMin.Value);
         var p3 = new Point(GridXMin.Value, GridYMax.Value);
         var p4 = new Point(GridXMin.Value, GridYMin.Value);

         var startSide = PointOnSide(polygonPoints.Last());
         var stopSide = PointOnSide(points.First());
         if (startSide == "W" && stopSide == "N")
         {
            polygonPoints.Add(p3);
         }
         if (startSide == "W" && stopSide == "E")
         {
            polygonPoints.Add(p3);
            polygonPoints.Add(p1);
         }
         if (startSide == "W" && stopSide == "S")
         {
            polygonPoints.Add(p3);
            polygonPoints.Add(p1);
            polygonPoints.Add(p2);
         }
         if (startSide == "W" && stopSide == "W")
         {
            if (points.First().Y < polygonPoints.Last().Y)
            {
               polygonPoints.Add(p3);
               polygonPoints.Add(p1);
               polygonPoints.Add(p2);
               polygonPoints.Add(p4);
            }
         }

         if (startSide == "N" && stopSide == "E")
         {
            polygonPoints.Add(p1);
         }
         if (startSide == "N" && stopSide == "S")
         {
            polygonPoints.Add(p1);
            polygonPoints.Add(p2);
         }
         if (startSide == "N" && stopSide == "W")
         {
            polygonPoints.Add(p1);
            polygonPoints.Add(p2);
            polygonPoints.Add(p4);
         }
         if (startSide == "N" && stopSide == "N")
         {
            if (points.First().X < polygonPoints.Last().X)
            {
               polygonPoints.Add(p1);
               polygonPoints.Add(p2);
               polygonPoints.Add(p4);
               polygonPoints.Add(p3);
            }
         }

         if (startSide == "E" && stopSide == "S")
         {
            polygonPoints.Add(p2);
         }
         if (startSide == "E" && stopSide == "W")
         {
            polygonPoints.Add(p2);
            polygonPoints.Add(p4);
         }
         if (startSide == "E" && stopSide == "N")
         {
            polygonPoints.Add(p2);
            polygonPoints.Add(p4);
            polygonPoints.Add(p3);
         }
         if (startSide == "E" && stopSide == "E")
         {
            if (points.First().Y > polygonPoints.Last().Y)
            {
               polygonPoints.Add(p2);
               polygonPoints.Add(p4);
               polygonPoints.Add(p3);
               polygonPoints.Add(p1);
            }
         }


         if (startSide == "S" && stopSide == "W")
         {
            polygonPoints.Add(p4);
         }
         if (startSide == "S" && stopSide == "N")
         {
            polygonPoints.Add(p4);
            polygonPoints.Add(p3);
         }
         if (startSide == "S" && stopSide == "E")
         {
            polygonPoints.Add(p4);
            polygonPoints.Add(p3);
            polygonPoints.Add(p1);
         }
         if (startSide == "S" && stopSide == "S")
         {
            if (points.First().X > polygonPoints.Last().X)
            {
               polygonPoints.Add(p4);
               polygonPoints.Add(p3);
               polygonPoints.Add(p1);
               polygonPoints.Add(p2);
            }
         }
      }

      /// <summary>
      /// Exact-enough equality of first and last point, within MathUtility's tolerance. The list
      /// must not be empty.
      /// </summary>
      private bool IsClosedPolygon(List<Point> points)
      {
         var first = points.First();
         var last = points.Last();
         return MathUtility.IsEqual(first.X, last.X) && MathUtility.IsEqual(first.Y, last.Y);
      }

      /// <summary>
      /// Closes the ring if needed and drops rings of three points or fewer after closing, which
      /// are degenerate. It then builds a GeoPolyLine with colours, the band's min and max values
      /// and the selected variable, and adds it to the band list subject to the colour-range
      /// setting.
      /// </summary>
      private void AddPolyLine(Contour contour, List<GeoPolyLine> polygons, List<Point> points, bool isTransparent, int layer)
      {
         if (!IsClosedPolygon(points))
         {
            points.Add(points.First());
         }
         if (points.Count <= 3)
         {
            return;
         }

         var polyline = new GeoPolyLine {Points = points, IsClockwise = IsClockwise(points), Layer = layer};
         polyline.Polygon = GetDbPolygon(points);
         if (Name.Contains("Grid"))
         {
            polyline.ShapeViewModel.ShapeColor.DefaultColor = contour.ContourColor;
            polyline.IsTransparent = isTransparent;
         }
         polyline.ShapeViewModel.BorderColor.DefaultColor = contour.ContourColor;
         polyline.ShapeViewModel.Title = SelectedVariable().CurveName;
         polyline.ShapeViewModel.Value = contour.MinimumContourValue;
         polyline.ShapeViewModel.MaxValue = contour.MaximumContourValue;
         polyline.ShapeViewModel.ContainerVariable = SelectedVariable();

         // The range percentages map onto the data range. With ColorByMin 0, ColorByMax 200, range
         // 25 to 50 the band limits are 50 and 100. At 0 to 100 there is no clipping.
         var clipByRange = ColorByRangeMin > 0 || ColorByRangeMax < 100;
         var rangeMin = (ColorByMax - ColorByMin)*(ColorByRangeMin/100.0) + ColorByMin;
         var rangeMax = (ColorByMax - ColorByMin)*(ColorByRangeMax/100.0) + ColorByMin;

         // Non-grid layers keep every polygon but draw bands wholly outside the range with a thin
         // grey border. The Grid layer drops bands whose minimum value lies outside (rangeMin,
         // rangeMax].
         if (Layer != GeoLayer.Grid)
         {
            if (clipByRange)
            {
               if (polyline.ShapeViewModel.MaxValue < rangeMin || polyline.ShapeViewModel.Value > rangeMax)
               {
                  polyline.ShapeViewModel.BorderColor.DefaultColor = Colors.Gray;
                  polyline.ShapeViewModel.BorderThickness.DefaultValue = 1;
               }
            }
            polygons.Add(polyline);
         }
         else
         {
            if (!clipByRange || (polyline.ShapeViewModel.Value > rangeMin && polyline.ShapeViewModel.Value <= rangeMax))
            {
               polygons.Add(polyline);
            }
         }
      }

      /// <summary>
      /// Builds a geography polygon from well-known text, with X written before Y using the
      /// invariant culture so decimal commas never appear. Invalid points are skipped. MakeValid
      /// repairs self-intersections. Any parse failure, such as too few points or an unclosed ring,
      /// returns null.
      /// </summary>
      private static DbGeography GetDbPolygon(List<Point> geoPoints)
      {
         var cnt = 0;
         var sb = new StringBuilder();
         sb.Append("POLYGON((");
         foreach (var ct in geoPoints)
         {
            if (ct.IsNotValid())
            {
               continue;
            }

            var geoPoint = ct;
            if (cnt == 0)
            {
               sb.Append(geoPoint.X.ToString(CultureInfo.InvariantCulture) + " " + geoPoint.Y.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
               sb.Append("," + geoPoint.X.ToString(CultureInfo.InvariantCulture) + " " + geoPoint.Y.ToString(CultureInfo.InvariantCulture));
            }
            cnt++;
         }
         sb.Append("))");

         try
         {
            var sqlGeography = SqlGeography.STGeomFromText(new SqlChars(sb.ToString()), DbGeography.DefaultCoordinateSystemId);
            var validGeography = sqlGeography.MakeValid();
            var dbGeography = DbSpatialServices.Default.GeographyFromProviderValue(validGeography);

            // Keep combination of Latitude and Longitude almost within the earth's crust limits.
            if(dbGeography.Area != null)
            {
               // SQL geography treats ring orientation as meaningful, so a ring wound the wrong
               // way yields its complement, covering almost the whole globe. Above this area
               // threshold ReorientObject flips the ring back to the small interior.
               if (dbGeography.Area.Value > 255000000000000.0)
               {
                  dbGeography = DbGeography.FromBinary(SqlGeography.STGeomFromWKB(new SqlBytes(dbGeography.AsBinary()), DbGeography.DefaultCoordinateSystemId).ReorientObject().STAsBinary().Value);
               }
            }
            return dbGeography;
         }
         catch (Exception)
         {
         }
         return null;
      }

      /// <summary>
      /// Same text building as GetDbPolygon but returns the SQL validity description instead of a
      /// geography, or null if the text cannot be parsed.
      /// </summary>
      private static string IsDbPolygonValid(List<Point> geoPoints)
      {
         var cnt = 0;
         var sb = new StringBuilder();
         sb.Append("POLYGON((");
         foreach (var ct in geoPoints)
         {
            if (ct.IsNotValid())
            {
               continue;
            }

            var geoPoint = ct;
            if (cnt == 0)
            {
               sb.Append(geoPoint.X.ToString(CultureInfo.InvariantCulture) + " " + geoPoint.Y.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
               sb.Append("," + geoPoint.X.ToString(CultureInfo.InvariantCulture) + " " + geoPoint.Y.ToString(CultureInfo.InvariantCulture));
            }
            cnt++;
         }
         sb.Append("))");

         try
         {
            var sqlGeography = SqlGeography.STGeomFromText(new SqlChars(sb.ToString()), DbGeography.DefaultCoordinateSystemId);
            return sqlGeography.IsValidDetailed();
         }
         catch (Exception)
         {
         }
         return null;
      }

      /// <summary>
      /// Row and column come from linear scaling of the point into the grid. For example, with Y
      /// from 0 to 100, 10 cells and Y = 35, the cast truncates 3.5 to row 3.
      /// </summary>
      private double GetCellValue(Point point)
      {
         var row = (int) ((point.Y - GridYMin.Value)*MaxGridSize.Value/(GridYMax.Value - GridYMin.Value));
         var col = (int) ((point.X - GridXMin.Value)*MaxGridSize.Value/(GridXMax.Value - GridXMin.Value));
         var index = MaxGridSize.Value*MaxGridSize.Value*row + col;
         return GridResult.GridValues[index];
      }

      /// <summary>
      /// Closes an open outline by appending border corners and then its start point, choosing
      /// corners from the start and end sides. Same-side outlines get a full four-corner loop only
      /// when they run counter-clockwise. An end point off the border leaves the list unchanged.
      /// </summary>
      private void ConnectPolyline(List<Point> points)
      {
         var direction = IsClockwise(points);
         var start = points.First();
         var end = points.Last();

         var startSide = PointOnSide(start);
         if (string.IsNullOrEmpty(startSide))
         {
            return;
         }
         var stopSide = PointOnSide(end);
         if (string.IsNullOrEmpty(stopSide))
         {
            return;
         }

         var p1 = new Point(GridXMax.Value, GridYMax.Value);
         var p2 = new Point(GridXMax.Value, GridYMin.Value);
         var p3 = new Point(GridXMin.Value, GridYMax.Value);
         var p4 = new Point(GridXMin.Value, GridYMin.Value);
         if (startSide == "E" && stopSide == "E" && direction == false)
         {
            points.Add(p2);
            points.Add(p4);
            points.Add(p3);
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "S" && direction == false)
         {
            points.Add(p4);
            points.Add(p3);
            points.Add(p1);
            points.Add(p2);
            points.Add(start);
         }

         if (startSide == "W" && stopSide == "W" && direction == false)
         {
            points.Add(p3);
            points.Add(p1);
            points.Add(p2);
            points.Add(p4);
            points.Add(start);
         }

         if (startSide == "N" && stopSide == "N" && direction == false)
         {
            points.Add(p1);
            points.Add(p2);
            points.Add(p4);
            points.Add(p3);
            points.Add(start);
         }

         if (startSide == "E" && stopSide == "N")
         {
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "N" && stopSide == "E")
         {
            points.Add(p2);
            points.Add(p4);
            points.Add(p3);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "E")
         {
            points.Add(p2);
            points.Add(start);
         }
         if (startSide == "E" && stopSide == "S")
         {
            points.Add(p4);
            points.Add(p3);
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "N" && stopSide == "W")
         {
            points.Add(p3);
            points.Add(start);
         }
         if (startSide == "W" && stopSide == "N")
         {
            points.Add(p1);
            points.Add(p2);
            points.Add(p4);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "W")
         {
            points.Add(p3);
            points.Add(p1);
            points.Add(p2);
            points.Add(start);
         }
         if (startSide == "W" && stopSide == "S")
         {
            points.Add(p4);
            points.Add(start);
         }
         if (startSide == "N" && stopSide == "S")
         {
            points.Add(p4);
            points.Add(p3);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "N")
         {
            points.Add(p1);
            points.Add(p2);
            points.Add(start);
         }
         if (startSide == "E" && stopSide == "W")
         {
            points.Add(p3);
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "W" && stopSide == "E")
         {
            points.Add(p2);
            points.Add(p4);
            points.Add(start);
         }
      }

      /// <summary>
      /// Closes an outline along the shorter border route. Ends on the same side are joined
      /// directly, adjacent sides through their shared corner (for example E and N through p1), and
      /// opposite sides through two corners. The start point is appended last to close the ring.
      /// </summary>
      private void ConnectShortestPolyline(List<Point> points)
      {
         var start = points.First();
         var end = points.Last();

         var startSide = PointOnSide(start);
         if (string.IsNullOrEmpty(startSide))
         {
            return;
         }
         var stopSide = PointOnSide(end);
         if (string.IsNullOrEmpty(stopSide))
         {
            return;
         }
         if (startSide == stopSide)
         {
            points.Add(start);
            return;
         }

         var p1 = new Point(GridXMax.Value, GridYMax.Value);
         var p2 = new Point(GridXMax.Value, GridYMin.Value);
         var p3 = new Point(GridXMin.Value, GridYMax.Value);
         var p4 = new Point(GridXMin.Value, GridYMin.Value);

         if (startSide == "E" && stopSide == "N")
         {
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "N" && stopSide == "E")
         {
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "E")
         {
            points.Add(p2);
            points.Add(start);
         }
         if (startSide == "E" && stopSide == "S")
         {
            points.Add(p2);
            points.Add(start);
         }
         if (startSide == "N" && stopSide == "W")
         {
            points.Add(p3);
            points.Add(start);
         }
         if (startSide == "W" && stopSide == "N")
         {
            points.Add(p3);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "W")
         {
            points.Add(p4);
            points.Add(start);
         }
         if (startSide == "W" && stopSide == "S")
         {
            points.Add(p4);
            points.Add(start);
         }
         if (startSide == "N" && stopSide == "S")
         {
            points.Add(p4);
            points.Add(p3);
            points.Add(start);
         }
         if (startSide == "S" && stopSide == "N")
         {
            points.Add(p1);
            points.Add(p2);
            points.Add(start);
         }
         if (startSide == "E" && stopSide == "W")
         {
            points.Add(p3);
            points.Add(p1);
            points.Add(start);
         }
         if (startSide == "W" && stopSide == "E")
         {
            points.Add(p2);
            points.Add(p4);
            points.Add(start);
         }
      }

      /// <summary>
      /// Shoelace-style sum of (x2 − x1)(y2 + y1) over all edges, wrapping to the first point. A
      /// positive sum means clockwise with Y increasing upward. For example,
      /// (0,0),(0,1),(1,1),(1,0) sums to 2, so true.
      /// </summary>
      public bool IsClockwise(List<Point> points)
      {
         double sum = 0;
         for (var x = 0; x < points.Count; x++)
         {
            var first = points[x];
            var second = points[(x + 1)%points.Count];
            sum += (second.X - first.X)*(second.Y + first.Y);
         }
         return sum > 0;
      }

      /// <summary>
      /// True as soon as any point falls in a different row or column from the first point, using
      /// the same truncating cell formula as GetCellValue.
      /// </summary>
      private bool IsInDifferentSquares(List<Point> points)
      {
         var lastRow = -1;
         var lastCol = -1;

         foreach (var point in points)
         {
            var row = (int) ((point.Y - GridYMin.Value)*MaxGridSize.Value/(GridYMax.Value - GridYMin.Value));
            var col = (int) ((point.X - GridXMin.Value)*MaxGridSize.Value/(GridXMax.Value - GridXMin.Value));

            if (lastRow < 0)
            {
               lastRow = row;
            }
            else if (lastRow != row)
            {
               return true;
            }

            if (lastCol < 0)
            {
               lastCol = col;
            }
            else if (lastCol != col)
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Reads the grid value one row below the point's row, floored at row 0, with index row ×
      /// MaxGridSize + col.
      /// </summary>
      private double GetGridValue(Point point)
      {
         var row = (int) ((point.Y - GridYMin.Value)*MaxGridSize.Value/(GridYMax.Value - GridYMin.Value));
         var col = (int) ((point.X - GridXMin.Value)*MaxGridSize.Value/(GridXMax.Value - GridXMin.Value));
         return GridResult.GridValues[Math.Max(0, row - 1)*MaxGridSize.Value + col];
      }

      /// <summary>
      /// Difference between the western-edge cells (column 0) one row above and one row below the
      /// polyline's chosen end point. Rows are clamped to the grid. The East, North and South
      /// variants do the same on the last column, the top row and the bottom row.
      /// </summary>
      private double GetWestCellDirection(GeoPolyLine polyline, bool isFirst)
      {
         var point = isFirst ? polyline.Points.First() : polyline.Points.Last();
         var row = (int) ((point.Y - GridYMin.Value)*MaxGridSize.Value/(GridYMax.Value - GridYMin.Value));
         var beforeValue = GridResult.GridValues[Math.Max(0, row - 1)*MaxGridSize.Value];
         var nextValue = GridResult.GridValues[Math.Min(MaxGridSize.Value - 1, row + 1)*MaxGridSize.Value];
         return nextValue - beforeValue;
      }

      private double GetEastCellDirection(GeoPolyLine polyline, bool isFirst)
      {
         var point = isFirst ? polyline.Points.First() : polyline.Points.Last();
         var row = (int) ((point.Y - GridYMin.Value)*MaxGridSize.Value/(GridYMax.Value - GridYMin.Value));
         var beforeValue = GridResult.GridValues[Math.Max(0, row - 1)*MaxGridSize.Value + (MaxGridSize.Value - 1)];
         var nextValue = GridResult.GridValues[Math.Min(MaxGridSize.Value - 1, row + 1)*MaxGridSize.Value + (MaxGridSize.Value - 1)];
         return nextValue - beforeValue;
      }

      private double GetNorthCellDirection(GeoPolyLine polyline, bool isFirst)
      {
         // Index offset of the first cell in the last row. For example, with MaxGridSize 10 it is
         // 100 − 10 = 90.
         var noff = MaxGridSize.Value*MaxGridSize.Value - MaxGridSize.Value;
         var point = isFirst ? polyline.Points.First() : polyline.Points.Last();
         var col = (int) ((point.X - GridXMin.Value)*MaxGridSize.Value/(GridXMax.Value - GridXMin.Value));
         var beforeValue = GridResult.GridValues[Math.Max(0, col - 1) + noff];
         var nextValue = GridResult.GridValues[Math.Min(MaxGridSize.Value - 1, col + 1) + noff];
         return nextValue - beforeValue;
      }

      private double GetSouthCellDirection(GeoPolyLine polyline, bool isFirst)
      {
         var point = isFirst ? polyline.Points.First() : polyline.Points.Last();
         var col = (int) ((point.X - GridXMin.Value)*MaxGridSize.Value/(GridXMax.Value - GridXMin.Value));
         var beforeValue = GridResult.GridValues[Math.Max(0, col - 1)];
         var nextValue = GridResult.GridValues[Math.Min(MaxGridSize.Value - 1, col + 1)];
         return nextValue - beforeValue;
      }

      /// <summary>
      /// Classifies a point by which grid edge it lies on or beyond, checking W, E, S, N in that
      /// order. A corner such as (XMin, YMax) reports W. An interior point returns an empty string,
      /// which the stitching methods treat as not on the border.
      /// </summary>
      private string PointOnSide(Point point)
      {
         if (point.X <= GridXMin.Value)
         {
            return "W";
         }
         if (point.X >= GridXMax.Value)
         {
            return "E";
         }
         if (point.Y <= GridYMin.Value)
         {
            return "S";
         }
         if (point.Y >= GridYMax.Value)
         {
            return "N";
         }
         return string.Empty;
      }

      /// <summary>
      /// Rebuilds grid lines and value labels when ShowGridValues is on and there is something to
      /// label: triangulation points in nearest-neighbour mode, polygons otherwise. The cell size
      /// is the grid span divided by MaxGridSize, e.g. 100 / 4 = 25.
      /// </summary>
      public void LoadGridValues()
      {
         var pointCount = GridType == GeoGridType.NearestNeighbor ? Points.Count : ShapeList.Count;
         if (!ShowGridValues || pointCount <= 0)
         {
            ValueGrid = new List<GeoPolyLine>();
            GridValuePoints = new List<GeoPoint>();
            return;
         }
         var distanceX = (GridXMax.Value - GridXMin.Value)/MaxGridSize.Value;
         var distanceY = (GridYMax.Value - GridYMin.Value)/MaxGridSize.Value;

         ValueGrid = BuildValueGridDivisions(distanceX, distanceY);
         GridValuePoints = BuildGridValuePoints(distanceX, distanceY);
         SetMaxTextWidth();
      }

      /// <summary>
      /// In nearest-neighbour mode each triangle contributes its three edges. Each key keeps the
      /// order of its two points, so an edge shared by two triangles is dropped only when both list
      /// it in the same direction. In grid mode, lines are placed at GridXMin + k·dx and GridYMin +
      /// k·dy for k from 0 to MaxGridSize − 1; 4 cells over 0..100 give 0, 25, 50 and 75.
      /// </summary>
      private List<GeoPolyLine> BuildValueGridDivisions(double xDistance, double yDistance)
      {
         var divisions = new List<GeoPolyLine>();

         if (GridType == GeoGridType.NearestNeighbor)
         {
            var duplicateDict = new Dictionary<string, string>();

            foreach (var ct in Triangles)
            {
               // Side One
               var pl1 = new GeoPolyLine
               {
                  Points =
                     new List<Point>
                     {
                        Points[ct.V1].Point,
                        Points[ct.V2].Point
                     },
                  ViewModel = this
               };

               // Side Two
               var pl2 = new GeoPolyLine
               {
                  Points =
                     new List<Point>
                     {
                        Points[ct.V2].Point,
                        Points[ct.V3].Point
                     },
                  ViewModel = this
               };

               // Side Three
               var pl3 = new GeoPolyLine
               {
                  Points =
                     new List<Point>
                     {
                        Points[ct.V3].Point,
                        Points[ct.V1].Point
                     },
                  ViewModel = this
               };

               if (IsUniqueLine(duplicateDict, pl1))
               {
                  divisions.Add(pl1);
               }

               if (IsUniqueLine(duplicateDict, pl2))
               {
                  divisions.Add(pl2);
               }

               if (IsUniqueLine(duplicateDict, pl3))
               {
                  divisions.Add(pl3);
               }
            }
         }
         else
         {
            for (var x = 0; x < MaxGridSize.Value; x++)
            {
               var xLoc = xDistance*x + GridXMin.Value;
               var p1 = new Point(xLoc, GridYMin.Value);
               var p2 = new Point(xLoc, GridYMax.Value);

               var pl = new GeoPolyLine
               {
                  Points =
                     new List<Point>
                     {
                        p1,
                        p2
                     },
                  ViewModel = this
               };

               divisions.Add(pl);
            }

            for (var y = 0; y < MaxGridSize.Value; y++)
            {
               var yLoc = yDistance*y + GridYMin.Value;
               var p1 = new Point(GridXMin.Value, yLoc);
               var p2 = new Point(GridXMax.Value, yLoc);

               var pl = new GeoPolyLine
               {
                  Points =
                     new List<Point>
                     {
                        p1,
                        p2
                     },
                  ViewModel = this
               };

               divisions.Add(pl);
            }
         }
         return divisions;
      }

      /// <summary>
      /// Nearest-neighbour labels show each triangle vertex's value to two decimals, de-duplicated
      /// by position and text. Grid labels go one per cell in row-major order, placed at the cell's
      /// left edge and vertical middle. Cells holding -99999 get an empty label.
      /// </summary>
      private List<GeoPoint> BuildGridValuePoints(double xDistance, double yDistance)
      {
         var points = new List<GeoPoint>();
         if (GridType == GeoGridType.NearestNeighbor)
         {
            var duplicateDict = new Dictionary<string, string>();
            foreach (var ct in Triangles)
            {
               var s1 = Points[ct.V1].Value.ToString("0.##");
               var p1 = new GeoPoint(s1, Points[ct.V1].Point.X, Points[ct.V1].Point.Y, new DateTime(), s1);
               p1.AddLabelSegment(new GeoLabelViewModel(new GeoLabelModel(null, GeoLabelType.EntityName) {Position = GeoLabelPosition.Right.ToString()}, p1.EntityName, string.Empty, string.Empty));

               var s2 = Points[ct.V2].Value.ToString("0.##");
               var p2 = new GeoPoint(s2, Points[ct.V2].Point.X, Points[ct.V2].Point.Y, new DateTime(), s2);
               p2.AddLabelSegment(new GeoLabelViewModel(new GeoLabelModel(null, GeoLabelType.EntityName) {Position = GeoLabelPosition.Right.ToString()}, p2.EntityName, string.Empty, string.Empty));

               var s3 = Points[ct.V3].Value.ToString("0.##");
               var p3 = new GeoPoint(s3, Points[ct.V3].Point.X, Points[ct.V3].Point.Y, new DateTime(), s3);
               p3.AddLabelSegment(new GeoLabelViewModel(new GeoLabelModel(null, GeoLabelType.EntityName) {Position = GeoLabelPosition.Right.ToString()}, p3.EntityName, string.Empty, string.Empty));


               if (IsUniquePoint(duplicateDict, p1))
               {
                  points.Add(p1);
               }

               if (IsUniquePoint(duplicateDict, p2))
               {
                  points.Add(p2);
               }

               if (IsUniquePoint(duplicateDict, p3))
               {
                  points.Add(p3);
               }
            }
         }
         else
         {
            for (var xy = 0; xy < MaxGridSize.Value*MaxGridSize.Value; xy++)
            {
               // Row-major decode: with MaxGridSize 4, index 6 gives column 2 and row 1.
               var col = xy%MaxGridSize.Value;
               var row = xy/MaxGridSize.Value;
               var xLoc = xDistance*col + GridXMin.Value;
               var yLoc = yDistance*row + GridYMin.Value;
               var yLoc2 = yDistance*(row + 1) + GridYMin.Value;
               var avgY = (yLoc + yLoc2)/2;
               var s = MathUtility.IsEqual(GridResult.GridValues[xy], -99999d)
                  ? string.Empty
                  : GridResult.GridValues[xy].ToString("0.####");
               var p = new GeoPoint(s, xLoc, avgY, new DateTime(), s);
               p.AddLabelSegment(new GeoLabelViewModel(new GeoLabelModel(null, GeoLabelType.EntityName) { Position = GeoLabelPosition.Right.ToString() }, p.EntityName, string.Empty, string.Empty));
               points.Add(p);
            }
         }
         return points;
      }

      /// <summary>
      /// Uses only the first two points of the line, which is all the grid-line builder creates.
      /// </summary>
      private bool IsUniqueLine(Dictionary<string, string> duplicateDict, GeoPolyLine line)
      {
         var uniqueId = line.Points[0].X + "|" + line.Points[0].Y + "|" + line.Points[1].X + "|" + line.Points[1].Y;

         if (duplicateDict.ContainsKey(uniqueId))
         {
            return false;
         }

         duplicateDict.Add(uniqueId, uniqueId);
         return true;
      }

      /// <summary>
      /// Two labels at the same position with the same text count as duplicates. Different text at
      /// one position is kept.
      /// </summary>
      private bool IsUniquePoint(Dictionary<string, string> duplicateDict, GeoPoint point)
      {
         var uniqueId = point.X + "|" + point.Y + "|" + point.EntityName;

         if (duplicateDict.ContainsKey(uniqueId))
         {
            return false;
         }

         duplicateDict.Add(uniqueId, uniqueId);
         return true;
      }

      /// <summary>
      /// Applies the same percentage range as AddPolyLine to the nearest-neighbour colour scales,
      /// so colours stretch over the clipped range instead of the full data range.
      /// </summary>
      private void ClipVariableRange()
      {
         var clipByRange = ColorByRangeMin > 0 || ColorByRangeMax < 100;
         var rangeMin = (ColorByMax - ColorByMin)*(ColorByRangeMin/100.0) + ColorByMin;
         var rangeMax = (ColorByMax - ColorByMin)*(ColorByRangeMax/100.0) + ColorByMin;
         var minimum = ColorByMin;
         var maximum = ColorByMax;
         if (clipByRange)
         {
            minimum = rangeMin;
            maximum = rangeMax;
         }

         if (PaletteColorScale != null)
         {
            PaletteColorScale.MinimumValue = minimum;
            PaletteColorScale.MaximumValue = maximum;
         }

         if (BrushScale != null)
         {
            BrushScale.MinimumValue = minimum;
            BrushScale.MaximumValue = maximum;
         }
      }

      /// <summary>
      /// Replaces the palette with the current colour array from the dimensions view model. It does
      /// nothing until a palette has been assigned.
      /// </summary>
      public void BuildPaletteColorScale()
      {
         var colorScale = DimensionsViewModel.ColorScale;
         if (PaletteColorScale == null)
         {
            return;
         }

         PaletteColorScale.Palette.Clear();
         foreach (var color in colorScale.GetColorArray())
         {
            PaletteColorScale.Palette.Add(color);
         }
      }

      private void BuildBrushScale()
      {
         var colorScale = DimensionsViewModel.ColorScale;
         if (BrushScale == null)
         {
            return;
         }

         BrushScale.Brushes.Clear();
         foreach (var color in colorScale.GetColorArray())
         {
            BrushScale.Brushes.Add(new SolidColorBrush(color));
         }
      }
      #endregion

      #region Color Variable
      /// <summary>
      /// Gets/Sets the ColorByMin property.
      /// </summary>
      public double ColorByMin
      {
         get
         {
            return colorByMinBackingField;
         }
         set
         {
            colorByMinBackingField = value;
            OnPropertyChanged("ColorByMin");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private double colorByMinBackingField;

      /// <summary>
      /// Gets/Sets the ColorByMax property.
      /// </summary>
      public double ColorByMax
      {
         get
         {
            return colorByMaxBackingField;
         }
         set
         {
            colorByMaxBackingField = value;
            OnPropertyChanged("ColorByMax");
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private double colorByMaxBackingField;

      /// <summary>
      /// Changes below and above the same value are ignored. A real change reruns LoadContourGrid
      /// so the range is applied to the shapes and scales.
      /// </summary>
      public int ColorByRangeMin
      {
         get { return AreaModel.ColorByRangeMin; }
         set
         {
            if (AreaModel.ColorByRangeMin == value)
            {
               return;
            }
            AreaModel.ColorByRangeMin = value;
            OnPropertyChanged("ColorByRangeMin");
            LoadContourGrid();
         }
      }
      public int ColorByRangeMax
      {
         get { return AreaModel.ColorByRangeMax; }
         set
         {
            if (AreaModel.ColorByRangeMax == value)
            {
               return;
            }
            AreaModel.ColorByRangeMax = value;
            OnPropertyChanged("ColorByRangeMax");
            LoadContourGrid();
         }
      }
      /// <summary>
      /// Raising MinFilter excludes low-valued points from contour inputs on the next
      /// LoadContourGrid, which this setter triggers.
      /// </summary>
      public double MinFilter
      {
         get { return AreaModel.MinFilter; }
         set
         {
            if (MathUtility.IsEqual(AreaModel.MinFilter, value))
            {
               return;
            }
            AreaModel.MinFilter = value;
            OnPropertyChanged("MinFilter");
            LoadContourGrid();
         }
      }

      public CompoundValueViewModel<double> ContourThickness
      {
         get
         {
            // Created once from the model's value. Unlike the grid settings, it has no change
            // handler, so editing it does not rebuild the grid.
            return contourThicknessBackingField ?? (contourThicknessBackingField = new CompoundValueViewModel<double>(AreaModel.ContourThickness));
         }
      }

      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<double> contourThicknessBackingField;
      #endregion
      #region Properties/Fields
      #region MaxGridSize
      /// <summary>
      /// Each grid setting below wraps its model value lazily. Any property change on the wrapper
      /// calls ReBuildPointList, so editing the cell count, neighbours, radius or a corner
      /// refreshes the colour range and reloads series data.
      /// </summary>
      public CompoundValueViewModel<int> MaxGridSize
      {
         get
         {
            if (maxGridSizeBackingField == null)
            {
               maxGridSizeBackingField = new CompoundValueViewModel<int>(AreaModel.MaxGridSize);
               maxGridSizeBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return maxGridSizeBackingField;
         }
      }

      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<int> maxGridSizeBackingField;
      #endregion

      #region Neighbors
      public CompoundValueViewModel<int> Neighbors
      {
         get
         {
            if (neighborsBackingField == null)
            {
               neighborsBackingField = new CompoundValueViewModel<int>(AreaModel.Neighbors);
               neighborsBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return neighborsBackingField;
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<int> neighborsBackingField;
      #endregion

      #region Radius
      public CompoundValueViewModel<double> Radius
      {
         get
         {
            if (radiusBackingField == null)
            {
               radiusBackingField = new CompoundValueViewModel<double>(AreaModel.Radius);
               radiusBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return radiusBackingField;
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<double> radiusBackingField;
      #endregion

      #region GridCorners
      public CompoundValueViewModel<double> GridXMin
      {
         get
         {
            if (gridXMinBackingField == null)
            {
               gridXMinBackingField = new CompoundValueViewModel<double>(AreaModel.GridXMin);
               gridXMinBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return gridXMinBackingField;
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<double> gridXMinBackingField;

      public CompoundValueViewModel<double> GridXMax
      {
         get
         {
            if (gridXMaxBackingField == null)
            {
               gridXMaxBackingField = new CompoundValueViewModel<double>(AreaModel.GridXMax);
               gridXMaxBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return gridXMaxBackingField;
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<double> gridXMaxBackingField;

      public CompoundValueViewModel<double> GridYMin
      {
         get
         {
            if (gridYMinBackingField == null)
            {
               gridYMinBackingField = new CompoundValueViewModel<double>(AreaModel.GridYMin);
               gridYMinBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return gridYMinBackingField;
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<double> gridYMinBackingField;

      public CompoundValueViewModel<double> GridYMax
      {
         get
         {
            if (gridYMaxBackingField == null)
            {
               gridYMaxBackingField = new CompoundValueViewModel<double>(AreaModel.GridYMax);
               gridYMaxBackingField.PropertyChanged += (sender, args) => { ReBuildPointList(); };
            }
            return gridYMaxBackingField;
         }
      }
      /// <summary>
      /// Backing field for the property.
      /// </summary>
      private CompoundValueViewModel<double> gridYMaxBackingField;
      #endregion

      /// <summary>
      /// Set once in the constructor, and every model-backed property reads through it.
      /// </summary>
      public GeoAreaSeriesModel AreaModel { get; }

      public AreaSeriesDataFactory SeriesDataFactory { get; }

      public ICommand DrawPolygonAroundEntitiesCommand { get; private set; }

      public ICommand ClearPolygonCommand { get; private set; }

      public ICommand DrawClipPolygonCommand { get; private set; }

      public ICommand RemoveColorVariableFromSeriesCommand { get; private set; }

      public ICommand OpenContourGridFileDialogCommand { get; private set; }

      public ICommand SaveContourGridFileDialogCommand { get; private set; }

      /// <summary>
      /// Last contour-grid result. The statistics legend and the value labels read its GridValues,
      /// laid out row-major with MaxGridSize × MaxGridSize entries.
      /// </summary>
      public ContourGridResult GridResult { get; set; }

      public override GeoLayer Layer { get { return AreaModel.Layer; } }

      public const int SridGoogleMaps = 4326;

      /// <summary>
      /// Location-keyed lookup of merged contour inputs, replaced on each GetContourInputs call.
      /// </summary>
      private Dictionary<string, ContourGridInput> pointsDict;

      /// <summary>
      /// Text tags put on drawn figures so FigureOnPropertyChanged knows whether the polygon
      /// filters points or only clips the view.
      /// </summary>
      public const string Filter = "Filter";
      public const string Clip = "Clip";
      #endregion

      /// <summary>
      /// The first variable is the one used for colour ranges, titles and units. With none, a
      /// placeholder is returned: named "None" when a workspace service exists, otherwise a blank
      /// variable.
      /// </summary>
      protected ContainerVariableViewModel SelectedVariable()
      {
         if (Variables == null || Variables.Count == 0)
         {
            if (WorkspaceService == null)
            {
               return new ContainerVariableViewModel(new OfmContainerVariable());
            }

            return new ContainerVariableViewModel(new OfmContainerVariable { VariableName = "None" });
         }

         return Variables.First();
      }

      /// <summary>
      /// Returns an empty list when there are no variables. Otherwise it cleans the shared
      /// dictionary first, collects each variable through it and then updates the model, so the
      /// order of these three steps matters.
      /// </summary>
      public override IList<ContainerVariableViewModel> GetUniqueVariables()
      {
         if (Variables == null)
         {
            return new List<ContainerVariableViewModel>();
         }

         if (Variables.Count == 0)
         {
            return new List<ContainerVariableViewModel>();
         }

         CleanupUniqueVariableDictionary();

         var uniqueList = new List<ContainerVariableViewModel>();
         foreach (var series in Variables)
         {
            AddOrGetContainerVariableViewModel(uniqueList, series);
         }

         UpdateUniqueVariablesModel(uniqueList);
         return uniqueList;
      }

      public override void UpdateSelectedPoints()
      {
      }

      public override void LoadSeriesData()
      {
      }

      public override void SetDisplayDate(DateTime date)
      {

      }

      private DimensionsViewModel _dimensionsViewModel;

      /// <summary>
      /// Moving the change handler from the old dimensions object to the new one keeps only one
      /// subscription. The old object then no longer triggers reloads here.
      /// </summary>
      public override DimensionsViewModel DimensionsViewModel
      {
         get { return _dimensionsViewModel; }
         set
         {
            if (_dimensionsViewModel != null)
            {
               _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
            }

            _dimensionsViewModel = value;

            if (_dimensionsViewModel != null)
            {
               _dimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;
            }

            OnPropertyChanged("DimensionsViewModel");
         }
      }

      /// <summary>
      /// Only a colour-scale change reloads series data and regenerates the legend.
      /// </summary>
      private void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         if (e.PropertyName == "OfmColorScale")
         {
            LoadSeriesData();
            ParentCollectionViewModel?.GenerateLegend();
         }
      }

      /// <summary>
      /// HasChanged is computed against the previous snapshot before it is replaced, so the next
      /// call compares against this one.
      /// </summary>
      public override VariableEntityData GetUniqueVariablesAndEntities()
      {
         var lineData = new VariableEntityData
         {
            UniqueVariables = GetUniqueVariables(),
            UniqueEntities = GetUniqueEntities()
         };
         lineData.HasChanged = !lineData.IsSame(LastVariableData);
         LastVariableData = lineData;

         return lineData;
      }

      /// <summary>
      /// Returns at most one entity pair, for the split-by category, or none when no category is
      /// set.
      /// </summary>
      public IList<EntityPair> GetUniqueEntities()
      {
         var uniqueDict = new Dictionary<string, EntityIdentifierViewModel>();
         if (SplitByCategory == null)
         {
            return new List<EntityPair>();
         }

         if (!uniqueDict.ContainsKey(SplitByCategory.CategoryValueName))
         {
            var entityIdentifierViewModel = SplitByCategory;
            uniqueDict.Add(SplitByCategory.CategoryValueName, entityIdentifierViewModel);
         }

         return EntityIdentifierViewModelsToEntityPairs(uniqueDict.Values);
      }
   }
}
