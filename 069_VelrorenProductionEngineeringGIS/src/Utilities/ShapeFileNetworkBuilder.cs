/*
 * Builds a pipeline network from a polyline shape file: each part of a multi-point record becomes
 * a flowline, and part endpoints become shared junctions. BuildNetwork first validates the file
 * and loads every record's points into projected coordinates. GetUniqueCoordinates then collapses
 * matching endpoints into one junction list and a FlowlineMap per part. Inside one transaction,
 * junctions and then flowlines are created, with section, heat-transfer and survey data. Schematic
 * node positions are laid out beside the existing layout. The junction list, the created Junction
 * list and the schematic point list share one index order, which the connection and layout steps
 * depend on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.ShapeFiles;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Point = System.Windows.Point;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    /// <summary>
    /// Holds one network and one shape file for its lifetime. Generated names draw on the network's
    /// existing item names and on per-call counters, so each BuildNetwork call numbers names from
    /// the start again.
    /// </summary>
    public class ShapeFileNetworkBuilder
    {
        /// <summary>
        /// Describes one shape-file part: its record and part index, its projected points, and the
        /// indexes of its end junctions in the junction list built by GetUniqueCoordinates.
        /// </summary>
        private class FlowlineMap
        {
            /// <summary>
            /// Index into the same list as StartJunctionIndex. GetUniqueCoordinates always makes it
            /// differ from the start index, so a closed part gets two junctions at one coordinate.
            /// </summary>
            public int EndJunctionIndex { get; set; }
            public int PartIndex { get; set; }
            /// <summary>
            /// Projected points of this part, in file order, including both endpoints.
            /// </summary>
            public List<IPoint> Points { get; set; }
            public int ShapeFileRecordIndex { get; set; }
            public int StartJunctionIndex { get; set; }
        }

        /// <summary>
        /// Bounding box accumulated by GetMinMaxPoint.
        /// </summary>
        private class MinMax
        {
            /// <summary>
            /// Starts inverted, minimum at MaxValue and maximum at MinValue, so the first point
            /// sets all four bounds and IsDefined stays false until a point is added.
            /// </summary>
            public MinMax()
            {
                MinX = double.MaxValue;
                MaxX = double.MinValue;
                MinY = double.MaxValue;
                MaxY = double.MinValue;
            }

            public double Height => Math.Abs(MaxY - MinY);
            public double MaxX { get; set; }
            public double MaxY { get; set; }

            public double MinX { get; set; }

            public double MinY { get; set; }

            public double Width => Math.Abs(MaxX - MinX);

            /// <summary>
            /// False only while some bound has never been updated, which happens when no points
            /// were supplied.
            /// </summary>
            public bool IsDefined()
            {
                return MinX < double.MaxValue && MinY < double.MaxValue 
                                              && MaxX > double.MinValue && MaxY > double.MinValue;
            }

            /// <summary>
            /// True when all points share one Y within AlmostEqual's tolerance, so the box has no
            /// height.
            /// </summary>
            public bool IsHorizontal()
            {
                return MinY.AlmostEqual(MaxY);
            }

            public bool IsVertical()
            {
                return MinX.AlmostEqual(MaxX);
            }
        }

        /// <summary>
        /// 1e-7 absolute tolerance used by SafeIsEqual when matching endpoint coordinates.
        /// </summary>
        private static readonly double tolerance = Math.Pow(0.1, 7);
        /// <summary>
        /// Only polyline variants can be imported; CanImport rejects every other header shape type.
        /// </summary>
        private static readonly ShapeFileType[] supportedShapeFileTypes = new[] { ShapeFileType.PolyLine, ShapeFileType.PolyLineM, ShapeFileType.PolyLineZ };
        private readonly ICoordinateConversionService coordinateConversionService;
        private readonly Network network;
        private readonly ShapeFile shapeFile;
        private readonly INetworkLayoutService networkLayoutService;
        /// <summary>
        /// Decides whether LoadProjectedCoordinates converts points or uses them as stored.
        /// </summary>
        private readonly bool shapeFileInWebMercatorSR;
        private readonly IPresentationService presentationService;
        private const char NameSeparator = '_';

        /// <summary>
        /// Resolves the presentation, conversion and layout services from ServiceDirectory. Because
        /// network.DefaultView is read here, network must not be null.
        /// </summary>
        public ShapeFileNetworkBuilder(Network network, ShapeFile shapeFile):
            this(network, shapeFile,
                ServiceDirectory.GetService<IPresentationService>(),
                ServiceDirectory.GetService<ICoordinateConversionService>(),
                ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView))
        {
        }
            
        public ShapeFileNetworkBuilder(Network network, ShapeFile shapeFile, IPresentationService presentationService) :
                this(network, shapeFile, presentationService,
                    ServiceDirectory.GetService<ICoordinateConversionService>(),
                    ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView))
        {
        }
        
        /// <summary>
        /// Only shapeFile is checked for null; the other arguments are stored as given.
        /// </summary>
        public ShapeFileNetworkBuilder(
            Network network, ShapeFile shapeFile, IPresentationService presentationService, 
            ICoordinateConversionService coordinateConversionService,
            INetworkLayoutService networkLayoutService)
        {
            if (shapeFile == null)
            {
                throw new ArgumentNullException(Resources.ImportShapeFileNetworkIsNull);
            }
            
            this.network = network;
            this.shapeFile = shapeFile;
            this.presentationService = presentationService;
            // True only when the file's CRS is the very object returned by GetWebMercator, because
            // this is a reference comparison and not a comparison of CRS contents.
            shapeFileInWebMercatorSR = ReferenceEquals(this.shapeFile.Crs, CoordinateSystem.GetWebMercator());
            this.coordinateConversionService = coordinateConversionService;
            this.networkLayoutService = networkLayoutService;
        }

        /// <summary>
        /// Returns false with a formatted message for an unsupported shape type or a file with no
        /// records. On success, errorMessage is left null.
        /// </summary>
        public static bool CanImport(ShapeFile shapeFile, out string errorMessage)
        {
            errorMessage = null;
            var type = (ShapeFileType) shapeFile.FileHeader.ShapeType;
            if (!supportedShapeFileTypes.Contains(type))
            {
                errorMessage = string.Format(Resources.ImportShapeFileNetworkUnsupportedShapeFileType, type);
                return false;
            }
            
            if (shapeFile.Records.Any() == false)
            {
                errorMessage = string.Format(Resources.Text35);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the names of attribute columns whose DataType is any of the given types, sorted
        /// by the default string comparer. If no type matches, the list is empty.
        /// </summary>
        public List<string> GetAttributeNamesByType(params Type[] dataType)
        {
            return shapeFile.AttributeColumns
                .Where(o => dataType.Contains(o.DataType))
                .Select(o => o.ColumnName)
                .OrderBy(o => o).ToList();
        }

        /// <summary>
        /// Projected endpoints onto the current network
        /// </summary>
        /// <param name="vExt">geographic extent</param>
        /// <param name="tzLayoutExtent">current layout extent</param>
        /// <param name="gisPoints">at least two points expected</param>
        /// <returns>one schematic point per GIS point, or an empty list</returns>
        internal static List<Point> GetNodesSchemPoints( GeographicExtent vExt, LayoutExtent tzLayoutExtent, 
            List<IPoint> gisPoints)
        {
            // Every early return below hands back this empty list, which BuildNetwork reads as
            // "skip schematic layout".
            var ret = new List<Point>();

            if(gisPoints.Count < 2) { return ret; }

            // The GIS box must be defined before it is used, or its MaxValue/MinValue bounds would
            // reach the scale arithmetic.
            var gisInter = GetMinMaxPoint(gisPoints);
            if (!gisInter.IsDefined())
            {
                return ret;
            }

            // A degenerate reference extent would make the area ratio below meaningless or a
            // division by zero.
            if (vExt.HasInfinityOrNaN()) { return ret; }
            //ensure cartesian extent is all right
            var vScheArea = Math.Abs(vExt.Maxx - vExt.Minx) * Math.Abs(vExt.Maxy - vExt.Miny);
            if (DataHelper.AlmostEqual(vScheArea, 0.0)) { return ret; }

            var gisArea = Math.Abs(gisInter.MaxX - gisInter.MinX) * Math.Abs(gisInter.MaxY - gisInter.MinY);
            // The scale is the square root of the area ratio, so a GIS box covering 1/100 of the
            // reference area gives 0.1. If all points coincide, gisArea is 0 and the clamp below
            // raises the scale to 0.1.
            var scale = Math.Sqrt(gisArea / vScheArea);

            //horizontal
            if (gisInter.IsHorizontal() && !gisInter.IsVertical())
            {
                // A box with no height has zero area, so only widths are compared. For example,
                // 2000 units wide against a 4000-unit-wide extent gives 0.5.
                scale = Math.Abs(gisInter.MaxX - gisInter.MinX) / Math.Abs(vExt.Maxx - vExt.Minx);
            }
            //vertical
            else if (gisInter.IsVertical() && !gisInter.IsHorizontal())
            {
                // Mirror of the horizontal case, for a box with no width.
                scale = Math.Abs(gisInter.MaxY - gisInter.MinY) / Math.Abs(vExt.Maxy - vExt.Miny);
            }

            // Clamps the scale to [0.1, 10] so the schematic region is at most ten times smaller
            // or larger than the current layout.
            scale = Math.Max(0.1, scale);
            scale = Math.Min(10, scale);

            var startX = 80.0;
            
            // An infinite TopLeft.X is replaced by a fixed 10..500 square with scale 1. That puts
            // left1 at 500 - 450 = 50 instead of beside the old right edge.
            if (double.IsInfinity(tzLayoutExtent.TopLeft.X))
            {
                tzLayoutExtent.TopLeft = new Point(10, 10);
                tzLayoutExtent.BottomRight = new Point(500, 500);
                scale = 1.0;
                startX = -450.0;
            }

            // The new region starts startX units to the right of the layout's right edge and spans
            // the layout's size times scale. For example, a 400×300 layout at scale 0.5 gives a
            // 200×150 region.
            var left1 = tzLayoutExtent.BottomRight.X + startX;
            var right1 = left1 + tzLayoutExtent.Width() * scale;
            var top1 = tzLayoutExtent.TopLeft.Y;
            var down1 = top1 + tzLayoutExtent.Height() * scale;

            var netLayoutRegion = new LayoutExtent(left1, top1, right1, down1);

            // A zero span is replaced by 1 to avoid dividing by zero. The matching ratio is then
            // 0, so such points sit on the region's left or bottom edge.
            var gXMax = gisInter.IsVertical() ? 1.0 : gisInter.Width;
            var gYMax = gisInter.IsHorizontal() ? 1.0 : gisInter.Height;
                        
            foreach (var ep in gisPoints)
            {
                // The ratios lie in [0,1] because every point lies inside gisInter.
                var ratioX = (ep.X - gisInter.MinX) / gXMax;
                var ratioY = (ep.Y - gisInter.MinY) / gYMax;

                // Y is flipped: the smallest GIS Y maps to down1 and the largest to top1, so north
                // stays at the top of the schematic.
                var newPY = down1 - netLayoutRegion.Height() * ratioY;
                
                var np = new Point(left1 + netLayoutRegion.Width() * ratioX, newPY);

                ret.Add(np);
            }

            return ret;

        }

        /// <summary>
        /// One pass over the points. An empty sequence returns the inverted box from the MinMax
        /// constructor.
        /// </summary>
        private static MinMax GetMinMaxPoint(IEnumerable<IPoint> points)
        {
            var mm = new MinMax();
            foreach (var point in points)
            {
                if (point.X < mm.MinX)
                {
                    mm.MinX = point.X;
                }

                if (point.X > mm.MaxX)
                {
                    mm.MaxX = point.X;
                }

                if (point.Y < mm.MinY)
                {
                    mm.MinY = point.Y;
                }

                if (point.Y > mm.MaxY)
                {
                    mm.MaxY = point.Y;
                }
            }

            return mm;
        }


        /// <summary>
        /// Returns false only when CanImport fails. Cancellation surfaces as
        /// OperationCanceledException from token checks, and every check comes before disableCancel
        /// runs.
        /// </summary>
        public bool BuildNetwork(
            ImportShapeFileNetworkSettings importSettings, out string errorMessage, Action disableCancel, Action<string> progressHandler = null, System.Threading.CancellationToken token = default)
        {
            // errorMessage is set by CanImport here and otherwise stays null.
            if (CanImport(shapeFile, out errorMessage) == false)
            {
                return false;
            }
            
            NotifyProgress(progressHandler, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Analyzing);
            // Produces one point list per record, in record order, so the list index equals the
            // shapeFile.Records index used later.
            var coordOfRecords = LoadProjectedCoordinates();

            token.ThrowIfCancellationRequested();
            
            // ToList fixes the junction order, which must match elePoints and schemNodePoints
            // index for index.
            var junctions = GetUniqueCoordinates(coordOfRecords, out var flowlineMaps).ToList();

            // No record had two or more points, so the import succeeds without creating anything
            // or opening a transaction.
            if (flowlineMaps.Count == 0)
            {
                NotifyProgress(progressHandler, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.ImportNetworkCompleted);
                return true;
            }
            
            // The world bound serves as the reference extent for GetNodesSchemPoints' scale.
            var oceanExtent = MapUtilities.GetWorldBound();
            var vExt = new GeographicExtent(oceanExtent.Crs.ToOceanCrsId(), oceanExtent.Minx, oceanExtent.Miny, oceanExtent.Maxx, oceanExtent.Maxy);
            var tzLayoutExtent = networkLayoutService.GetExtent();
            // Computed before any junction is created, so it uses the layout extent as it was
            // before the import.
            var schemNodePoints = GetNodesSchemPoints(vExt, tzLayoutExtent, junctions);
            var elePoints = new List<Junction>();
            // Generated names must avoid every existing surface item name and, below, every base
            // name of existing multipath flowlines.
            var occupiedIndex = GetOccupiedIndex();
            // ToList materializes the lazy query before the set is changed, since adding to a
            // HashSet while enumerating it would throw.
            GetMultipathBaseNames(occupiedIndex).ToList()
                .ForEach(x => occupiedIndex.Add(x));

            // All model changes happen in this transaction. A cancellation or exception leaves the
            // using block without reaching Commit.
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The model is locked only when its environmental values are about to be
                // overwritten.
                if (importSettings.UpdateGlobalEnvironmentalData)
                {
                    var model = network.Model;
                    transaction.Lock(model);
                    model.WindSpeed = importSettings.WindSpeed;
                    model.AirTemperature = importSettings.AirTemperature;
                    model.SoilType = importSettings.SoilType;
                    model.SoilConductivity = importSettings.SoilConductivity;
                }
                
                var total = junctions.Count;
                var count = 1;
                long jNum = 1L;

                // Junctions are created in the order of the junction list, so elePoints[i]
                // corresponds to junctions[i] and FlowlineMap indexes stay valid.
                foreach (var coord in junctions)
                {
                    token.ThrowIfCancellationRequested();
                    NotifyProgress(progressHandler, string.Format(Model.StandardDomain.Properties.CoreStrings.CreatingXofYJunctions, 
                        count++, total));
                    // jNum keeps advancing across iterations, so each junction gets the next free
                    // name. The new names are not added to occupiedIndex; only the counter
                    // prevents repeats.
                    var junctionName =
                        CreateUniqueElementName(occupiedIndex, num => ComposeEquipmentName(num,
                            CoreResourceStrings.EquipmentDataType_Junction_SN), ref jNum);
                    var newJunction = network.CreateJunction(junctionName);
                    // The same projected X and Y are passed for both coordinate pairs of the
                    // surface location.
                    newJunction.Location = network.CreateSurfaceLocation(coord.X, coord.Y, coord.X, coord.Y);
                    elePoints.Add(newJunction);
                }
            
                var flowlines = CreateFlowlines(importSettings, flowlineMaps, elePoints, progressHandler, token,
                    occupiedIndex);
                
                NotifyProgress(progressHandler, CoreStrings.GeneratingElevationPoints);
                presentationService.RefreshElevationPoints(flowlines.ToArray());                

                // The count check guards the indexed loop. An empty list from GetNodesSchemPoints
                // skips layout entirely.
                if (schemNodePoints != null && schemNodePoints.Count > 0 && schemNodePoints.Count >= elePoints.Count)
                {
                    NotifyProgress(progressHandler, CoreStrings.AdjustingNetworkSchematicPositions);
                    
                    //move node locations
                    var maxPX = double.MinValue;
                    var maxPY = double.MinValue;
                    // Each junction's schematic node moves to its computed point while the largest
                    // X and Y reached are tracked.
                    for (var i = 0; i < elePoints.Count; i++)
                    {
                        var ele = FacadeAccessor.Resolve<ModelItem>(elePoints[i].DurableId);
                        networkLayoutService.SetNodeLocation(ele, schemNodePoints[i], false, false);
                        if (schemNodePoints[i].X > maxPX)
                        {
                            maxPX = schemNodePoints[i].X;
                        }

                        if (schemNodePoints[i].Y > maxPY)
                        {
                            maxPY = schemNodePoints[i].Y;
                        }
                    }
                    
                    //set region:BottomRight
                    var oLayoutExtent = networkLayoutService.GetExtent();
                    // The right edge grows by the largest node X, added to the current edge rather
                    // than compared with it. The bottom grows only when a node lies below it.
                    var newBr = new Point(oLayoutExtent.BottomRight.X + maxPX, oLayoutExtent.BottomRight.Y);
                    if (maxPY > oLayoutExtent.BottomRight.Y)
                    {
                        newBr.Y += (maxPY - oLayoutExtent.BottomRight.Y);
                    }

                    networkLayoutService.SetVisibleRegion(1.0, oLayoutExtent.TopLeft, newBr);
                }
                
                NotifyProgress(progressHandler, Model.StandardDomain.Properties.CoreStrings.Finalizing);
                // Cancellation is turned off before Commit so the commit is not interrupted
                // partway.
                disableCancel();
                transaction.Commit();
            }

            NotifyProgress(progressHandler, CoreStrings.ImportNetworkCompleted);
            return true;
        }

        /// <summary>
        /// Two NaNs count as equal. Finite values match within tolerance. Any infinity never
        /// matches, not even the same infinity.
        /// </summary>
        private static bool SafeIsEqual(double val1, double val2)
        {
            if (double.IsNaN(val1) && double.IsNaN(val2))
            {
                return true;
            }
            
            if (double.IsNaN(val1) == false && double.IsInfinity(val1) == false 
                && double.IsNaN(val2) == false && double.IsInfinity(val2) == false
                && Math.Abs(val1 - val2) <= tolerance)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false, with valueInSI NaN, for a null value or text that double.TryParse
        /// rejects. The caller then keeps the section's existing value.
        /// </summary>
        private static bool TryGetDoubleValue(object value, string valueUnit, string columnUnit,
            out double valueInSI)
        {
            valueInSI = double.NaN;
            if (value != null && double.TryParse(value.ToString(), out valueInSI))
            {
                // The parsed number is converted with the converter obtained for the unit pair
                // passed in.
                valueInSI = UnitConverterProvider.ConvertCustomToSI(valueUnit, columnUnit).Convert(valueInSI);
                return true;
            }

            return false;
        }
        
        private static void NotifyProgress(Action<string> progressHandler, string message)
        {
            if (progressHandler != null)
            {
                progressHandler.Invoke(message);
            }
        }

        /// <summary>
        /// Builds the junction list from part endpoints. A new endpoint is reused only if exactly
        /// one earlier junction matches it under SafeIsEqual, and each part gets a FlowlineMap with
        /// its start and end indexes.
        /// </summary>
        private IEnumerable<IPoint> GetUniqueCoordinates(List<List<IPoint>> coordOfRecords, out List<FlowlineMap> flowlineMaps)
        {
            var points = new List<IPoint>(); 
            flowlineMaps = new List<FlowlineMap>();
            for (var recordIndex = 0; recordIndex < coordOfRecords.Count; recordIndex++)
            {
                var coords = coordOfRecords[recordIndex];
                // Records with zero or one point produce no flowline. Their index is still
                // consumed, because records and point lists share indexes.
                if (coords.Count <= 1)
                {
                    continue;
                }
                
                // The record supplies the part start offsets into its point array.
                var record = shapeFile.Records[recordIndex];
                for (var partIndex = 0; partIndex < record.NumberOfParts; partIndex++)
                {
                    var flowlineMap = new FlowlineMap {ShapeFileRecordIndex = recordIndex, PartIndex = partIndex};
                    var startIndex = record.Parts[partIndex];
                    // A part ends one point before the next part starts, or at the last point for
                    // the final part. For example, Parts {0,5} with 9 points gives parts 0..4 and
                    // 5..8.
                    var nextStartIndex = partIndex == record.NumberOfParts - 1 ? coords.Count - 1 : record.Parts[partIndex + 1] - 1;
                    flowlineMap.Points = coords.Skip(startIndex).Take(nextStartIndex - startIndex + 1).ToList();
                        
                    var recordFirstPoint = coords[startIndex];
                    var recordLastPoint = coords[nextStartIndex];
                    
                    // Both lookups run before the start point may be added, so a part's end is
                    // never matched against its own start.
                    var startIndexOfPoints = points.FindIndex(o =>
                        SafeIsEqual(o.X, recordFirstPoint.X) && SafeIsEqual(o.Y, recordFirstPoint.Y));
                    var endIndexOfPoints = points.FindIndex(o =>
                        SafeIsEqual(o.X, recordLastPoint.X) && SafeIsEqual(o.Y, recordLastPoint.Y));

                    // A coordinate that already has more than one junction, as after a closed
                    // part, is treated as unmatched, and a further junction is added.
                    if (startIndexOfPoints >= 0)
                    {
                        var lastStartIndexOfPoints = points.FindLastIndex(o =>
                            SafeIsEqual(o.X, recordFirstPoint.X) && SafeIsEqual(o.Y, recordFirstPoint.Y));
                        if (startIndexOfPoints != lastStartIndexOfPoints)
                        {
                            startIndexOfPoints = -1;
                        }
                    }

                    if (endIndexOfPoints >= 0)
                    {
                        var lastEndIndexOfPoints = points.FindLastIndex(o =>
                            SafeIsEqual(o.X, recordLastPoint.X) && SafeIsEqual(o.Y, recordLastPoint.Y));
                        if (endIndexOfPoints != lastEndIndexOfPoints)
                        {
                            endIndexOfPoints = -1;
                        }
                    }
                    
                    // Null here means "add a new junction" for that endpoint.
                    var startPoint = startIndexOfPoints >= 0 ? points[startIndexOfPoints] : null;
                    var endPoint = endIndexOfPoints >= 0 ? points[endIndexOfPoints] : null;

                    if (startPoint == null)
                    {
                        points.Add(recordFirstPoint);
                        flowlineMap.StartJunctionIndex = points.Count - 1;
                    }
                    else
                    {
                        flowlineMap.StartJunctionIndex = startIndexOfPoints;
                    }
                        
                    // An end matching the same junction as the start, as in a part whose first and
                    // last points coincide, gets its own junction so a flowline never connects a
                    // junction to itself.
                    if (endPoint == null || startIndexOfPoints == endIndexOfPoints)
                    {
                        points.Add(recordLastPoint);
                        flowlineMap.EndJunctionIndex = points.Count - 1;
                    }
                    else
                    {
                        flowlineMap.EndJunctionIndex = endIndexOfPoints;
                    }

                    flowlineMaps.Add(flowlineMap);
                }
            }

            return points;
        }

        /// <summary>
        /// Creates one flowline per FlowlineMap, connects it between its two junctions, and adds
        /// one survey per point. Returns the created flowlines in map order.
        /// </summary>
        private List<Flowline> CreateFlowlines(
            ImportShapeFileNetworkSettings importSettings,
            List<FlowlineMap> flowlineMaps, List<Junction> junctions,            
            Action<string> progressHandler, System.Threading.CancellationToken token,
            HashSet<string> occupiedIndex)
        {
            var multipathNames = new Dictionary<int, string>();
            var multipathFlowlines = new List<Flowline>();
            var unionFlowlines = new List<Flowline>();
            long fNum = 1L;

            for (var flowlineMapIndex = 0; flowlineMapIndex < flowlineMaps.Count; flowlineMapIndex++)
            {
                token.ThrowIfCancellationRequested();
                var flowlineMap = flowlineMaps[flowlineMapIndex];
                NotifyProgress(progressHandler,
                    string.Format(Model.StandardDomain.Properties.CoreStrings.CreatingXofYFlowlines,
                        flowlineMapIndex + 1, flowlineMaps.Count));
                var record = shapeFile.Records[flowlineMap.ShapeFileRecordIndex];
                // Parts after the first of a record get the record's stored name here and are
                // renamed below.
                var name = CreateFlowlineName(importSettings, flowlineMap, record, multipathNames, occupiedIndex, ref fNum);
                var flowline = network.CreateFlowline(name);

                // A record already seen is a later part. For a base name B and path label P, part
                // index 1 becomes B_P2 and part index 2 becomes B_P3.
                if (multipathNames.ContainsKey(flowlineMap.ShapeFileRecordIndex))
                {
                    flowline.Name = $"{multipathNames[flowlineMap.ShapeFileRecordIndex]}{NameSeparator}{CoreStrings.FlowlinePathName}{flowlineMap.PartIndex + 1}";
                }
                else
                {
                    multipathNames.Add(flowlineMap.ShapeFileRecordIndex, flowline.Name);
                    // Only the first part of a record with several parts is kept, so the final
                    // pass can turn B into B_P.
                    if (record.NumberOfParts > 1)
                    {
                        multipathFlowlines.Add(flowline);
                    }
                }


                flowline.DetailedModel = true;
                flowline.UseGISData = true;

                flowline.IsSubseaFlowline = (importSettings.FlowlineType == Common.Primitives.FlowlineType.Subsea);
                if (flowline.IsSubseaFlowline) {
                    flowline.AmbientFluidType = Model.StandardDomain.AmbientFluidType.Water;
                    flowline.UseDepth = true;
                }
                else {
                    flowline.AmbientFluidType = Model.StandardDomain.AmbientFluidType.Air;
                    flowline.UseDepth = false;
                }

                // An empty column name means the constant applies. Otherwise the record's
                // attribute is parsed and converted, and if it is missing or unparseable the
                // diameter is left unchanged. Roughness and wall thickness below follow the same
                // rule.
                if (string.IsNullOrEmpty(importSettings.PipeInsideDiameterColumn))
                {
                    flowline.Section.InnerDiameter = importSettings.PipeInsideDiameter;
                }
                else if (record.Attributes != null && TryGetDoubleValue(record.Attributes[importSettings.PipeInsideDiameterColumn], "GPE.Distance", importSettings.PipeInsideDiameterColumnUnit, out var iDDouble))
                {
                    flowline.Section.InnerDiameter = iDDouble;
                }

                if (string.IsNullOrEmpty(importSettings.PipeRoughnessColumn))
                {
                    flowline.Section.Roughness = importSettings.PipeRoughness;
                }
                else if (record.Attributes != null && TryGetDoubleValue(record.Attributes[importSettings.PipeRoughnessColumn], "GPE.Distance", importSettings.PipeRoughnessColumnUnit, out var roughnessDouble))
                {
                    flowline.Section.Roughness = roughnessDouble;
                }

                if (string.IsNullOrEmpty(importSettings.PipeWallThicknessColumn))
                {
                    flowline.Section.WallThickness = importSettings.PipeWallThickness;
                }
                else if (record.Attributes != null && TryGetDoubleValue(record.Attributes[importSettings.PipeWallThicknessColumn], "GPE.Distance", importSettings.PipeWallThicknessColumnUnit, out var wallDouble))
                {
                    flowline.Section.WallThickness = wallDouble;
                }
                
                // Rigorous marks U as calculated. Simple sets air U values and the inside-film
                // flag. Every method other than Simple sets conductivity and burial depth instead.
                var ht = flowline.Section.HeatTransfer;
                ht.IsUCalculated = (importSettings.HeatTransferCoefficientInputMethod == Common.Primitives.InputMethod.Rigorous);
                if (importSettings.HeatTransferCoefficientInputMethod == Common.Primitives.InputMethod.Simple)
                {
                    ht.UTypeAir = importSettings.HeatTransferCoefficientType;
                    ht.UCoeffUserAir = importSettings.HeatTransferCoefficient;
                    ht.IncludeInsideFilmCoeff = (importSettings.IFCOption == Common.Primitives.IFCOption.Yes);
                }
                else
                {
                    ht.PipeConductivity = importSettings.PipeConductivity;
                    ht.PipeBurialDepth = importSettings.PipeBurialDepth;
                }

                // The inlet connects to the start junction and the outlet to the end junction,
                // using the indexes from GetUniqueCoordinates.
                network.CreateConnection(junctions[flowlineMap.StartJunctionIndex], -1, flowline, flowline.InletPort);
                network.CreateConnection(flowline, flowline.OutletPort, junctions[flowlineMap.EndJunctionIndex], -1);

                var pCount = flowlineMap.Points.Count;

                // An n×2 array of projected X,Y, converted in place to geographic coordinates for
                // distance measurement.
                double[,] points = new double[pCount, 2];
                
                for (var pIndex = 0; pIndex < pCount; pIndex++)
                {
                    IPoint point = flowlineMap.Points[pIndex];
                    points[pIndex, 0] = point.X;
                    points[pIndex, 1] = point.Y;
                }

                // Only this array is converted; flowlineMap.Points stays projected and is what the
                // surveys use.
                coordinateConversionService.ConvertFromProjectedToGeographic(ref points);

                var vdm = new VincentyDistanceMeasurementService();

                var cumulativeDistances = vdm.ComputeCumulativeDistancesAlongEllipsoid(points);

                for (int pIndex = 0; pIndex < pCount; pIndex++)
                {
                    IPoint point = flowlineMap.Points[pIndex];
                                       
                    // Each survey point takes its horizontal distance from the ellipsoid
                    // cumulative distances at the same index. Measured distance and elevation are
                    // left NaN.
                    var survey = network.CreateSimpleGeographicSurvey(flowline, point.X, point.Y, true);
 
                    survey.HorizontalDistance = cumulativeDistances[pIndex];
                    survey.MeasuredDistance = double.NaN;
                    survey.Elevation = double.NaN;
                }
                

                unionFlowlines.Add(flowline);
            }
            
            // Runs after all parts exist, adding the separator and path label to each multi-part
            // record's first flowline.
            multipathFlowlines.ForEach(o =>
            {
                o.Name = $"{o.Name}{NameSeparator}{CoreStrings.FlowlinePathName}";
            });

            return unionFlowlines;
        }

        /// <summary>
        /// With no name column, returns a record's stored name or the next free generated name.
        /// With a name column, returns the attribute text, or null when the attribute is absent or
        /// blank.
        /// </summary>
        private string CreateFlowlineName(
            ImportShapeFileNetworkSettings importSettings,
            FlowlineMap flowlineMap, ShapeFileRecord shapeFileRecord,
            Dictionary<int, string> multipathNames, 
            HashSet<string> occupiedIndex, ref long fNum)
        {
            // Only generated names advance fNum. Names taken from attributes are not checked
            // against occupiedIndex.
            if (importSettings.NameColumn == null)
            {
                if (multipathNames.ContainsKey(flowlineMap.ShapeFileRecordIndex))
                {
                    return multipathNames[flowlineMap.ShapeFileRecordIndex];
                }

                return CreateUniqueElementName(occupiedIndex, num => ComposeEquipmentName(num,
                    CoreResourceStrings.EquipmentDataType_Flowline_SN), ref fNum);
            }
            
            // Attributes may be null; the null-conditional access then yields null and the method
            // returns null.
            var value = shapeFileRecord.Attributes?[importSettings.NameColumn];
            if (string.IsNullOrWhiteSpace(value?.ToString())) { return null; }
            return value.ToString();
        }

        /// <summary>
        /// Returns one list per record, in record order and always aligned with shapeFile.Records,
        /// including records with no points.
        /// </summary>
        private List<List<IPoint>> LoadProjectedCoordinates()
        {
            var coordOfRecords = new List<List<IPoint>>();
            // A single 1×2 buffer is reused for every point. Each point is copied into a new Point
            // object, so later overwrites do not affect stored points.
            var points = new double[1, 2];
            foreach (var record in shapeFile.Records)
            {
                var coords = new List<IPoint>();
                foreach (var point in record.Points)
                {
                    points[0, 0] = point.X;
                    points[0, 1] = point.Y;
                    // Points of a Web Mercator file are used as stored; all others are converted
                    // from geographic to projected.
                    if (!shapeFileInWebMercatorSR)
                    {
                        coordinateConversionService.ConvertFromGeographicToProjected(ref points);
                    }

                    coords.Add(new Shape.Point(points[0, 0], points[0, 1]));
                }
                
                coordOfRecords.Add(coords);
            }

            return coordOfRecords;
        }

        /// <summary>
        /// Counter 1 yields the bare name, and n yields name_(n-1). So 1 gives the bare name, 2
        /// gives name_1 and 3 gives name_2.
        /// </summary>
        private static string ComposeEquipmentName(long num, string name)
        {
            return num == 1L ? name : $"{name}_{num-1}";
        }

        /// <summary>
        /// Tries counter values upward until a name is not in occupiedIndex. It leaves index one
        /// past the value used, so the next call starts after it.
        /// </summary>
        private static string CreateUniqueElementName(ICollection<string> occupiedIndex, Func<long, string> nameFunc, ref long index)
        {
            string name;
            do
            {
                // If every candidate were occupied this loop would not end, but each counter value
                // yields a different name, so it stops once it passes the occupied names.
                name = nameFunc(index++);
            } while (occupiedIndex.Contains(name));
            
            return name;
        }

        /// <summary>
        /// Get all flowline/junction names within the all model items
        /// </summary>
        private HashSet<string> GetOccupiedIndex()
        {
            var names = new HashSet<string>(
                presentationService.GetSurfaceModelItems().OfType<NamedItem>().Select(x => x.Name));
            return names;
        }

        /// <summary>
        /// Lazy query: for each name containing the path label and the separator, yields the text
        /// before the first separator. For example, B_P2 yields B, so new generated names avoid B.
        /// </summary>
        private IEnumerable<string> GetMultipathBaseNames(HashSet<string> names)
        {
            return from name in names
                where name.Contains(CoreStrings.FlowlinePathName)
                let parts = name.Split(NameSeparator)
                where parts.Length > 1
                select parts[0];
        }
    }
}
