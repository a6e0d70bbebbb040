// Written for this build: the first commit's map layer builders derive from this class but no part
// holds it. Only the members that they use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    /// <summary>
    /// What the map layer builders share: the points of a category's entities at their well
    /// locations, and the values of the colour, size and chart variables each point gets at a date
    /// (through the map's AnalysisDataFactory), or the colour and shape of its category entity.
    /// </summary>
    public abstract class GeoSeriesDataFactory : IDisposable
    {
        /// <summary>The date of points that have no date (locations only).</summary>
        protected static readonly DateTime NullDate = DateTime.MinValue;

        protected static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>The workspace colour of each colour-by category entity, by its target.</summary>
        protected Dictionary<NamedWorkspaceItem, Tuple<Entity, System.Windows.Media.Color>> EntityToColorDict { get; } = new Dictionary<NamedWorkspaceItem, Tuple<Entity, System.Windows.Media.Color>>();

        /// <summary>The point type given to each shape-by category entity, by its target.</summary>
        protected Dictionary<NamedWorkspaceItem, Tuple<Entity, OfmPointType>> EntityToPointTypeDict { get; } = new Dictionary<NamedWorkspaceItem, Tuple<Entity, OfmPointType>>();

        /// <summary>The point a line chart split by entity collects the later entities on.</summary>
        protected GeoPoint TopGeoPoint { get; set; }

        /// <summary>
        /// A point for each entity of the category (in the current filter) at the mean location of
        /// its completions; with an explode category, a point for each entity of that category
        /// below each of them, with its parent. Entities with no usable location are left out.
        /// </summary>
        public IEnumerable<GeoPoint> GeoPointsByCategory(IGeoSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Entity currentFilter,
            string categoryName, string explodeCategoryName = null)
        {
            var points = new List<GeoPoint>();
            if (dataFactory == null || currentFilter == null || WorkspaceService == null || string.IsNullOrEmpty(categoryName) || VariableHelper.IsNone(categoryName))
            {
                return points;
            }

            var categoryType = WorkspaceService.GetCategoryFilterType(categoryName);
            foreach (var entity in WorkspaceService.GetEntitiesForCategory(categoryType, categoryName, true))
            {
                var location = GetXyCoordinates(viewModel, entity, dataFactory);
                if (location.IsNotValid())
                {
                    continue;
                }

                if (string.IsNullOrEmpty(explodeCategoryName) || VariableHelper.IsNone(explodeCategoryName))
                {
                    points.Add(new GeoPoint(entity.DisplayName(), location.X, location.Y, NullDate, entity.Name, entity, categoryName));
                    continue;
                }

                var explodeType = WorkspaceService.GetCategoryFilterType(explodeCategoryName);
                foreach (var child in WorkspaceService.GetRelatedEntities(entity, explodeType, explodeCategoryName, true))
                {
                    var childLocation = GetXyCoordinates(viewModel, child, dataFactory);
                    if (childLocation.IsNotValid())
                    {
                        continue;
                    }

                    points.Add(new GeoPoint(child.DisplayName(), childLocation.X, childLocation.Y, NullDate, child.Name, child, entity, location.X, location.Y)
                    {
                        CategoryValueName = explodeCategoryName,
                        ParentEntity = entity
                    });
                }
            }

            return points;
        }

        /// <summary>
        /// The map location of an entity: the mean of its completions' locations, or (-99999,
        /// -99999) when none has one.
        /// </summary>
        protected static Point GetXyCoordinates(IGeoSeriesViewModel viewModel, Entity entity, AnalysisDataFactory dataFactory)
        {
            var locations = (entity?.Completions ?? Enumerable.Empty<Completion>())
                .Select(completion => dataFactory.GetGeoPointLocation(viewModel, completion))
                .Where(point => !point.IsNotValid())
                .ToList();
            return locations.Count == 0
                ? new Point(-99999, -99999)
                : new Point(locations.Average(p => p.X), locations.Average(p => p.Y));
        }

        /// <summary>The index of the date among the result's sample times, or -1.</summary>
        protected static int GetIndexAtTime(AnalysisResult result, DateTime date)
        {
            return result?.SampleTimes?.IndexOf(date) ?? -1;
        }

        /// <summary>The range of the variable's numeric values over all entities.</summary>
        public RangeDouble GetVariableDataMinMax(AnalysisDataFactory dataFactory, ContainerVariableViewModel variable)
        {
            var range = new RangeDouble();
            if (dataFactory?.AnalysisResults == null || variable == null)
            {
                return range;
            }

            range.SetRange(dataFactory.GetResultsForVariable(variable)
                .SelectMany(result => result.ValuesAsObjects)
                .OfType<double>()
                .Where(value => !double.IsNaN(value)));
            return range;
        }

        /// <summary>
        /// The workspace colour of each entity of the colour-by category, and a point type in turn
        /// for each entity of the shape-by category.
        /// </summary>
        protected void PopulateColorByAndShapeByDictionaries(DimensionsViewModel dimensions)
        {
            if (dimensions == null || WorkspaceService == null)
            {
                return;
            }

            foreach (var entity in GetEntitiesForCategory(dimensions.ColorByCategory))
            {
                EntityToColorDict[entity.Target] = Tuple.Create(entity, WorkspaceService.EntityColor(entity).ToColor());
            }

            var pointTypes = Enum.GetValues(typeof(OfmPointType)).Cast<OfmPointType>()
                .Where(type => Enumeration.GetAll<GeoShape>().Any(shape => shape.DisplayName == type.ToString()) && type != OfmPointType.Diamond)
                .ToList();
            var i = 0;
            foreach (var entity in GetEntitiesForCategory(dimensions.ShapeByCategory))
            {
                EntityToPointTypeDict[entity.Target] = Tuple.Create(entity, pointTypes[i % pointTypes.Count]);
                i++;
            }
        }

        /// <summary>The colour value of the point: the colour variable's value at the date index.</summary>
        protected static void FillInGeoPointColorBy(AnalysisDataFactory dataFactory, ContainerVariableViewModel colorByVariable, GeoPoint geoPoint, int index)
        {
            geoPoint.ColorByResult = Find(dataFactory, colorByVariable, geoPoint);
            geoPoint.ColorBy = ValueAt(geoPoint.ColorByResult, index);
        }

        /// <summary>The size value of the point: the size variable's value at the date index.</summary>
        protected static void FillInGeoPointSizeBy(AnalysisDataFactory dataFactory, ContainerVariableViewModel sizeByVariable, GeoPoint geoPoint,
            bool hasColorBy, bool hasChartByEntity, int index)
        {
            geoPoint.SizeByResult = Find(dataFactory, sizeByVariable, geoPoint);
            geoPoint.SizeBy = ValueAt(geoPoint.SizeByResult, index);
        }

        /// <summary>A segment for each chart variable: its value at the date index and its colour.</summary>
        protected static void FillInGeoPieSegmentField(AnalysisDataFactory dataFactory, GeoPoint geoPoint, IList<ContainerVariableViewModel> variables, int index)
        {
            foreach (var variable in variables)
            {
                var result = Find(dataFactory, variable, geoPoint);
                if (result != null)
                {
                    geoPoint.ChartByResult[variable.Key] = result;
                }

                geoPoint.VariableSegments.Add(new VariableSegmentData(variable.VariableName, ValueAt(result, index), variable.SeriesLineColor));
            }
        }

        /// <summary>The fill of the point's colour-by category entity (its own or a related one).</summary>
        protected void FillInGeoPointColorByEntity(GeoPoint geoPoint, DimensionsViewModel dimensions, HashSet<Entity> coloredEntities)
        {
            var entity = CategoryEntity(geoPoint.Entity, dimensions.ColorByCategory);
            if (entity != null && EntityToColorDict.TryGetValue(entity.Target, out var value))
            {
                geoPoint.Fill = value.Item2;
                geoPoint.ColorByCategory = entity.Name;
                coloredEntities.Add(value.Item1);
            }
        }

        /// <summary>The shape of the point's shape-by category entity (its own or a related one).</summary>
        protected void FillInGeoPointShapeBy(GeoPoint geoPoint, DimensionsViewModel dimensions, HashSet<Tuple<Entity, OfmPointType>> shapedEntities)
        {
            var entity = CategoryEntity(geoPoint.Entity, dimensions.ShapeByCategory);
            if (entity != null && EntityToPointTypeDict.TryGetValue(entity.Target, out var value))
            {
                geoPoint.Shape = Enumeration.FromDisplayName<GeoShape>(value.Item2.ToString());
                geoPoint.ShapeByCategory = entity.Name;
                shapedEntities.Add(value);
            }
        }

        public virtual void Dispose()
        {
            EntityToColorDict.Clear();
            EntityToPointTypeDict.Clear();
            TopGeoPoint = null;
        }

        private static IEnumerable<Entity> GetEntitiesForCategory(EntityIdentifierViewModel identifier)
        {
            return identifier == null || string.IsNullOrEmpty(identifier.CategoryValueName) || VariableHelper.IsNone(identifier.CategoryValueName)
                ? Enumerable.Empty<Entity>()
                : WorkspaceService.GetEntitiesForCategory(identifier.CategoryType, identifier.CategoryValueName);
        }

        /// <summary>The entity itself when it is of the category, else its first related one by name.</summary>
        private static Entity CategoryEntity(Entity entity, EntityIdentifierViewModel category)
        {
            if (entity == null || category == null)
            {
                return null;
            }

            if (entity.ToEntityIdentifier().CategoryValueName == category.CategoryValueName)
            {
                return entity;
            }

            return WorkspaceService.GetRelatedEntities(entity, category.CategoryType, category.CategoryValueName)
                .OrderBy(x => x.Name)
                .FirstOrDefault();
        }

        private static AnalysisResult Find(AnalysisDataFactory dataFactory, ContainerVariableViewModel variable, GeoPoint geoPoint)
        {
            return dataFactory?.AnalysisResults?.Find(new EntityPair(geoPoint.Entity, geoPoint.ParentEntity), variable);
        }

        /// <summary>The numeric value at the index, or NaN.</summary>
        private static double ValueAt(AnalysisResult result, int index)
        {
            if (result?.ValuesAsObjects == null || index < 0 || index >= result.ValuesAsObjects.Count)
            {
                return double.NaN;
            }

            return result.ValuesAsObjects[index] is double value ? value : double.NaN;
        }
    }
}
