/*
 * Turns wellbore deviation surveys into map polylines: one per wellbore, or in depth-range mode
 * one per completion that has depth results. BuildSeriesData first resolves the optional color-by
 * and size-by variables through the Setup methods. Those methods cache the variables in the two
 * fields and write the data ranges into the series and dimensions view models. Each wellbore's
 * line color and thickness are then computed against those ranges from the value at the data
 * factory's current date, before its points are added. Entities used for entity coloring are
 * collected along the way and handed to the dimensions view model at the end.
 */
using Color = System.Windows.Media.Color;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class DeviationSeriesDataFactory : GeoSeriesDataFactory
    {
        #region Private Fields
        /// <summary>
        /// Cached resolved color-by variable, kept between calls so a date-only rebuild can reuse
        /// it and its min/max instead of rescanning the data.
        /// </summary>
        private ContainerVariableViewModel ColorByVariable;
        /// <summary>
        /// Cached resolved size-by variable, reused on date-only rebuilds in the same way as
        /// ColorByVariable.
        /// </summary>
        private ContainerVariableViewModel SizeByVariable;
        #endregion

        #region Internal Methods
        /// <summary>
        /// Passing isDateChangeOnly as false forces both Setup methods to resolve their variable
        /// again and recompute its range; true lets them reuse the cached ones while the selected
        /// variable is unchanged.
        /// </summary>
        public List<GeoPolyLine> BuildSeriesData(GeoDeviationSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Workspace workspace, bool isDateChangeOnly)
        {
            if (workspace == null || workspace.CurrentFilter == null)
            {
                return new List<GeoPolyLine>();
            }

            if (viewModel?.MappingViewModel == null)
            {
                return new List<GeoPolyLine>();
            }

            // final list to return
            List<GeoPolyLine> geoPolyLines = new List<GeoPolyLine>();

            // list of entities colored by the line color
            var coloredByEntities = new HashSet<Entity>();

            var dims = viewModel.DimensionsViewModel;
            var lineType = viewModel.LineType.Value;

            // set up the variables for line dimensions
            var variableColorBy = dims.ColorByVariable.IsValid() ? SetupColorByVariable(viewModel, dataFactory, dims, isDateChangeOnly) : null;
            var variableSizeBy = dims.SizeByVariable.IsValid() ? SetupSizeByVariable(viewModel, dataFactory, dims, isDateChangeOnly) : null;

            // create geopolylines
            var geoMap = viewModel.MappingViewModel.UseGeoMap;
            foreach (var wellbore in workspace.CurrentFilter.Wellbores())
            {
                // only add deviation lines if both well and wellbore dev data is available
                if (wellbore?.Deviation == null || !wellbore.Completions().Any())
                {
                    continue;
                }

                // The first completion supplies the reference location for every point of this
                // wellbore, including the depth-range lines built for its other completions.
                var completion = wellbore.Completions().FirstOrDefault();
                if (completion == null)
                {
                    continue;
                }
                
                var isDeltaLatLong = wellbore.Deviation.DeviationInDeltaLatLong;
                // A wellbore is drawn either when the map is not a geo map and its deviation is
                // not in delta lat/long, or when the first completion's latitude and longitude
                // both differ from -99999; for example, a geo map whose completion has longitude
                // -99999 gets no line.
                if ((!geoMap && !isDeltaLatLong) || 
                    (!MathUtility.IsEqual(completion.Latitude, -99999) && !MathUtility.IsEqual(completion.Longitude, -99999)))
                {
                    double colorByValue;
                    string colorByCategory = null;
                    // Color and thickness are computed once per wellbore and shared by every
                    // polyline it produces, including several in DepthRange mode.
                    var lineColor = GetDeviationLineColor(dataFactory, variableColorBy, viewModel, wellbore, coloredByEntities, out colorByValue, out colorByCategory);

                    double sizeByValue;
                    // The cast truncates, so a computed size of 3.9 becomes a thickness of 3.
                    var lineThickness = (int)GetDeviationLineSize(dataFactory, variableSizeBy, viewModel, wellbore, out sizeByValue);

                    GeoPolyLine geoPolyLine;

                    switch (viewModel.DeviationLocation)
                    {
                        case DeviationDisplay.All:
                            // add data as is
                            geoPolyLine = AddNewGeoPolyLine(viewModel, wellbore, lineColor, lineThickness, lineType, colorByValue, colorByCategory, sizeByValue);
                            // Every survey entry is added in its stored order.
                            foreach (var deviationEntry in wellbore.Deviation.Entries)
                            {
                                geoPolyLine.Points.Add(AnalysisDataFactory.GetPointFromDeviationEntry(viewModel.MappingViewModel, completion, deviationEntry, isDeltaLatLong));
                            }
                            geoPolyLines.Add(geoPolyLine);
                            break;
                        case DeviationDisplay.EndPoints:
                            // add first and last points
                            geoPolyLine = AddNewGeoPolyLine(viewModel, wellbore, lineColor, lineThickness, lineType, colorByValue, colorByCategory, sizeByValue);
                            // With zero or one entry, the polyline is still added to the result,
                            // but with no points.
                            if (wellbore.Deviation.Entries.Count() > 1)
                            {
                                var point = wellbore.Deviation.Entries.First();
                                geoPolyLine.Points.Add(AnalysisDataFactory.GetPointFromDeviationEntry(viewModel.MappingViewModel, completion, point, isDeltaLatLong));
                                point = wellbore.Deviation.Entries.Last();
                                geoPolyLine.Points.Add(AnalysisDataFactory.GetPointFromDeviationEntry(viewModel.MappingViewModel, completion, point, isDeltaLatLong));
                            }
                            geoPolyLines.Add(geoPolyLine);
                            break;
                        case DeviationDisplay.DepthRange:
                            // add start/end of line at start/end of completion depth ranges
                            // if no depths are available, skip adding a line
                            foreach (var c in wellbore.Completions())
                            {
                                // A polyline is created for each completion, but it reaches the
                                // result only when both depth results exist.
                                geoPolyLine = AddNewGeoPolyLine(viewModel, wellbore, lineColor, lineThickness, lineType, colorByValue, colorByCategory, sizeByValue);

                                // Depths come from each completion c, while point locations are
                                // computed from the first completion.
                                var startedDepths = dataFactory.GetVariableResults(viewModel.StartDepthVariable, c.GetEntity()).ToList();
                                var endedDepths = dataFactory.GetVariableResults(viewModel.EndDepthVariable, c.GetEntity()).ToList();
                                if (startedDepths.Any() && endedDepths.Any())
                                {
                                    // get the first depth for now (could get the one related to the time selected but...)
                                    var startedAt = startedDepths.FirstOrDefault();
                                    var endedAt = endedDepths.FirstOrDefault();
                                    if (startedAt != null && endedAt != null)
                                    {
                                        geoPolyLine.Points.Add(AnalysisDataFactory.GetPointFromDepth(viewModel.MappingViewModel, completion, startedAt.Value, isDeltaLatLong));
                                        foreach (var entry in wellbore.Deviation.Entries)
                                        {
                                            // Bounds are inclusive; with a start of 1000 and an
                                            // end of 1200, entries at Md 1000 and 1200 are kept;
                                            // if the start exceeds the end, only the two depth
                                            // points remain.
                                            if (entry.Md >= startedAt.Value && entry.Md <= endedAt.Value)
                                            {
                                                geoPolyLine.Points.Add(AnalysisDataFactory.GetPointFromDeviationEntry(viewModel.MappingViewModel, completion, entry, isDeltaLatLong));
                                            }
                                        }
                                        geoPolyLine.Points.Add(AnalysisDataFactory.GetPointFromDepth(viewModel.MappingViewModel, completion, endedAt.Value, isDeltaLatLong));
                                        geoPolyLines.Add(geoPolyLine);
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            if (dims != null)
            {
                // Replaces the list with one view model per distinct entity; it becomes empty when
                // entity coloring is off, because nothing was collected.
                dims.ColoredByEntities = coloredByEntities.Select(x => new EntityViewModel(x)).ToList();
            }

            return geoPolyLines;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Reads the variable's value for the wellbore at the data factory's current date, or NaN
        /// when there is none.
        /// </summary>
        public double GetAnalysisResultValueByDate(AnalysisDataFactory dataFactory, ContainerVariableViewModel variable, Wellbore wellbore)
        {
            if (variable == null)
            {
                return double.NaN;
            }

            // Only a result whose Date equals CurrentDate exactly counts, and the first such
            // result wins; a null result list or no match falls through to NaN.
            var valueAtDate = dataFactory.GetVariableResults(variable, wellbore.GetEntity())?.FirstOrDefault(i => i.Date == dataFactory.CurrentDate);

            return valueAtDate?.Value ?? double.NaN;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the fixed thickness unless size-by is enabled and both ranges are usable;
        /// otherwise it maps the value linearly from the SizeByMin..SizeByMax range into
        /// MinSize..MaxSize.
        /// </summary>
        private double GetDeviationLineSize(AnalysisDataFactory dataFactory, ContainerVariableViewModel variable, GeoDeviationSeriesViewModel viewModel, Wellbore wellbore, out double sizeByValue)
        {
            sizeByValue = double.NaN;
            var lineThickness = viewModel.LineThickness.Value;

            if (viewModel.DimensionsViewModel.IsSizeByVariableEnabled == false)
            {
                return lineThickness;
            }

            // turn off custom size because sizes by is being enabled
            if (viewModel.LineThickness.IsDefaultValue != true)
            {
                viewModel.LineThickness.IsDefaultValue = true;
            }

            sizeByValue = GetAnalysisResultValueByDate(dataFactory, variable, wellbore);
            // A wellbore with no value at the current date is drawn at the smallest size.
            double size = double.IsNaN(sizeByValue) ? viewModel.SizeByMin : sizeByValue;

            // Empty or inverted ranges fall back to the fixed thickness, which also keeps the
            // ratio below from dividing by zero.
            if (viewModel.SizeByMax <= viewModel.SizeByMin)
            {
                return lineThickness;
            }

            if (viewModel.DimensionsViewModel.MaxSize <= viewModel.DimensionsViewModel.MinSize)
            {
                return lineThickness;
            }

            // scale size to fit the color scale range
            var ratio = (size - viewModel.SizeByMin) / (viewModel.SizeByMax - viewModel.SizeByMin);
            // Example: SizeByMin 0, SizeByMax 100, value 25, MinSize 1, MaxSize 9 gives a ratio of
            // 0.25 and a thickness of 8 * 0.25 + 1 = 3; the ratio is not clamped, so values
            // outside the data range map outside MinSize..MaxSize.
            lineThickness = (int)((viewModel.DimensionsViewModel.MaxSize - viewModel.DimensionsViewModel.MinSize) * ratio + viewModel.DimensionsViewModel.MinSize);

            return lineThickness;
        }

        /// <summary>
        /// Entity coloring takes precedence over variable coloring; with neither enabled, the fixed
        /// LineColor is returned with a NaN value and an empty category.
        /// </summary>
        private Color GetDeviationLineColor(AnalysisDataFactory dataFactory, ContainerVariableViewModel variable, GeoDeviationSeriesViewModel viewModel, Wellbore wellbore, HashSet<Entity> coloredByEntities, out double colorByValue, out string colorByCategory)
        {
            colorByValue = double.NaN;
            colorByCategory = string.Empty;
            var lineColor = viewModel.LineColor.Color;

            if (viewModel.DimensionsViewModel.IsColorByEntityEnabled)
            {
                // turn off custom color because color by is being enabled
                if (viewModel.LineColor.IsDefaultColor != true)
                {
                    viewModel.LineColor.IsDefaultColor = true;
                }

                var entity = wellbore.GetEntity();
                // With a category other than FilterArchive selected, the first related entity of
                // that category supplies the color; if none is found, the wellbore's own entity is
                // used.
                if (viewModel.DimensionsViewModel.ColorByCategory != null && viewModel.DimensionsViewModel.ColorByCategory.CategoryType != CategoryType.FilterArchive)
                {
                    // get the ancestor of the selected one
                    var ancestor = WorkspaceService.GetRelatedEntities(entity, viewModel.DimensionsViewModel.ColorByCategory.CategoryType, viewModel.DimensionsViewModel.ColorByCategory.CategoryValueName).FirstOrDefault();
                    if (ancestor != null)
                    {
                        // use the ancestor entity
                        entity = ancestor;
                    }
                }

                // The category label is the name of whichever entity supplied the color, either
                // the wellbore or its ancestor.
                colorByCategory = entity.Name;

                if (!coloredByEntities.Contains(entity))
                {
                    // Records the entity for the legend list built at the end of BuildSeriesData;
                    // the set keeps each entity once.
                    coloredByEntities.Add(entity);
                }

                lineColor = WorkspaceService.EntityColor(entity).ToColor();
            }
            else if (viewModel.DimensionsViewModel.IsColorByVariableEnabled)
            {
                // turn off custom color because color by is being enabled
                if (viewModel.LineColor.IsDefaultColor != true)
                {
                    viewModel.LineColor.IsDefaultColor = true;
                }

                colorByValue = GetAnalysisResultValueByDate(dataFactory, variable, wellbore);
                // A missing value is treated as ColorByMin, so the wellbore gets the low end of
                // the color scale.
                lineColor = viewModel.DimensionsViewModel.ColorScale.GetColor(viewModel.ColorByMax, viewModel.ColorByMin, !double.IsNaN(colorByValue) ? colorByValue : viewModel.ColorByMin);
            }

            return lineColor;
        }

        private ContainerVariableViewModel SetupColorByVariable(GeoDeviationSeriesViewModel viewModel, AnalysisDataFactory dataFactory, DimensionsViewModel dimensions, bool isDateChangeOnly)
        {
            // Recomputes when nothing is cached, when the rebuild is not date-only, or when the
            // selected variable's string form differs from the cached one; on a date-only change
            // with the same variable, the previous range is kept.
            if (ColorByVariable == null || !isDateChangeOnly || ColorByVariable.ToString() != dimensions.ColorByVariable.ToString())
            {
                ColorByVariable = viewModel.GetSerializedContainerVariableViewModel(dimensions.ColorByVariable);
                dimensions.ColorByVariable?.Update(ColorByVariable);
                dimensions.ColorScale.VariableColor = ColorByVariable.SeriesLineColor.ToOfmColor();
                // The range is taken from the variable's data and becomes both the series min/max
                // used for coloring and the dimensions range shown to the user.
                var minMax = GetVariableDataMinMax(dataFactory, ColorByVariable);
                viewModel.ColorByMin = minMax.MinValue;
                viewModel.ColorByMax = minMax.MaxValue;
                dimensions.ColorByValueRange = new RangeDouble(minMax.MinValue, minMax.MaxValue);
            }
            return ColorByVariable;
        }

        private ContainerVariableViewModel SetupSizeByVariable(GeoDeviationSeriesViewModel viewModel, AnalysisDataFactory dataFactory, DimensionsViewModel dimensions, bool isDateChangeOnly)
        {
            // Same caching rule as SetupColorByVariable, applied to the size-by variable.
            if (SizeByVariable == null || !isDateChangeOnly || SizeByVariable.ToString() != dimensions.SizeByVariable.ToString())
            {
                SizeByVariable = viewModel.GetSerializedContainerVariableViewModel(dimensions.SizeByVariable);
                dimensions.SizeByVariable?.Update(SizeByVariable);
                // This range feeds the ratio in GetDeviationLineSize and the dimensions range
                // shown to the user.
                var minMax = GetVariableDataMinMax(dataFactory, SizeByVariable);
                viewModel.SizeByMin = minMax.MinValue;
                viewModel.SizeByMax = minMax.MaxValue;
                dimensions.SizeByValueRange = new RangeDouble(minMax.MinValue, minMax.MaxValue);
            }
            return SizeByVariable;
        }

        /// <summary>
        /// Builds a polyline with no points. The nested initializers assign into the existing
        /// ShapeViewModel and border objects rather than replacing them, so those objects must
        /// already exist on a new GeoPolyLine.
        /// </summary>
        private static GeoPolyLine AddNewGeoPolyLine(GeoDeviationSeriesViewModel viewModel, Wellbore wellbore, Color color, int thickness, string lineType, double colorByValue, string colorByCategory, double sizeByValue)
        {
            return new GeoPolyLine
            {
                ViewModel = viewModel,
                ShapeViewModel =
                {
                    Title = wellbore.Name,
                    BorderColor = { DefaultColor = color }, 
                    BorderThickness = { DefaultValue = thickness }, 
                    BorderType = { DefaultValue = lineType }, 
                },
                ColorByValue = colorByValue,
                SizeByValue = sizeByValue, 
                ColorByCategory = colorByCategory
            };
        }
        #endregion
    }
}
