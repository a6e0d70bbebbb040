/*
 * Places well points on a map layer and, when Voronoi display is on, covers them with a Voronoi
 * diagram and an outline of their convex hull. RebuildSeriesData drives the work: LoadSeriesData
 * asks the series data factory for PointList, a delayed invoker refreshes point selection, and
 * PointListToMesh triangulates the points inside their hull. The Voronoi regions and hull edges
 * become GeoPolyLines published through GeoGrid, and then the parent regenerates the legend. Most
 * settings live on WellSpacingModel and are read and written through it. Area and AreaUnit are
 * turned into a pixel radius that is used for the exported ellipse figures.
 */
using Infragistics.Controls.Charts;
using Microsoft.SqlServer.Types;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.ShapeFile;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Data.Spatial;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using TriangleNet;
using TriangleNet.Geometry;
using TriangleNet.Tools;
using Point = System.Windows.Point;


namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoWellSpacingSeriesViewModel : GeoSeriesViewModel, IGeoOffset
    {
        #region Fields

        /// <summary>
        /// Returned by GetOffset when no entry matches the entity name. It is a default Point, so
        /// the offset is (0,0).
        /// </summary>
        private readonly Point nullOffset = new Point();

        /// <summary>
        /// Defers UpdateSelectedPoints. Both actions given to it check IsDisposed, because the call
        /// can run after this layer has been disposed.
        /// </summary>
        private readonly DelayedActionInvoker delayedSelectionInvoker;

        /// <summary>
        /// Flat x,y array indexed by Voronoi vertex ID: the vertex with ID k sits at [2k] and
        /// [2k+1]. RebuildSeriesData refills it on each Voronoi build, and any slot without a
        /// vertex stays 0.
        /// </summary>
        public float[] VoronoiPoints;

        /// <summary>
        /// Shared by every instance and only ever incremented, so each constructed layer gets the
        /// next number for LayerCount and Name.
        /// </summary>
        private static int layerCounter = 0;
        #endregion

        #region Constructors

        /// <summary>
        /// The factory argument is ignored; construction is identical to the model-only overload.
        /// </summary>
        public GeoWellSpacingSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        public GeoWellSpacingSeriesViewModel(GeoSeriesModel model) : base(model)
        {
            // Example: the third layer constructed in the process gets LayerCount 3, and its Name
            // is "Well Spacing Layer3".
            ++GeoWellSpacingSeriesViewModel.layerCounter;
            LayerCount = GeoWellSpacingSeriesViewModel.layerCounter;
            // The cast yields null for any other model type. Label is then left null, and the
            // accessors below read WellSpacingModel without a check, so they rely on a
            // GeoWellSpacingSeriesModel being passed in.
            WellSpacingModel = model as GeoWellSpacingSeriesModel;
            SeriesDataFactory = new WellSpacingSeriesDataFactory();
            DataPropertyNames =
                           new List<string>
                           {
                                   "DimensionsViewModel",
                                   "IsSetupVisible",
                                   "IsVisible"
                           };

            if (WellSpacingModel != null)
            {
                Label = new TextBoxViewModel(WellSpacingModel.Label);
            }
            // Runs in the constructor so that all three command properties are set before anything
            // binds to them.
            PrepareCommands();
            PointList = new List<GeoPoint>();
            delayedSelectionInvoker = new DelayedActionInvoker(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });

            // Skipped when there is no parent collection yet. Otherwise the new layer's data is
            // built right away.
            ParentCollectionViewModel?.RebuildSeriesData();
        }
        #endregion

        #region Properties
        public override GeoLayer Layer => WellSpacingModel.Layer;

        public override string Name => "Well Spacing Layer" + LayerCount;

        public GeoWellSpacingSeriesModel WellSpacingModel { get; }

        public WellSpacingSeriesDataFactory SeriesDataFactory { get; }

        public override bool HasSetupOptions => true;

        /// <summary>
        /// The model stores the enum's name as a string. The getter parses it back with
        /// GeoPointAction.Point given as the fallback, and the setter writes value.ToString().
        /// </summary>
        public GeoPointAction PointSizeAction
        {
            get { return WellSpacingModel.PointSizeAction.ParseEnum(GeoPointAction.Point); }
            set { WellSpacingModel.PointSizeAction = value.ToString();
                OnPropertyChanged("PointSizeAction");
            }
        }

        public GeoPointAction PointColorAction
        {
            get { return WellSpacingModel.PointColorAction.ParseEnum(GeoPointAction.Point); }
            set { WellSpacingModel.PointColorAction = value.ToString();
                OnPropertyChanged("PointColorAction");
            }
        }

        public GeoPointAction PointShapeAction
        {
            get { return WellSpacingModel.PointShapeAction.ParseEnum(GeoPointAction.Point); }
            set { WellSpacingModel.PointShapeAction = value.ToString();
                OnPropertyChanged("PointShapeAction");
            }
        }

        /// <summary>
        /// The model is updated before AreaToRadius runs, because AreaToRadius reads AreaUnit and
        /// Area back through the model.
        /// </summary>
        public string AreaUnit
        {
            get => WellSpacingModel.AreaUnit;
            set
            {
                WellSpacingModel.AreaUnit = value;
                AreaToRadius();
                OnPropertyChanged("AreaUnit");
            }
        }

        /// <summary>
        /// Changing the area recomputes DefaultRadius right away, so a new area shows up as a new
        /// pixel radius before listeners are notified.
        /// </summary>
        public double Area
        {
            get => WellSpacingModel.Area;
            set
            {
                WellSpacingModel.Area = value;
                AreaToRadius();
                OnPropertyChanged("Area");
            }
        }

        public bool ShowLabels
        {
            get => WellSpacingModel.ShowLabels;
            set
            {
                WellSpacingModel.ShowLabels = value;
                OnPropertyChanged("ShowLabels");
            }
        }

        /// <summary>
        /// The setter swaps LastVariableData for a fresh empty record, so the next
        /// GetUniqueVariablesAndEntities compares against that empty record instead of the previous
        /// snapshot. Then it asks the parent to rebuild.
        /// </summary>
        public bool ShowVoronoi
        {
            get => WellSpacingModel.ShowVoronoi;
            set
            {
                LastVariableData = new VariableEntityData();
                WellSpacingModel.ShowVoronoi = value;
                OnPropertyChanged("ShowVoronoi");
                ParentCollectionViewModel?.RebuildSeriesData(false);
            }
        }

        public bool SplitOverlaps
        {
            get => WellSpacingModel.SplitOverlaps;
            set
            {
                WellSpacingModel.SplitOverlaps = value;
                OnPropertyChanged("SplitOverlaps");
            }
        }
        public int DefaultRadius
        {
            get => WellSpacingModel.DefaultRadius;
            set
            {
                WellSpacingModel.DefaultRadius = value;
                OnPropertyChanged("DefaultRadius");
            }
        }

        public GeoShape DefaultShape
        {
            // Stored as a string. The getter looks it up by display name, and the setter stores
            // ToString(), so the round trip holds only while GeoShape's ToString matches its
            // display name.
            get => Enumeration.FromDisplayName<GeoShape>(WellSpacingModel.DefaultShape);
            set
            {
                WellSpacingModel.DefaultShape = value.ToString();
                OnPropertyChanged("DefaultShape");
            }
        }

        public TextBoxViewModel Label { get; }

        /// <summary>
        /// Created on first access and cached, so every later read returns the same wrapper around
        /// the model's color. FillColor below works the same way.
        /// </summary>
        public CompoundColorViewModel VoronoiColor => voronoiColorBackingField
            ?? (voronoiColorBackingField = new CompoundColorViewModel(WellSpacingModel.VoronoiColor));

        public CompoundColorViewModel FillColor => fillColorBackingField
            ?? (fillColorBackingField = new CompoundColorViewModel(WellSpacingModel.FillColor));

        public int VoronoiLineWidth
        {
            get => WellSpacingModel.VoronoiLineWidth;
            set
            {
                WellSpacingModel.VoronoiLineWidth = value;
                OnPropertyChanged("VoronoiLineWidth");
            }
        }

        /// <summary>
        /// Setting the bubble size reloads the points. When Area is NaN, infinite or zero, the
        /// bubble size also becomes DefaultRadius, the same fallback AreaToRadius uses.
        /// </summary>
        public int DefaultBubbleSize
        {
            get => WellSpacingModel.DefaultBubbleSize;
            set
            {
                WellSpacingModel.DefaultBubbleSize = value;
                ReBuildPointList();
                OnPropertyChanged("DefaultBubbleSize");
                if (double.IsNaN(Area) || double.IsInfinity(Area) || Area == 0)
                {
                    DefaultRadius = DefaultBubbleSize;
                }
            }
        }

        /// <summary>
        /// The list is shared with the model. GetOrAddOffset adds to it in place without raising a
        /// change for Offsets.
        /// </summary>
        public OfmList<GeoPointOffset> Offsets
        {
            get => WellSpacingModel.Offsets;
            set
            {
                WellSpacingModel.Offsets = value;
                OnPropertyChanged("Offsets");
            }
        }
        /// <summary>
        /// A value equal to double.MaxValue is stored as 0 instead. ColorByMin does the same, while
        /// SizeByMax and ColorByMax map double.MinValue to 0.
        /// </summary>
        public double SizeByMin
        {
            get => sizeByMinBackingField;
            set
            {
                sizeByMinBackingField = value == double.MaxValue ? 0 : value;
                OnPropertyChanged("SizeByMin");
            }
        }

        public double SizeByMax
        {
            get => sizeByMaxBackingField;
            set
            {
                sizeByMaxBackingField = value == double.MinValue ? 0 : value;
                OnPropertyChanged("SizeByMax");
            }
        }

        public double ColorByMin
        {
            get => colorByMinBackingField;
            set
            {
                colorByMinBackingField = value == double.MaxValue ? 0 : value;
                OnPropertyChanged("ColorByMin");
            }
        }

        public double ColorByMax
        {
            get => colorByMaxBackingField;
            set
            {
                colorByMaxBackingField = value == double.MinValue ? 0 : value;
                OnPropertyChanged("ColorByMax");
            }
        }

        public bool LockDefaultColor
        {
            get => WellSpacingModel.LockDefaultColor;
            set
            {
                WellSpacingModel.LockDefaultColor = value;
                OnPropertyChanged("LockDefaultColor");
            }
        }

        private CompoundColorViewModel voronoiColorBackingField;

        private CompoundColorViewModel fillColorBackingField;
        private double sizeByMinBackingField;
        private double sizeByMaxBackingField;
        private double colorByMinBackingField;
        private double colorByMaxBackingField;
        #endregion

        #region DataProperties
        public ICommand OpenEntitySelectorCommand { get; private set; }
        public ICommand UpdateDimensionsCommand { get; private set; }
        public ICommand SaveAnnotationFileDialogCommand { get; private set; }

        /// <summary>
        /// Searches Offsets in order by EntityName and casts each item to GeoPointOffset. When no
        /// match is found, it appends a new offset for the name, so repeated calls with the same
        /// name return the same instance.
        /// </summary>
        public GeoPointOffset GetOrAddOffset(string name)
        {
            var offset = Offsets.FirstOrDefault(x => ((GeoPointOffset)x).EntityName == name) as GeoPointOffset;
            if (offset != null)
            {
                return offset;
            }
            offset = new GeoPointOffset(name);
            Offsets.Add(offset);
            return offset;
        }

        /// <summary>
        /// A read-only counterpart of GetOrAddOffset: a missing name gives (0,0) and adds nothing
        /// to Offsets.
        /// </summary>
        public Point GetOffset(string name)
        {
            var offset = Offsets.FirstOrDefault(x => ((GeoPointOffset)x).EntityName == name) as GeoPointOffset;
            if (offset != null)
            {
                return offset.Offset;
            }
            return nullOffset;
        }
        #endregion

        #region SelectionUpdate

        /// <summary>
        /// Does nothing until a mapping view model is attached. Otherwise the shared
        /// PointSelectorManager receives the current PointList along with the map's lock state.
        /// </summary>
        public override void UpdateSelectedPoints()
        {
            if (MappingViewModel == null)
            {
                return;
            }
            PointSelectorManager.Instance.UpdateSelectedPoints(PointList, MappingViewModel.IsLocked);
        }

        public override void PointListUpdate()
        {
            UpdateSelectedPoints();
        }

        #endregion

        private List<GeoPolyLine> geoGridBackingField;
        public List<GeoPolyLine> GeoGrid
        {
            get => geoGridBackingField;
            set
            {
                geoGridBackingField = value;
                OnPropertyChanged("GeoGrid");
            }
        }

        /// <summary>
        /// Converts the configured area to the radius, in pixels, of a circle with that area. If
        /// ToAreaSI yields 10000, the radius is sqrt(10000/π) ≈ 56.42. At 2 metres per pixel
        /// (Item1) that gives 28.21, which the int cast truncates to 28. Any non-zero, finite area
        /// needs MappingViewModel to be set.
        /// </summary>
        public void AreaToRadius()
        {
            if (double.IsNaN(Area) || double.IsInfinity(Area) || Area == 0)
            {
                DefaultRadius = DefaultBubbleSize;
                return;
            }

            var areaSi = MappingExtensions.ToAreaSI(Area, AreaUnit);
            var radius = Math.Sqrt(areaSi / Math.PI);
            var lengthPerPixel = MappingViewModel.GetLengthPerPixel("m");
            var pixelRadius = radius / lengthPerPixel.Item1;
            DefaultRadius = (int)pixelRadius;
        }
        /// <summary>
        /// Rebuilds the container variable list from Variables on every call. The unique-variable
        /// dictionary is cleaned first, and the resulting list is written back to the model before
        /// it is returned.
        /// </summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            CleanupUniqueVariableDictionary();
            var newVars = new List<ContainerVariableViewModel>();
            foreach (var uniqueVariable in Variables)
            {
                AddOrGetContainerVariableViewModel(newVars, uniqueVariable);
            }
            UpdateUniqueVariablesModel(newVars);
            return newVars;
        }

        /// <summary>
        /// Does nothing without a parent collection. Otherwise PointList is replaced wholesale by
        /// what the factory builds from the parent's mapping data, the current workspace and
        /// Variables.
        /// </summary>
        public override void LoadSeriesData()
        {
            if (ParentCollectionViewModel == null)
            {
                return;
            }

            PointList = SeriesDataFactory.BuildSeriesData(this,
                ParentCollectionViewModel.MappingData,
                WorkspaceService.GetCurrentWorkspace(), Variables);
        }
        #region Dispose

        /// <summary>
        /// With TurnOffDispose set, nothing is released. GeoGrid is cleared through its backing
        /// field, so no property change is raised during disposal.
        /// </summary>
        public override void Dispose()
        {
            if (TurnOffDispose)
            {
                return;
            }

            SeriesDataFactory?.Dispose();

            LastVariableData?.Dispose();
            LastVariableData = null;
            geoGridBackingField = new List<GeoPolyLine>();
            base.Dispose();
        }
        #endregion

        /// <summary>
        /// Reloads the points first, so the selection refresh and the Voronoi build both work on
        /// the new PointList.
        /// </summary>
        public override void RebuildSeriesData()
        {
            LoadSeriesData();

            delayedSelectionInvoker.InvokeDelayed(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });

            if (ShowVoronoi)
            {
                // The mesh is null when there are fewer than 3 points or when setup failed before
                // triangulation. In that case the method returns early, so GeoGrid keeps its
                // previous lines and the legend is not regenerated.
                var mesh = PointListToMesh(PointList, out DbGeometry polygon);
                if (mesh == null)
                {
                    return;
                }
                var geoPolyLines = new List<GeoPolyLine>();

                // Any exception inside this block is swallowed. Regions added before the failure
                // are kept, and the hull edges below are still appended.
                try
                {
                    IVoronoi vor;
                    // A mesh reporting IsPolygon gets the bounded Voronoi variant, which keeps the
                    // regions inside the mesh boundary. Any other mesh gets the plain Voronoi.
                    if (mesh.IsPolygon)
                    {
                        vor = new BoundedVoronoi(mesh);
                    }
                    else
                    {
                        vor = new Voronoi(mesh);
                    }

                    var numVorPoints = 0;
                    if (vor.Points.Length > 0)
                    {
                        numVorPoints = vor.Points.Length;
                    }
                    // Two floats per Voronoi vertex. Five vertices, for example, give a 10-element
                    // array.
                    VoronoiPoints = new float[2 * numVorPoints];
                    foreach (var vp in vor.Points)
                    {
                        // Null vertices are skipped, which leaves their slots at 0.
                        if (vp == null) continue;
                        var id = vp.ID;
                        VoronoiPoints[2 * id] = (float) vp.X;
                        VoronoiPoints[2 * id + 1] = (float) vp.Y;
                    }

                    // Each region becomes one polyline whose title is its measured area. With the
                    // "#.####" format, 1234.56789 shows as "1234.5679", and an area of 0 gives an
                    // empty title.
                    foreach (var region in vor.Regions)
                    {
                        var geoPoints = region.Vertices.Select(p => new Point(p.X, p.Y)).ToList();
                        var geoPointList = new GeoPolyLine { Points = geoPoints, ViewModel = this };
                        var polyArea = ChartMeasureArea.GetPolygonArea(MappingViewModel, MappingViewModel.View.GeoMap, geoPointList.Points, false);
                        geoPointList.ShapeViewModel.Title = polyArea.Item1.ToString("#.####");
                        geoPolyLines.Add(geoPointList);
                    }
                }
                catch (Exception)
                {
                }

                // Walks the convex hull ring pairwise. DbGeometry.PointAt is 1-based, and a closed
                // ring repeats its first point, so a triangular hull has PointCount 4 and the loop
                // over i = 2..4 adds three edges.
                var n = polygon.PointCount;
                for (var i = 2; i <= (n ?? 0); i++)
                {
                    var currentPoint = polygon.PointAt(i - 1);
                    var nextPoint = polygon.PointAt(i);
                    double? currentX = currentPoint.XCoordinate;
                    double? currentY = currentPoint.YCoordinate;
                    double? nextX = nextPoint.XCoordinate;
                    double? nextY = nextPoint.YCoordinate;
                    // An edge is skipped when either endpoint lacks a coordinate.
                    if (currentX == null || currentY == null || nextX == null || nextY == null)
                    {
                        continue;
                    }
                    var start = new Point((double)currentX, (double)currentY);
                    var end = new Point((double)nextX, (double)nextY);
                    var randomLine = new GeoPolyLine
                    {
                        Points = new List<Point> { start, end },
                        ViewModel = this
                    };
                    geoPolyLines.Add(randomLine);
                }
                GeoGrid = geoPolyLines;
            }
            else
            {
                GeoGrid = new List<GeoPolyLine>();
            }

            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// Builds polygon WKT from the valid points, using invariant culture so the decimal
        /// separator is always '.'. It parses the WKT as a geography with the default coordinate
        /// system and repairs it with MakeValid. Any exception gives null.
        /// </summary>
        private static DbGeography GetDbPolygon(List<Point> geoPoints)
        {
            var i = 0;
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("POLYGON((");
            foreach (var geoPoint in geoPoints.Where(geoPoint => !geoPoint.IsNotValid()))
            {

                var p = geoPoint;
                // Only the first coordinate pair is written without a leading comma.
                if (i == 0)
                {
                    stringBuilder.Append(p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    stringBuilder.Append("," + p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture));
                }
                i++;
            }
            stringBuilder.Append("))");

            try
            {
                var fixedShape = SqlGeography.STGeomFromText(new SqlChars(stringBuilder.ToString()),
                    DbGeography.DefaultCoordinateSystemId);
                var validGeog = fixedShape.MakeValid();
                var polygon = DbSpatialServices.Default.GeographyFromProviderValue(validGeog);
                if (polygon.Area != null)
                {
                    // When the area is above this threshold, ReorientObject swaps which side of
                    // the ring counts as the polygon's interior, and the result replaces polygon.
                    if (polygon.Area.Value > 255000000000000)
                    {
                        var sqlPolygon = SqlGeography.STGeomFromWKB(
                            new SqlBytes(polygon.AsBinary()), DbGeography.DefaultCoordinateSystemId);
                        var reOriented = sqlPolygon.ReorientObject();
                        polygon = DbGeography.FromBinary(reOriented.STAsBinary().Value);
                    }
                }

                return polygon;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Builds a Delaunay mesh of the distinct points, with the convex hull edges added as
        /// segment constraints. The input needs at least 3 points, duplicates included. If
        /// Triangulate itself throws, the message is traced and the untriangulated Mesh created
        /// just before is still returned.
        /// </summary>
        public TriangleNet.Mesh PointListToMesh(IEnumerable<GeoPoint> pointList, out DbGeometry polygon)
        {
            TriangleNet.Mesh triangulatedMesh = null;
            polygon = null;
            try
            {
                var points = pointList.ToList();
                var geometry = new InputGeometry();
                if (points.Count < 3)
                {
                    return null;
                }
                var refferenceDictionary = new Dictionary<string, int>();
                var counter = 0;
                foreach (var p in points)
                {
                    // Each distinct position is keyed by "X|Y" and assigned the next index in
                    // AddPoint order, so dictionary values match the geometry's vertex indices.
                    // For input (1,2), (3,4), (1,2), the keys are "1|2"→0 and "3|4"→1, and the
                    // third point is skipped.
                    var key = $"{p.X}|{p.Y}";
                    if (!refferenceDictionary.ContainsKey(key))
                    {
                        geometry.AddPoint(p.X, p.Y);
                        refferenceDictionary.Add(key, counter);
                        counter += 1;
                    }
                }
              
                // The hull is computed from the full list, duplicates included. Its parse errors
                // land in the catch below.
                polygon = ConvertGeoCoordinatesToPolygon(points);
                if (polygon != null)
                {
                    var n = polygon.PointCount;

                    for (var i = 2; i <= (n ?? 0); i++)
                    {
                        var currentPoint = polygon.PointAt(i - 1);
                        var nextPoint = polygon.PointAt(i);
                        double? currentX = currentPoint.XCoordinate;
                        double? currentY = currentPoint.YCoordinate;
                        double? nextX = nextPoint.XCoordinate;
                        double? nextY = nextPoint.YCoordinate;
                        // Hull vertices are looked up with the same "X|Y" formatting. An edge
                        // becomes a segment only when both endpoints exactly match an input point;
                        // a null coordinate yields a key that is never stored.
                        var haveFound1 = refferenceDictionary.TryGetValue($"{currentX}|{currentY}", out var start);
                        var haveFound2 = refferenceDictionary.TryGetValue($"{nextX}|{nextY}", out var end);
                        if (haveFound1 && haveFound2)
                        {
                            geometry.Segments.Add(new Edge(start, end));
                        }
                    }
                }
                triangulatedMesh = new TriangleNet.Mesh();
                // Poly uses the segments as constraints, ConformingDelaunay keeps the triangles
                // Delaunay along them, and Convex keeps the triangulation to the convex hull of
                // the input.
                triangulatedMesh.Behavior.Poly = true;
                triangulatedMesh.Behavior.ConformingDelaunay = true;
                triangulatedMesh.Behavior.Convex = true;
                triangulatedMesh.Triangulate(geometry);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            return triangulatedMesh;
        }



        /// <summary>
        /// Writes the points as MULTIPOINT WKT in invariant culture and returns its convex hull.
        /// Parse errors are not caught here and reach the caller. For collinear or coincident
        /// points the hull is a line or a point instead of a polygon. A failure in ConvexHull
        /// returns null.
        /// </summary>
        public static DbGeometry ConvertGeoCoordinatesToPolygon(IList<GeoPoint> points)
        {
            var i = 0;
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("MULTIPOINT(");

            foreach (var p in points)
            {
                if (i == 0)
                {
                    stringBuilder.Append(p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    stringBuilder.Append("," + p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture));
                }

                i++;
            }
            stringBuilder.Append(")");
            var multiPoint = DbGeometry.MultiPointFromText(stringBuilder.ToString(),
                DbGeometry.DefaultCoordinateSystemId);
            try
            {
                return multiPoint.ConvexHull;
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// A hidden layer returns null. Otherwise the title is keyed by name plus model Id, carries
        /// the Area and Voronoi sub-titles, and is dropped when it ends up with no items.
        /// </summary>
        public override LegendTitle GenerateSeriesLegend()
        {
            if (!IsVisible)
            {
                return null;
            }

            var name = Name;
            var layerLegendItem = new LegendTitle(name, name + "|" + this.Model.Id);

            layerLegendItem.AddItem(AreaLegendItems());
            layerLegendItem.AddItem(VoronoiLegendItems());
            return layerLegendItem.ItemsCount == 0 ? null : layerLegendItem;
        }

        /// <summary>
        /// Yields null while the Voronoi diagram is hidden, so only the area entry remains.
        /// </summary>
        public LegendSubTitle VoronoiLegendItems()
        {
            if (!ShowVoronoi)
            {
                return null;
            }

            var voronoiLegendItem = new LegendSubTitle("Voronoi", "Voronoi|" + this.Model.Id);
            var voronoiColor = new ColorNameViewModel(VoronoiColor.Brush,"Voronoi diagram");
            voronoiLegendItem.AddItem(voronoiColor);
            return voronoiLegendItem;
        }

        public LegendSubTitle AreaLegendItems()
        {
            var areaLegendItem = new LegendSubTitle("Area", "Area|" + this.Model.Id);
            // An Area of 0 gives "Wellbore - location". An Area of 40 in "ac" gives "Wellbore - 40
            // Acres (ac)", with the number in the current culture's default format.
            var areaColor = Area == 0 ? new ColorNameViewModel(FillColor.Brush, "Wellbore - location") :
                new ColorNameViewModel(FillColor.Brush, "Wellbore - " + Area + " " + GetAreaUnit());
            areaLegendItem.AddItem(areaColor);
            return areaLegendItem;
        }

        /// <summary>
        /// Maps unit codes to display names, singular when Area &lt;= 1 (0 and negative values
        /// included) and plural otherwise. For example, 0.5 "ha" gives "Hectare (ha)". Unknown
        /// codes are returned unchanged.
        /// </summary>
        private string GetAreaUnit()
        {
            switch (AreaUnit)
            {
                case "ac":
                    return Area <= 1 ? "Acre (ac)" : "Acres (ac)";

                case "ha":
                    return Area <= 1 ? "Hectare (ha)" : "Hectares (ha)";

                case "km2":
                    return Area <= 1 ? "Sq Kilometer (km2)" : "Sq Kilometers (km2)";

                case "m2":
                    return Area <= 1 ? "Sq Meter (m2)" : "Sq Meters (m2)";

                case "ft2":
                    return Area <= 1 ? "Sq Foot (ft2)" : "Sq Feet (ft2)";

                case "yd2":
                    return Area <= 1 ? "Sq Yard (yd2)" : "Sq Yards (yd2)";

                case "mi2":
                    return Area <= 1 ? "Sq Mile (mi2)" : "Sq Miles (mi2)";

                case "nmi2":
                    return Area <= 1 ? "Sq Nautical mile (nmi2)" : "Sq Nautical miles (nmi2)";

                default:
                    return AreaUnit;

            }
        }
        /// <summary>
        /// Only reloads PointList. GeoGrid and the Voronoi lines stay as they are until
        /// RebuildSeriesData runs.
        /// </summary>
        protected override void ReBuildPointList()
        {
            LoadSeriesData();
        }


        #region HelperMethods

        private void PrepareCommands()
        {
            OpenEntitySelectorCommand = new RelayCommand(x =>
            {
            });

            // Raising a change for Variables makes bindings read the variable list again.
            UpdateDimensionsCommand = new RelayCommand(x =>
            {
                OnPropertyChanged("Variables");
            });

            SaveAnnotationFileDialogCommand = new RelayCommand(x =>
            {
                SaveAnnotationFile();
            });
        }

        /// <summary>
        /// Writes only when the dialog returns true. Cancel, and a null result, skip the write.
        /// </summary>
        private void SaveAnnotationFile()
        {
            var fileDialog = new SaveFileDialog()
            {
                Filter = "Annotation files (*.ano)|;*.ano|All Files|*.*",
                DefaultExt = "ano",
                AddExtension = true

            };

            var result = fileDialog.ShowDialog();
            if (result == true)
            {
                try
                {
                    WriteAnnotationFile(fileDialog);
                }
                catch (Exception ex)
                {
                    MessageBoxService.ShowErrorDialog("Cannot save file: " + ex.Message, "File Error");
                }
            }
        }

        /// <summary>
        /// Deletes any existing file at the chosen path, then writes one ellipse per well in
        /// FillColor with a transparent outline. After that it writes GeoGrid's polylines to the
        /// same path. Errors are reported here instead of propagating.
        /// </summary>
        private void WriteAnnotationFile(SaveFileDialog fileDialog)
        {
            try
            {
                if (System.IO.File.Exists(fileDialog.FileName))
                    System.IO.File.Delete(fileDialog.FileName);

                var figureList = new List<Figure>();
                foreach (var geoPoint in PointList)
                {
                    var figure = new Figure
                    {
                        Type = FigureType.Ellipse.ToString(),
                        EditPoints = GetEllipseEditPoints(new Point(geoPoint.X, geoPoint.Y)),
                        ShapeColor = FillColor.Color.ToOfmColor(),
                        LineColor = Colors.Transparent.ToOfmColor()

                    };
                    figureList.Add(figure);

                }

                AnnotationFileWriter.WriteFiguresToFile(figureList, fileDialog.FileName
                   , MappingViewModel.XYFactor);


                if (ShowVoronoi)
                {
                    // Restyles the shared GeoGrid shape view models in place, hull edges included,
                    // so the exported lines carry the Voronoi color and width.
                    foreach (var geo in GeoGrid)
                    {
                        geo.ShapeViewModel.BorderColor.DefaultColor = VoronoiColor.Color;
                        geo.ShapeViewModel.BorderThickness.Value = VoronoiLineWidth;
                    } 
                }

                AnnotationFileWriter.WritePolylinesToFile(GeoGrid,
                  fileDialog.FileName, MappingViewModel.XYFactor,ShowLabels);
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowErrorDialog("Unable to load annotation file. Error: " +
                                                  ex.Message, "Load Error");
            }
        }

        /// <summary>
        /// Converts the well's world position, divided by XYFactor, to screen coordinates with the
        /// map's current axis scalers. It offsets by DefaultRadius pixels and converts the corners
        /// back, so the figure matches the on-screen radius at the current zoom. A centre at
        /// (100,200) with r = 28 gives the closed ring (72,172), (128,172), (128,228), (72,228),
        /// (72,172).
        /// </summary>
        private OfmList<OfmPoint> GetEllipseEditPoints(Point centerPoint)
        {
            var geoMap = MappingViewModel.View.GeoMap;
            var geoXAxis = geoMap.XAxis;
            var geoYAxis = geoMap.YAxis;


            var xAxisParams = new ScalerParams(geoMap.ActualWindowRect, geoMap.ViewportRect, geoXAxis.IsInverted)
            {
                EffectiveViewportRect = geoMap.EffectiveViewport
            };

            var yAxisParams = new ScalerParams(geoMap.ActualWindowRect, geoMap.ViewportRect, geoYAxis.IsInverted)
            {
                EffectiveViewportRect = geoMap.EffectiveViewport
            };

            //get the cuurent X and Y
            var x = geoXAxis.GetScaledValue(centerPoint.X / MappingViewModel.XYFactor, xAxisParams);
            var y = geoYAxis.GetScaledValue(centerPoint.Y / MappingViewModel.XYFactor, yAxisParams);

            var r = DefaultRadius;
            var pointList = new List<Point>
            {
                new Point(x - r,y -r), 
                new Point(x + r,y -r) ,
                new Point(x+r,y+r),
                new Point(x-r,y+r),
                new Point(x-r,y-r)
            };

            var editpoints = new OfmList<OfmPoint>();
            foreach (var p in pointList)
            {
                var newX = geoXAxis.GetUnscaledValue(p.X, xAxisParams);
                var newY = geoYAxis.GetUnscaledValue(p.Y, yAxisParams);
                editpoints.Add(new OfmPoint { X = newX, Y = newY });
            }
            return editpoints;
        }
        #endregion

        /// <summary>
        /// Returns an empty list when no SplitByCategory is set. The dictionary is created fresh on
        /// each call, so the result is always the single SplitByCategory entity.
        /// </summary>
        public IList<EntityPair> GetUniqueEntities()
        {
            var entityNameDictionary = new Dictionary<string, EntityIdentifierViewModel>();
            if (SplitByCategory == null)
            {
                return new List<EntityPair>();
            }
            // forced addition here of split by
            if (!entityNameDictionary.ContainsKey(SplitByCategory.CategoryValueName))
            {
                var tempPair = SplitByCategory;
                entityNameDictionary.Add(SplitByCategory.CategoryValueName, tempPair);
            }
            return EntityIdentifierViewModelsToEntityPairs(entityNameDictionary.Values);
        }

        public override void SetDisplayDate(DateTime date)
        {
        }

        /// <summary>
        /// Builds a snapshot of the current variables and entities and flags HasChanged when it
        /// differs from the previous one. It then stores the snapshot as the baseline for the next
        /// call.
        /// </summary>
        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            var varEntData = new VariableEntityData
            {
                UniqueVariables = GetUniqueVariables(),
                UniqueEntities = GetUniqueEntities()
            };

            varEntData.HasChanged = !varEntData.IsSame(LastVariableData);

            LastVariableData = varEntData;

            return varEntData;
        }
    }
}
