/*
 * Turns bounded-area shapes into map points and a per-date colour value for each shape.
 * GetGeoShapes first groups each entity's completion locations into shapes, merging
 * completion-targeted entities into one shared shape and wellbore-targeted entities into another.
 * BuildSeriesData then takes one shape, rebuilds the point collection from it, fills colour-by
 * values at the current date and records the shape's aggregate for that date. GetPointListForDate
 * reads back the points of the most recent build, so it must run after BuildSeriesData to see
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class BoundedSeriesDataFactory : GeoSeriesDataFactory
    {
        /// <summary>
        /// Replaced by each BuildSeriesData call that gets past the null factory check; points are
        /// keyed by entity name, so a repeated name keeps its first point.
        /// </summary>
        private GeoTimeplayerCollection GeoTimeplayerCollection { get; set; }
        public IList<GeoPoint> BuildSeriesData(AnalysisDataFactory dataFactory, ContainerVariableViewModel colorByVariable, AreaContainerViewModel area, KeyValuePair<ShapeKey, List<GeoPoint>> shape)
        {
            if (dataFactory == null)
            {
                return null;
            }

            GeoTimeplayerCollection = new GeoTimeplayerCollection();

            var containsColorBy = colorByVariable != null;

            // The date index comes from the first analysis result only; a negative index means the
            // current date isn't there, and the call returns null after the collection has already
            // been emptied.
            var firstAnalysis = dataFactory.AnalysisResults.Results().FirstOrDefault();
            var currentDateIndex = GetIndexAtTime(firstAnalysis.Value, dataFactory.CurrentDate);
            if (currentDateIndex < 0) return null;

            foreach (var point in shape.Value)
            {
                var pointDictionary = GeoTimeplayerCollection.GeoPointData;
                GeoPoint geoPoint;
                if (!pointDictionary.TryGetValue(point.EntityName, out geoPoint))
                {
                    geoPoint = new GeoPoint(point.Name, point.X, point.Y, NullDate, point.EntityName, point.Entity, point.CategoryValueName)
                    {
                        Entity = point.Entity,
                        ShapeByCategory = shape.Key.CategoryName
                    };
                    pointDictionary.Add(point.EntityName, geoPoint);
                }
                // Colour stays locked unless a colour-by variable is given; the fill writes to the
                // incoming shape point, whose ColorBy the averaging below reads.
                geoPoint.LockColor = true;

                if (!containsColorBy) continue;

                geoPoint.LockColor = false;
                FillInGeoPointColorBy(dataFactory, colorByVariable, point, currentDateIndex);

            }

            double total = 0;
            int count = 0;
            // Only Completion and Wellbore shapes sum every non-NaN point; any other shape stops
            // at its first non-NaN value. For values 2, NaN, 4 a Completion shape gets total 6 and
            // count 2, another shape total 2 and count 1.
            foreach (var point in shape.Value)
            {
                if (point.IsColorByNaN()) continue;
                total += point.ColorBy;
                count++;

                if (shape.Key.CategoryName != "Completion" && shape.Key.CategoryName != "Wellbore")
                    break;
            }

            // With no colour-by variable or a Summary grouping the sum is kept, otherwise the
            // mean, so 6 over a count of 2 gives 6 or 3; no usable value gives NaN.
            var average = colorByVariable == null || colorByVariable.GroupingOption == VariableGroupingOption.Summary
                ? (count > 0 ? total : double.NaN)
                : (count > 0 ? total / count : double.NaN);
            shape.Key.ColorDictionary.Add(dataFactory.CurrentDate, average);

            return GetPointListForDate(dataFactory.CurrentDate).ToList();
        }

        /// <summary>
        /// Ignores the date and returns all points of the last build, or an empty list before any
        /// build.
        /// </summary>
        public IEnumerable<GeoPoint> GetPointListForDate(DateTime date)
        {
            return GeoTimeplayerCollection == null ? new List<GeoPoint>() : GeoTimeplayerCollection.GeoPointData.Values.ToList();
        }

        public Dictionary<ShapeKey, List<GeoPoint>> GetGeoShapes(GeoBoundedSeriesViewModel viewModel, IEnumerable<Entity> entityList)
        {
            var result = new Dictionary<ShapeKey, List<GeoPoint>>();

            var completionList = new List<GeoPoint>();
            var wellboreList = new List<GeoPoint>();
            foreach (var entity in entityList)
            {
                var entityList2 = new List<GeoPoint>();
                foreach (var completion in entity.Completions)
                {
                    var point1 = GetXyCoordinates(viewModel, completion.GetEntity(), viewModel.ParentCollectionViewModel.MappingData);
                    // Completions whose coordinates are not valid are dropped.
                    if (point1.IsNotValid()) continue;

                    var wp1 = new GeoPoint(completion.DisplayName, point1.X, point1.Y, DateTime.MinValue, completion.GetEntity().Name,
                        entity, "Completion");

                    entityList2.Add(wp1);
                }

                // Completion- and wellbore-targeted entities are merged into one shape per kind;
                // any other entity gets its own shape keyed by its name and category value, even
                // when its point list is empty.
                if (entity.Target is Completion)
                    completionList.AddRange(entityList2);
                else if (entity.Target is Wellbore)
                    wellboreList.AddRange(entityList2);
                else
                {
                    var categoryValueName = entity.ToEntityIdentifier().CategoryValueName ?? string.Empty;
                    result.Add(new ShapeKey(entity.Name, categoryValueName),
                        entityList2);
                }


            }

            if (completionList.Any())
                result.Add(new ShapeKey("Completion", "Completion"), completionList);
            if (wellboreList.Any())
                result.Add(new ShapeKey("Wellbore", "Wellbore"), wellboreList);

            return result;
        }
    }
}
