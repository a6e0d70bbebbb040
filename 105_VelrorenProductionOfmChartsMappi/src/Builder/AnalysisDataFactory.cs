/*
 * Supplies map chart data for a MappingViewModel: it decides whether completions can be drawn on a
 * geographic map, turns completions into plotted points (optionally moved along the wellbore
 * deviation survey), and loads time-series analysis results for chosen entities and variables. The
 * constructor sets the parent's geo-map flags first, and the coordinate helpers then read the
 * parent's UseGeoMap and XYFactor. LoadAnalysisData is the main entry: it rebuilds PointList,
 * gathers root and split entity pairs, clears both per-load caches, fetches merged results from
 * AnalysisDataCache and derives UniqueDates, DateRange and CurrentDate. GetVariableResults and
 * GetSingleVariableResults read results through their own dictionary caches, and Dispose releases
 * the results and drops references.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Device.Location;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Api;
using Point = System.Windows.Point;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    /// <summary>Collects and caches results from the <see cref="AnalysisDataCache"/>,
    /// then applies them to the viewModel that requests them.</summary>
    public class AnalysisDataFactory : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Filter whose completions are checked for geographic range in the constructor; it is set
        /// once and can be null, which makes the geo check return false.
        /// </summary>
        private Entity CurrentFilter { get; }
        private DateTime currentDateBackingField;
        /// <summary>
        /// Never assigned, so it holds default(DateTime), which is DateTime.MinValue; it marks an
        /// unset CurrentDate, the date on default points, and dates dropped from DateRange.
        /// </summary>
        private readonly DateTime nullDate;
        private MappingViewModel ParentViewModel { get; set; }
        /// <summary>
        /// Merged results from the most recent LoadAnalysisData call; GetVariableResults and
        /// GetResultsForVariable dereference it, so LoadAnalysisData must run before them.
        /// </summary>
        internal AnalysisResults AnalysisResults { get; set; }
        /// <summary>
        /// Empty when LoadAnalysisData was given no variables, otherwise a copy of the merged
        /// results' unique dates, including any date added by FixStaticOnlyVariables.
        /// </summary>
        public List<DateTime> UniqueDates { get; set; }
        protected static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// A parent that is not a MappingViewModel leaves ParentViewModel null and skips the geo
        /// setup; CompletionX and CompletionY dereference ParentViewModel, so point building needs
        /// a MappingViewModel parent.
        /// </summary>
        public AnalysisDataFactory(Entity currentFilter, object parent)
        {
            CurrentFilter = currentFilter;
            ParentViewModel = parent as MappingViewModel;
            if (ParentViewModel != null)
            {
                // Sync geo map settings
                ParentViewModel.CanUseGeoMap = AreaCompletonsInGeoRange();
                // Only the first factory for a view model copies CanUseGeoMap into UseGeoMap;
                // later factories keep the user's choice and only refresh the XY factor.
                if (!ParentViewModel.HasLoadedGeoMap)
                {
                    ParentViewModel.UseGeoMap = ParentViewModel.CanUseGeoMap;
                    ParentViewModel.HasLoadedGeoMap = true;
                }
                else
                {
                    ParentViewModel.SetXyFactor();
                }
            }
        }

        // check if any of the loaded completions are within geographic range
        private bool AreaCompletonsInGeoRange()
        {
            // Stays false until a completion with usable coordinates is seen, so a filter whose
            // completions all carry -99999 returns false.
            bool hasLoadedCompletion = false;

            if (CurrentFilter == null)
            {
                return false;
            }

            // Reading Completions is guarded, and any exception it throws is treated as "not in
            // geo range" rather than propagated.
            try
            {
                if (CurrentFilter.Completions == null)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            foreach (var completion in CurrentFilter.Completions)
            {
                // Completions whose longitude or latitude equals -99999 are skipped and do not
                // count toward hasLoadedCompletion.
                if (MathUtility.IsEqual(completion.Longitude, -99999)
                    || MathUtility.IsEqual(completion.Latitude, -99999))
                {
                    continue;
                }

                hasLoadedCompletion = true;
                // The first completion with longitude outside -180..180 or latitude outside
                // -85..85 reports an error and ends the check with false, even if other
                // completions are valid; for example longitude 200 fails here.
                if (MathUtility.IsMore(completion.Longitude, 180) || MathUtility.IsLess(completion.Longitude, -180))
                {
                    RegisterBadCoordinateError(completion);
                    return false;
                }

                if (MathUtility.IsMore(completion.Latitude, 85) || MathUtility.IsLess(completion.Latitude, -85))
                {
                    RegisterBadCoordinateError(completion);
                    return false;
                }
            }

            return hasLoadedCompletion;
        }

        private void RegisterBadCoordinateError(Api.Completion completion)
        {
            // Both status entries share one id and timestamp: the first is a general message, the
            // second names the offending well and its longitude, latitude pair.
            var errorId = Guid.NewGuid();
            var timestamp = DateTime.Now;
            ParentViewModel?.AssociatedAnalysis?.Status?.AddStatusEntry(StatusEntryKind.Error, timestamp, errorId, "One or more wells have invalid lat-long coordinates", "", new KeyValuePair<string, string>[0]);
            var description = "First well with invalid coordinates: " + completion.Name + " has coordinates " + completion.Longitude + ", " + completion.Latitude;
            ParentViewModel?.AssociatedAnalysis?.Status?.AddStatusEntry(StatusEntryKind.Error, timestamp, errorId, description, "", new KeyValuePair<string, string>[0]);
        }

        /// <summary>
        /// Returns the X-coordinate or Longitude, depending on the <see cref="ParentViewModel"/>'s <see cref="MappingViewModel.UseGeoMap"/> property.
        /// </summary>
        /// <param name="completion">The <see cref="Api.Completion"/> to get the X/Longitude from.</param>
        private double CompletionX(Api.Completion completion)
        {
            // In non-geo mode the stored X is divided by the parent's XYFactor, so with X 500000
            // and factor 1000 the plotted X is 500.
            return ParentViewModel.UseGeoMap ? completion.Longitude : completion.XCoordinateOriginal / ParentViewModel.XYFactor;
        }

        /// <summary>
        /// Returns the Y-coordinate or Latitude, depending on the <see cref="ParentViewModel"/>'s <see cref="MappingViewModel.UseGeoMap"/> property.
        /// </summary>
        /// <param name="completion">The <see cref="Api.Completion"/> to get the Y/Latitude from.</param>
        private double CompletionY(Api.Completion completion)
        {
            return ParentViewModel.UseGeoMap ? completion.Latitude : completion.YCoordinateOriginal / ParentViewModel.XYFactor;
        }

        /****************************************************************************
		 * Public Properties for Data Binding
		 ****************************************************************************/

        private ObservableCollection<DateTime> dateRangeBackingField = new ObservableCollection<DateTime>();
        /// <summary>
        /// The setter is private and raises PropertyChanged, and LoadAnalysisData replaces the
        /// whole collection rather than editing it in place.
        /// </summary>
        public ObservableCollection<DateTime> DateRange
        {
            get
            {
                return dateRangeBackingField;
            }
            private set
            {
                dateRangeBackingField = value;
                this.OnPropertyChanged();
            }
        }

        public DateTime CurrentDate
        {
            get
            {
                return currentDateBackingField;
            }
            set
            {
                // Assigning the same date raises no PropertyChanged event.
                if (currentDateBackingField == value)
                {
                    return;
                }

                currentDateBackingField = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilt by LoadAnalysisData only when a workspace exists; Dispose sets it to null, which
        /// also raises PropertyChanged.
        /// </summary>
        private List<GeoPoint> pointListBackingField = new List<GeoPoint>();
        public List<GeoPoint> PointList 
        {
            get
            {
                return pointListBackingField;
            }

            set
            {
                pointListBackingField = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// A cache for the results of <see cref="GetVariableResults"/>.
        /// </summary>
        private readonly Dictionary<string, List<VariableResult>> variableResultsDict = new Dictionary<string, List<VariableResult>>();

        /// <summary>
        /// Cache for the results of single variable/entity queries, cleared whenever analysis data is loaded.
        /// </summary>
        private Dictionary<string, AnalysisResults> singleChartCache = new Dictionary<string, AnalysisResults>();

        /// <summary>
        /// Returns the map location of the completion, using its <see cref="Wellbore"/> deviation survey
        /// for the symbol location of the series.
        /// </summary>
        /// <param name="completion"><see cref="Completion"/> to locate.</param>
        public Point GetGeoPointLocation(IGeoSeriesViewModel geoSeriesViewModel, Completion completion)
        {
            // The series view model is dereferenced before the null check on completion, so it
            // must not be null.
            MappingViewModel mappingViewModel = geoSeriesViewModel.MappingViewModel;
            WellSymbolLocation symbolLocation = geoSeriesViewModel.SymbolLocation;
            // A null completion yields (0,0), while a completion at -99999 in either coordinate
            // yields (-99999,-99999), a value callers can test for.
            if (completion == null)
            {
                return default(Point);
            }
            var x = CompletionX(completion);
            var y = CompletionY(completion);
            if (MathUtility.IsEqual(x, -99999) || MathUtility.IsEqual(y, -99999))
            {
                return new Point(-99999, -99999);
            }
            var point = new Point(x, y);

            // only deviated wells need to be checked, else use the original lat-long/x-y coordinates.
            if (completion.Wellbore != null && symbolLocation != WellSymbolLocation.Surface && completion.Wellbore.Deviation != null && completion.Wellbore.Deviation.Entries.Any())
            {
                if (symbolLocation == WellSymbolLocation.SurveysEnd)
                {
                    // if we want to map it to the end of the deviation surveys
                    var lastEntry = completion.Wellbore.Deviation.Entries.Last();
                    point = GetPointFromDeviationEntry(mappingViewModel, completion, lastEntry, completion.Wellbore.Deviation.DeviationInDeltaLatLong);
                }
                else if (completion.CompletionDepth > 0 && symbolLocation == WellSymbolLocation.Completion)
                {
                    // interpolate
                    point = GetPointFromDepth(mappingViewModel, completion, completion.CompletionDepth, completion.Wellbore.Deviation.DeviationInDeltaLatLong);
                }
                else if (completion.BottomDepth > 0 && symbolLocation == WellSymbolLocation.BottomHole)
                {
                    // interpolate
                    point = GetPointFromDepth(mappingViewModel, completion, completion.BottomDepth, completion.Wellbore.Deviation.DeviationInDeltaLatLong);
                }
            }
            return point;
        }

        /// <summary>
        /// Calculates the location of the input well at a deviation survey entry, applying the coordinate system in use by the chart.
        /// </summary>
        /// <param name="mappingViewModel"><see cref="ViewModel.MappingViewModel"/> for the containing chart.</param>
        /// <param name="completion"><see cref="Api.Completion"/> instance for the well in the chart.</param>
        /// <param name="entry"><see cref="DeviationEntry"/> in the well's deviation survey</param>
        /// <param name="deviationInDeltaLatLong">Whether the deviation is measured in delta lat-long or actual X-Y lengths.
        /// This is NOT related to the coordinate system in use, which is defined by the well.
        /// The deviation measurements simply describe the path of the well, which could be
        /// recorded in actual lengths or delta lat-longs.
        /// Can safely assume world coordinates in delt lat-long.</param>
        public static Point GetPointFromDeviationEntry(MappingViewModel mappingViewModel, Api.Completion completion, DeviationEntry entry,
            bool deviationInDeltaLatLong)
        {
            // Returns a Point whose X holds longitude or map X and whose Y holds latitude or map
            // Y, matching the coordinate mode of the chart.
            double longitude;
            double latitude;
            if (mappingViewModel.UseGeoMap)
            {
                // Geo mode with survey deltas in lengths: a zero offset returns the surface
                // position, otherwise the offset is turned into a distance and bearing from the
                // surface coordinate.
                if (!deviationInDeltaLatLong)
                {
                    if (MathUtility.IsEqual(entry.Xdelt, 0) && MathUtility.IsEqual(entry.Ydelt, 0))
                    {
                        longitude = completion.Longitude;
                        latitude = completion.Latitude;
                    }
                    else
                    {
                        var unitSystem = OfmServices.WorkspaceFacade.GetCurrentWorkspace().UnitSystem;
                        // English workspaces have their deltas multiplied by 0.3048 before the
                        // distance is taken; a 100 by 0 delta becomes 30.48 by 0.
                        var deltaX = unitSystem == UnitSystem.English ? entry.Xdelt * 0.3048 : entry.Xdelt;
                        var deltaY = unitSystem == UnitSystem.English ? entry.Ydelt * 0.3048 : entry.Ydelt;

                        var startGeo = new GeoCoordinate(completion.Latitude, completion.Longitude);
                        // The straight-line offset length; for deltas 3 and 4 the distance is 5.
                        var distance = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                        var position = startGeo.CalculateDerivedPosition(distance, GetBearing(deltaY, deltaX));
                        longitude = position.Longitude;
                        latitude = position.Latitude;
                    }
                }
                else
                {
                    // Deltas already in degrees are simply added to the surface longitude and
                    // latitude.
                    longitude = completion.Longitude + entry.Xdelt;
                    latitude = completion.Latitude + entry.Ydelt;
                }
            }
            else
            {
                // Non-geo mode: deltas are expressed in the well's X and Y units, added to the
                // stored coordinates, then divided by XYFactor like CompletionX and CompletionY.
                double deltaX, deltaY;
                if (!deviationInDeltaLatLong)
                {
                    var xLengthSi = entry.Xdelt.ToLengthSI(completion.XCoordinateUnit.DisplayName);
                    var yLengthSi = entry.Ydelt.ToLengthSI(completion.YCoordinateUnit.DisplayName);

                    deltaX = xLengthSi.LengthFromSI(completion.XCoordinateUnit.DisplayName);
                    deltaY = yLengthSi.LengthFromSI(completion.YCoordinateUnit.DisplayName);
                }
                else
                {
                    // Degree deltas are turned into ground distances by measuring from the surface
                    // point to a point shifted in longitude only and one shifted in latitude only.
                    var geoCoordinate = new GeoCoordinate(completion.Latitude, completion.Longitude);
                    var geoCoordinateX = new GeoCoordinate(completion.Latitude, completion.Longitude + entry.Xdelt);
                    var geoCoordinateY = new GeoCoordinate(completion.Latitude + entry.Ydelt, completion.Longitude);
                    var lengthX = geoCoordinate.GetDistanceTo(geoCoordinateX);
                    // GetDistanceTo returns a non-negative length, so the sign of each delta is
                    // restored by hand; an Xdelt of -0.01 gives a negative lengthX.
                    if (entry.Xdelt < 0)
                    {
                        lengthX = 0 - lengthX;
                    }
                    var lengthY = geoCoordinate.GetDistanceTo(geoCoordinateY);
                    if (entry.Ydelt < 0)
                    {
                        lengthY = 0 - lengthY;
                    }
                    deltaX = lengthX.LengthFromSI(completion.XCoordinateUnit.DisplayName);
                    deltaY = lengthY.LengthFromSI(completion.YCoordinateUnit.DisplayName);
                }
                longitude = (completion.XCoordinateOriginal + deltaX) / mappingViewModel.XYFactor;
                latitude = (completion.YCoordinateOriginal + deltaY) / mappingViewModel.XYFactor;
            }

            return new Point(longitude, latitude);
        }

        /// <summary>
        /// Callers pass (deltaY, deltaX), so Atan2 receives the X offset first and the Y offset
        /// second; an X offset of 100 with Y offset 0 gives 90 degrees, and X 0 with Y 100 gives 0
        /// degrees.
        /// </summary>
        private static double GetBearing(double x, double y)
        {
            /* We have the length, but need the direction away from the point */
            var theta = Math.Atan2(y, x);
            var thetaDegrees = theta * 180.0 / Math.PI;
            return thetaDegrees;
        }

        /// <summary>
        /// Calculates the latitude and longitude of the input well at a given depth, applying the coordinate system specified by the well object.
        /// </summary>
        /// <param name="mappingViewModel"><see cref="ViewModel.MappingViewModel"/> for the containing chart.</param>
        /// <param name="completion"><see cref="Api.Completion"/> instance for the well in the chart.</param>
        /// <param name="depth">Location to find the point.</param>
        /// <param name="deviationInDeltaLatLong">Whether the deviation is measured in delta lat-long or actual X-Y lengths.
        /// This is NOT related to the coordinate system in use, which is defined by the well.
        /// The deviation measurements simply describe the path of the well, which could be
        /// recorded in actual lengths or delta lat-longs.
        /// Can safely assume world coordinates in delt lat-long.</param>
        public static Point GetPointFromDepth(MappingViewModel mappingViewModel, Api.Completion completion, double depth,
            bool deviationInDeltaLatLong)
        {
            // The same conversions as GetPointFromDeviationEntry, but applied to an offset
            // interpolated at the requested measured depth instead of one survey entry.
            var deviations = completion.Wellbore.Deviation.Entries;
            // Requires Wellbore and Deviation to be present; GetGeoPointLocation checks this
            // before calling.
            var xyDelta = InterpolateXyDelta(depth, deviations.ToList());
            double longitude;
            double latitude;

            if (mappingViewModel.UseGeoMap)
            {
                if (!deviationInDeltaLatLong)
                {
                    // In this geo branch the interpolated lengths are used as they are, without
                    // the 0.3048 scaling that GetPointFromDeviationEntry applies for English
                    // workspaces.
                    if (MathUtility.IsEqual(xyDelta.X, 0) && MathUtility.IsEqual(xyDelta.Y, 0))
                    {
                        longitude = completion.Longitude;
                        latitude = completion.Latitude;
                    }
                    else
                    {
                        var startGeo = new GeoCoordinate(completion.Latitude, completion.Longitude);
                        var distance = Math.Sqrt(xyDelta.X * xyDelta.X + xyDelta.Y * xyDelta.Y);
                        var position = startGeo.CalculateDerivedPosition(distance, GetBearing(xyDelta.Y, xyDelta.X));
                        longitude = position.Longitude;
                        latitude = position.Latitude;
                    }
                }
                else
                {
                    longitude = completion.Longitude + xyDelta.X;
                    latitude = completion.Latitude + xyDelta.Y;
                }
            }
            else
            {
                if (!deviationInDeltaLatLong)
                {
                    var xLengthSi = xyDelta.X.ToLengthSI(completion.XCoordinateUnit.DisplayName);
                    var yLengthSi = xyDelta.Y.ToLengthSI(completion.YCoordinateUnit.DisplayName);

                    var deltaX = xLengthSi.LengthFromSI(completion.XCoordinateUnit.DisplayName);
                    var deltaY = yLengthSi.LengthFromSI(completion.YCoordinateUnit.DisplayName);

                    longitude = (completion.XCoordinateOriginal + deltaX) / mappingViewModel.XYFactor;
                    latitude = (completion.YCoordinateOriginal + deltaY) / mappingViewModel.XYFactor;
                }
                else
                {
                    // Degree offsets are measured as signed ground distances along each axis, as
                    // in GetPointFromDeviationEntry, before conversion to the well's units.
                    var geoCoordinate = new GeoCoordinate(completion.Latitude, completion.Longitude);
                    var geoCoordinateX = new GeoCoordinate(completion.Latitude, completion.Longitude + xyDelta.X);
                    var geoCoordinateY = new GeoCoordinate(completion.Latitude + xyDelta.Y, completion.Longitude);
                    var lengthX = geoCoordinate.GetDistanceTo(geoCoordinateX);
                    if (xyDelta.X < 0)
                    {
                        lengthX = 0 - lengthX;
                    }
                    var lengthY = geoCoordinate.GetDistanceTo(geoCoordinateY);
                    if (xyDelta.Y < 0)
                    {
                        lengthY = 0 - lengthY;
                    }
                    var deltaX = lengthX.LengthFromSI(completion.XCoordinateUnit.DisplayName);
                    var deltaY = lengthY.LengthFromSI(completion.YCoordinateUnit.DisplayName);

                    longitude = (completion.XCoordinateOriginal + deltaX) / mappingViewModel.XYFactor;
                    latitude = (completion.YCoordinateOriginal + deltaY) / mappingViewModel.XYFactor;
                }
            }

            return new Point(longitude, latitude);
        }

        /// <summary>
        /// Expects entries in increasing measured depth; it finds the last entry above the depth
        /// and the first at or below it, then interpolates linearly between their offsets.
        /// </summary>
        private static Point InterpolateXyDelta(double depth, IList<DeviationEntry> deviations)
        {
            DeviationEntry startEntry = null;
            DeviationEntry endEntry = null;

            // For entries at Md 0, 100 and 200, a depth of 150 ends with startEntry at 100 and
            // endEntry at 200.
            foreach (var entry in deviations)
            {
                if (startEntry == null)
                {
                    startEntry = entry;
                }
                if (depth <= entry.Md)
                {
                    endEntry = entry;
                    break;
                }

                startEntry = entry;
            }

            // An empty survey leaves startEntry null and gives a zero offset.
            if (startEntry == null)
            {
                return new Point();
            }
            // A depth past the last entry leaves endEntry null; startEntry is then also the last
            // entry, so the next check returns the last entry's offset.
            if (endEntry == null)
            {
                endEntry = deviations.Last();
            }
            // A depth at or above the first entry also lands here, since the first entry is both
            // start and end, and its offset is returned unchanged.
            if (startEntry == endEntry)
            {
                return new Point(startEntry.Xdelt, startEntry.Ydelt);
            }

            // yDelta is the fraction of the way from startEntry to endEntry; with entries at Md
            // 100 (10,20) and 200 (30,40) and depth 150 it is 0.5, giving offset (20,30).
            var yDelta = (depth - startEntry.Md) / (endEntry.Md - startEntry.Md);

            var xDelta1 = (endEntry.Xdelt - startEntry.Xdelt) * yDelta + startEntry.Xdelt;
            var yDelta1 = (endEntry.Ydelt - startEntry.Ydelt) * yDelta + startEntry.Ydelt;
            return new Point(xDelta1, yDelta1);
        }

        /// <summary>
        /// Loads data into the analysis data factory from the Data Cache
        /// </summary>
        public void LoadAnalysisData(IAnalysisDataOptions options, IList<ContainerVariableViewModel> variables, IEnumerable<EntityIdentifierViewModel> entityViewModels)
        {
            // The point list is rebuilt before entities are collected, so PointList is replaced
            // even when no entity view models are supplied.
            var currentWorkspace = WorkspaceService.GetCurrentWorkspace();

            LoadDefaultPointList(currentWorkspace);

            var rootEntities = new List<EntityPair>();
            foreach (var entityViewModel in entityViewModels)
            {
                // A null workspace skips all entities, leaving rootEntities empty for the cache
                // query.
                if (entityViewModel == null || currentWorkspace == null) continue;

                // Find the top-most entities of this category
                var entitiesForCategory = GetEntityCollectionForCategory(currentWorkspace, entityViewModel).ToList();
                rootEntities.AddRange(entitiesForCategory);

                // Entity Split
                if (entityViewModel.SplitByEntityIdentifierViewModel != null)
                {
                    var splitByEntityIdentifierViewModel = entityViewModel.SplitByEntityIdentifierViewModel;
                    // Find any levels below, need to split by parent entity for each possible split
                    foreach (var topLevelEntity in entitiesForCategory)
                    {
                        var splitEntities =
                            WorkspaceService.GetRelatedEntities(topLevelEntity.Entity,
                                splitByEntityIdentifierViewModel.CategoryType,
                                splitByEntityIdentifierViewModel.CategoryValueName, true);

                        rootEntities.AddRange(splitEntities.Select(splitEntity => new EntityPair(splitEntity, topLevelEntity.Entity)));
                    }
                }
            }

            // Clear temporary single chart analysis cache
            singleChartCache = new Dictionary<string, AnalysisResults>();
            variableResultsDict.Clear();

            // Without options, default AnalysisDataOptions are used.
            var chartOptions = options == null ? new AnalysisDataOptions() : options.DataOptions;
            AnalysisResults = AnalysisDataCache.Instance.GetAndMergeResultsFor(rootEntities, variables, chartOptions);
            // Must run before UniqueDates is copied so the date it may add is included.
            FixStaticOnlyVariables();

            // With no variables UniqueDates is empty, which makes DateRange empty and the initial
            // CurrentDate DateTime.MinValue.
            UniqueDates = variables.Count == 0
                ? new List<DateTime>()
                : AnalysisResults.UniqueDates.ToList();

            // Apply updated variables
            DateRange = GetUniqueDateRange(UniqueDates);

            // Set these properties only if they have not been set previously
            if (this.CurrentDate == nullDate)
            {
                // Picks the latest date in the sorted range, or DateTime.MinValue when the range
                // is empty, which leaves CurrentDate unset for the next load.
                this.CurrentDate = DateRange.LastOrDefault();
            }
        }

        /// <summary>
        /// Example: unique dates holding only DateTime.MinValue get today added; each single-valued
        /// result gains today with a copy of its value; DateRange then drops MinValue and shows
        /// only today.
        /// </summary>
        private void FixStaticOnlyVariables()
        {
            // When only static variables are returned, the unique dates are single value of minDate
            // We want this to display to current date, so replace it in the results
            if (AnalysisResults.UniqueDates.Count == 1 && AnalysisResults.UniqueDates.First() == DateTime.MinValue)
            {
                var today = DateTime.Today;

                foreach (var kv in AnalysisResults.Results())
                {
                    var analysisResult = kv.Value;
                    // Results with more than one value are left alone.
                    if (analysisResult.ValuesAsObjects.Count == 1) // ensures only static values
                    {
                        analysisResult.SampleTimes.Add(today);
                        analysisResult.ValuesAsObjects.Add(analysisResult.ValuesAsObjects[0]);
                    }
                }

                AnalysisResults.UniqueDates.Add(today);
            }
        }

        private ObservableCollection<DateTime> GetUniqueDateRange(IEnumerable<DateTime> uniqueDates)
        {
            // DateTime.MinValue entries are removed and the rest sorted ascending, so
            // DateRange.Last is the newest date.
            var sortedValues = uniqueDates.Where(x => x != nullDate).OrderBy(x => x).ToList();
            var returnCollection = new ObservableCollection<DateTime>();
            foreach (var dateTime in sortedValues)
            {
                returnCollection.Add(dateTime);
            }

            return returnCollection;
        }

        /// <summary>
        /// Lazy iterator: it yields nothing without a workspace filter, and entities named "None"
        /// are not returned.
        /// </summary>
        private IEnumerable<EntityPair> GetEntityCollectionForCategory(Workspace workspace, EntityIdentifierViewModel category )
        {
            if (workspace.CurrentFilter != null)
            {
                foreach (var ent in GetEntitiesForCategoryName(category, true))
                {
                    if (ent == null) continue;
                    if (ent.Name != "None") // construct "None" entity case later during analysis request
                    {
                        yield return new EntityPair(ent, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached results of the container variable for the entity.
        /// </summary>
        /// <param name="containerVariableViewModel">Container variable of interest.</param>
        public List<VariableResult> GetVariableResults(ContainerVariableViewModel containerVariableViewModel, Entity entity, Entity parentEntity = null)
        {
            // An empty list is returned when there are no unique dates, while a missing or empty
            // result returns null; callers must handle both.
            var variableResults = new List<VariableResult>();
            if (!AnalysisResults.UniqueDates.Any())
            {
                return variableResults;
            }

            var entityPairString = EntityPairBase.CreateString(entity, parentEntity);
            // The key joins the entity-pair string with the variable key; a null variable view
            // model contributes nothing to the key.
            var dictKey = entityPairString + containerVariableViewModel?.Key;
            if (!variableResultsDict.TryGetValue(dictKey, out variableResults))
            {
                variableResults = new List<VariableResult>();
                var analysisResult = AnalysisResults.Find(entityPairString, containerVariableViewModel);
                if (analysisResult == null)
                {
                    // Misses are cached as null, so a repeated lookup finds the key and returns
                    // null without searching the results again.
                    variableResultsDict.Add(dictKey, null);
                    return null;
                }
                if (!analysisResult.SampleTimes.Any())
                {
                    variableResultsDict.Add(dictKey, null);
                    return null;
                }

                var valuesArray = analysisResult.ValuesAsObjects.ToArray();
                // The first value decides the type for the whole series; every value is cast to
                // double or to string accordingly.
                var isDouble = valuesArray.First() is double;
                for (int i = 0; i < analysisResult.SampleTimes.Count; i++)
                {
                    var result = isDouble ?
                        new VariableResult(analysisResult.SampleTimes[i], (double)valuesArray[i]) :
                        new VariableResult(analysisResult.SampleTimes[i], (string)valuesArray[i]);
                    variableResults.Add(result);
                }
                variableResultsDict.Add(dictKey, variableResults);
            }
            return variableResults;
        }

        public IEnumerable<AnalysisResult> GetResultsForVariable(ContainerVariableViewModel containerVariableViewModel)
        {
            // Matches on VariableName only, so results for the same variable across every entity
            // pair are returned.
            return AnalysisResults.Results().Where(x => x.Value.VariableViewModel.VariableName == containerVariableViewModel.VariableName).Select(x => x.Value);
        }

        /// <summary>
        /// Returns analysis results for a single variable/entity query.
        /// </summary>
        public IEnumerable<VariableResult> GetSingleVariableResults(ContainerVariableViewModel containerVariableViewModel, Entity entity, Entity parentEntity)
        {
            var variableResults = new List<VariableResult>();

            var entityPair = new EntityPair(entity, parentEntity);
            // The key uses the entity pair and variable view model as strings, joined by a pipe.
            var cacheKey = entityPair + "|" + containerVariableViewModel;
            if (!singleChartCache.TryGetValue(cacheKey, out var analysisResults))
            {
                // Each key triggers one fetch with default options; the result is kept until
                // LoadAnalysisData replaces the cache.
                analysisResults = AnalysisDataCache.Instance.GetAndMergeResultsFor(
                    new List<EntityPair>{new EntityPair(entity, parentEntity)}, 
                    new List<ContainerVariableViewModel>{containerVariableViewModel},
                     new AnalysisDataOptions());
                singleChartCache.Add(cacheKey, analysisResults);
            }

            // Unlike GetVariableResults, every empty or missing case here returns an empty list,
            // never null.
            if (!analysisResults.UniqueDates.Any())
            {
                return variableResults;
            }

            var analysisResult = analysisResults.Find(entityPair, containerVariableViewModel);
            if (analysisResult == null)
            {
                return variableResults;
            }

            if (!analysisResult.SampleTimes.Any())
            {
                return variableResults;
            }

            var valuesArray = analysisResult.ValuesAsObjects.ToArray();
            // The first value decides whether all values are read as doubles or as strings.
            var isDouble = valuesArray.First() is double;
            for (int i = 0; i < analysisResult.SampleTimes.Count; i++)
            {
                var result = isDouble ?
                    new VariableResult(analysisResult.SampleTimes[i], (double)valuesArray[i]) :
                    new VariableResult(analysisResult.SampleTimes[i], (string)valuesArray[i]);
                variableResults.Add(result);
            }

            return variableResults;
        }

        /// <summary>
        /// A null workspace returns early and leaves the previous PointList in place; without a
        /// filter the list becomes empty.
        /// </summary>
        private void LoadDefaultPointList(Workspace workspace)
        {
            if (workspace == null)
            {
                return;
            }

            var returnValues = new List<GeoPoint>();

            if (workspace.CurrentFilter != null)
            {
                foreach (var completion in workspace.CurrentFilter.Completions)
                {
                    var ent = completion.GetEntity();
                    // Completions without an entity, or whose entity is named "None", are left off
                    // the map.
                    if (ent == null || ent.Name == "None")
                    {
                        continue;
                    }
                    var x = CompletionX(completion);
                    var y = CompletionY(completion);
                    // Don't add if coordinates are invalid
                    if (MathUtility.IsEqual(x, -99999) || MathUtility.IsEqual(y, -99999))
                    {
                        continue;
                    }
                    // Default points carry DateTime.MinValue as their date and "Completion" as
                    // their kind.
                    var geoPoint = new GeoPoint(ent.DisplayName(), x, y, nullDate, ent.Name, ent, "Completion")
                    {
                        SymbolLabel = completion.SymbolLabel
                    };
                    returnValues.Add(geoPoint);
                }
            }

            this.PointList = returnValues;
        }

        private IEnumerable<Entity> GetEntitiesForCategoryName(EntityIdentifierViewModel identifier, bool isFiltered)
        {
            // A null identifier, an empty category name, or a name VariableHelper treats as none
            // yields no entities.
            if (string.IsNullOrEmpty(identifier?.CategoryValueName)) yield break;

            if (VariableHelper.IsNone(identifier.CategoryValueName)) yield break;

            foreach (var entity in WorkspaceService.GetEntitiesForCategory(identifier.CategoryType, identifier.CategoryValueName, isFiltered))
            {
                yield return entity;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            // Clearing PointList raises PropertyChanged, so listeners should still be attached or
            // ready to see null.
            this.ParentViewModel = null;
            this.PointList = null;
            // Each result is disposed before the reference is dropped; calling Dispose again finds
            // AnalysisResults null and skips this step.
            if (AnalysisResults != null)
            {
                foreach (var kv in AnalysisResults.Results())
                {
                    kv.Value?.Dispose();
                }
            }
            this.AnalysisResults = null;
            this.UniqueDates = null;
        }
    }
}
