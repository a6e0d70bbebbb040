/*
 * Fills a caller-supplied list of geo points with bubble data for one date and returns them,
 * largest size-by first. BuildSeriesData resolves the color-by and size-by variables and the
 * category options, and keeps only those the chart type supports. It then fills each valid point
 * in place with its color, size, chart segments or line-chart inputs, entity color and shape. It
 * also records the entities it saw for the legends, and sets the size and color value ranges from
 * either the series or the synchronized parent. Line-chart filling relies on TopGeoPoint and
 * EntityToColorDict being written earlier in the same loop.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Spatial;
using System.Linq;
using Velroren.Production.Ofm.Api;
using static Velroren.Production.Ofm.Api.Unit;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class BubbleSeriesDataFactory : GeoSeriesDataFactory
    {
        /// <summary>
        /// Builds the list of series data
        /// </summary>
        public IList<GeoPoint> BuildSeriesData(
            GeoBubbleSeriesViewModel viewModel,
            AnalysisDataFactory dataFactory,
            Entity currentFilter,
            IList<ContainerVariableViewModel> variableViewModels,
            GeoChartType chartType,
            DateTime currentDate,
            List<GeoPoint> geoPoints)
        {
            // With no data factory the method returns a new empty list right away, so neither the
            // points nor TopGeoPoint are changed.
            if (dataFactory == null)
            {
                return new List<GeoPoint>();
            }

            // TopGeoPoint is cleared so that child entities in this build can never be attached to
            // a top point left over from an earlier build.
            TopGeoPoint = null;

            var varModels = variableViewModels.ToList();
            var dimensions = viewModel.DimensionsViewModel;
            var geoEntitySet = new HashSet<Entity>();
            var geoEntitySetColoredByShape = new HashSet<Tuple<Entity, OfmPointType>>();

            PopulateColorByAndShapeByDictionaries(dimensions);

            // A color-by variable that fails IsValid is treated as absent. The same applies to
            // size-by below.
            var colorByVariable = dimensions.ColorByVariable.IsValid() ? dimensions.ColorByVariable : null;

            if (colorByVariable != null)
            {
                // The working variable is replaced by its serialized form, and the dimensions' own
                // color-by variable is updated to match.
                colorByVariable = viewModel.GetSerializedContainerVariableViewModel(colorByVariable);
                dimensions.ColorByVariable?.Update(colorByVariable);
            }

            var sizeByVariable = dimensions.SizeByVariable.IsValid() ? dimensions.SizeByVariable : null;

            if (sizeByVariable != null)
            {
                sizeByVariable = viewModel.GetSerializedContainerVariableViewModel(sizeByVariable);
                dimensions.SizeByVariable?.Update(sizeByVariable);
            }

            var entityCategoryasColorBy = dimensions.ColorByCategory != null &&
                              dimensions.ColorByCategory.HasEntity()
                ? dimensions.ColorByCategory
                : null;

            var entityCategoryasShapeBy = dimensions.ShapeByCategory != null &&
                              dimensions.ShapeByCategory.HasEntity()
                ? dimensions.ShapeByCategory
                : null;

            // A feature counts only when it is both configured and allowed by the chart type. For
            // example, a size-by variable on a chart type where CanBeSized is false is ignored.
            var hasSizeBy = sizeByVariable != null && chartType.CanBeSized();
            var hasColorBy = colorByVariable != null && chartType.CanBeColored();
            var hasEntityCategoryasColorBy = entityCategoryasColorBy != null && chartType.CanBeColored();
            var hasEntityCategoryasShapeBy = entityCategoryasShapeBy != null && chartType.CanBeShaped();
            var canBeCharted = chartType.CanBeCharted() && varModels.Count > 0;
            var hasChartByEntity = IsChartByEntity(varModels, viewModel.SplitByCategory, viewModel.ExplodeByCategory);
            var isLineChart = chartType == GeoChartType.Line || chartType == GeoChartType.FillLine || chartType == GeoChartType.StackedLine;

            // Size-by also drives color when there is no other color source. The dimensions'
            // color-by variable is updated to the size-by variable so that the color scale
            // reflects it.
            if (hasSizeBy && !hasColorBy && !hasEntityCategoryasColorBy)
            {
                dimensions.ColorByVariable?.Update(dimensions.SizeByVariable);
                colorByVariable = sizeByVariable;
                hasColorBy = true;
            }

            // If nothing can be drawn, an empty list is returned and the points are left unfilled.
            if (!hasSizeBy && !hasColorBy && !hasEntityCategoryasColorBy && !hasEntityCategoryasShapeBy && !canBeCharted)
            {
                return new List<GeoPoint>();
            }

            // With no filter the loop is skipped, but the legend lists and value ranges below are
            // still set, and the unfilled points are still returned.
            if (currentFilter != null)
            {
                foreach (var geoPoint in geoPoints)
                {
                    if (geoPoint.IsNotValid())
                    {
                        continue;
                    }

                    geoPoint.Date = currentDate;
                    geoPoint.VariableSegments = new List<VariableSegmentData>();

                    var results = dataFactory.AnalysisResults.EntityResult(geoPoint.EntityName);
                    // A negative index means there is no result at currentDate. Line charts still
                    // continue because they use the whole date range instead of one index.
                    var dateIndex = GetIndexAtTime(results, currentDate);

                    if (dateIndex < 0 && !isLineChart)
                    {
                        continue;
                    }

                    if (hasChartByEntity)
                    {
                        // The entry is keyed by the entity's Target, so a later point with the
                        // same Target overwrites an earlier one. FillInGeoPointLineChart reads
                        // this entry for non-top points.
                        EntityToColorDict[geoPoint.Entity.Target] = Tuple.Create(geoPoint.Entity, WorkspaceService.EntityColor(geoPoint.Entity).ToColor());
                    }

                    geoPoint.LockColor = true;

                    // Per-point color-by is applied only when no chart is drawn inside the bubble.
                    if (hasColorBy && !canBeCharted)
                    {
                        FillInGeoPointColorBy(dataFactory, colorByVariable, geoPoint, dateIndex);
                    }

                    if (hasSizeBy)
                    {
                        FillInGeoPointSizeBy(dataFactory, sizeByVariable, geoPoint, hasColorBy, hasChartByEntity, dateIndex);
                    }

                    if (canBeCharted)
                    {
                        if (isLineChart)
                        {
                            FillInGeoPointLineChart(viewModel, dataFactory, geoPoint, varModels, hasChartByEntity);
                        }
                        else
                        {
                            // Non-line chart types take their segment values at the single
                            // dateIndex.
                            FillInGeoPieSegmentField(dataFactory, geoPoint, varModels, dateIndex);
                        }
                    }

                    // Category coloring applies only when no variable coloring is active,
                    // including coloring that came from the size-by fallback.
                    if (hasEntityCategoryasColorBy && !hasColorBy)
                    {
                        FillInGeoPointColorByEntity(geoPoint, dimensions, geoEntitySet);
                    }

                    if (hasEntityCategoryasShapeBy)
                    {
                        FillInGeoPointShapeBy(geoPoint, dimensions, geoEntitySetColoredByShape);
                    }
                }
            }

            if (dimensions != null)
            {
                dimensions.ColoredByEntities = geoEntitySet.Select(x => new EntityViewModel(x)).ToList();
                dimensions.ShapedByEntities = geoEntitySetColoredByShape.ToList();
            }

            // When SynchronizeRange is set, the parent's shared minimum and maximum are used, so
            // every series uses one scale.
            var sizeByMin = viewModel.SynchronizeRange
                ? viewModel.ParentCollectionViewModel.ParentViewModel.SyncSizeByMin
                : viewModel.SizeByMin;

            var sizeByMax = viewModel.SynchronizeRange
                ? viewModel.ParentCollectionViewModel.ParentViewModel.SyncSizeByMax
                : viewModel.SizeByMax;

            viewModel.DimensionsViewModel.SizeByValueRange = new RangeDouble(sizeByMin, sizeByMax);

            // The color scale and color range are set only when a color-by variable exists,
            // whether it was set directly or came from the size-by fallback.
            if (colorByVariable != null)
            {
                dimensions.ColorScale.VariableColor = colorByVariable.SeriesLineColor.ToOfmColor();

                var colorByMin = viewModel.SynchronizeRange
                    ? viewModel.ParentCollectionViewModel.ParentViewModel.SyncColorByMin
                    : viewModel.ColorByMin;

                var colorByMax = viewModel.SynchronizeRange
                    ? viewModel.ParentCollectionViewModel.ParentViewModel.SyncColorByMax
                    : viewModel.ColorByMax;

                viewModel.DimensionsViewModel.ColorByValueRange = new RangeDouble(colorByMin, colorByMax);
            }

            var orderedList = geoPoints.ToList();

            // OrderByDescending is stable, so points with equal SizeBy keep their input order.
            if (hasSizeBy)
            {
                orderedList = orderedList.OrderByDescending(x => x.SizeBy).ToList();
            }

            return orderedList.ToList();
        }

        /// <summary>
        /// Stores what a point needs to draw its own line chart over the full date range. When
        /// charting by entity, the point whose category matches the split category becomes
        /// TopGeoPoint, and later points add their entity and color to its Entities. A matching
        /// point that comes before the top point finds TopGeoPoint null and is not added.
        /// </summary>
        private void FillInGeoPointLineChart(GeoBubbleSeriesViewModel viewModel, AnalysisDataFactory dataFactory, GeoPoint geoPoint, List<ContainerVariableViewModel> variables, bool hasChartByEntity)
        {
            if (dataFactory.UniqueDates != null)
            {
                // The first and last entries of UniqueDates are taken as the date range. An empty
                // collection would make First throw.
                var minDate = dataFactory.UniqueDates.First();
                var maxDate = dataFactory.UniqueDates.Last();

                geoPoint.Variables = variables;
                geoPoint.DataFactory = dataFactory;
                geoPoint.MinDate = minDate;
                geoPoint.MaxDate = maxDate;

                geoPoint.IsChartByEntity = false;

                if (hasChartByEntity)
                {
                    geoPoint.ParentPoint = null;

                    if (geoPoint.CategoryValueName == viewModel.SplitByCategory.CategoryValueName)
                    {
                        TopGeoPoint = geoPoint;
                        geoPoint.IsChartByEntity = true;
                        geoPoint.IsTopEntity = true;
                    }
                    else
                    {
                        geoPoint.IsChartByEntity = true;
                        geoPoint.IsTopEntity = false;
                        // The color lookup relies on the entry written in the same loop iteration,
                        // since both steps depend on the same hasChartByEntity flag.
                        TopGeoPoint?.Entities.Add(new Tuple<Entity, System.Windows.Media.Color>(geoPoint.Entity, EntityToColorDict[geoPoint.Entity.Target].Item2));
                    }
                }
            }
        }

        /// <summary>
        /// Determine if we have to create Line charts by entity
        /// </summary>
        private static bool IsChartByEntity(IList<ContainerVariableViewModel> variables, EntityIdentifierViewModel parentSplit, EntityIdentifierViewModel childSplit)
        {
            // Charting by entity requires exactly one variable, both split options present, a
            // parent split category other than "Completion", and a child split that is not none.
            // For example, two variables always give false.
            return variables.Count == 1 && childSplit != null && parentSplit != null && parentSplit.CategoryValueName != "Completion" && !VariableHelper.IsNone(childSplit.CategoryValueName);
        }
    }
}
