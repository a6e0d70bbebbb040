/*
 * Builds the line-chart curves of a curve container. It turns the container's entities, or entity
 * pairs when a split-by category is set, into analysis-result lookups for the container variable,
 * then reuses or creates one curve view model per pair position. Each curve gets persisted
 * settings, entity and dimension styling, and a list of scatter items holding X, Y, color-range
 * and size-range values. Curves already in the container at the start are candidates for deletion;
 * each curve built or kept is struck off that list, and whatever remains is removed at the end.
 * GetCurrentEntities keeps the current entity in a field so a locked chart can go on showing it.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders
{
    /// <summary>
    /// This is the main class to create line chart series according to the container viewmodel settings,
    /// and builds the curve list of the curve container to data bind to chart series source. 
    /// </summary>
    public class LineCurveBuilder
    {
        /// <summary>
        /// Written by GetCurrentEntities. When called unlocked it follows the workspace's current
        /// entity; when locked and already set it keeps its value, so the chart stays on the entity
        /// it showed before the lock.
        /// </summary>
        Entity currentEntityBeforeLock;

        private static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }


        /// <summary>
        /// Marker size that shape-by-entity gives a curve whose marker size is 1 or less, so the
        /// entity shapes stay visible.
        /// </summary>
        private readonly double defaultShapeByPointSize = 4d;

        /// <summary>
        /// Rebuilds the container's curves. Curves are keyed in CurveViewModelDictionary by the
        /// pair's index in the entity-pair list, so the same index reuses the same view model on
        /// the next rebuild; key -1 holds the datum curve. Per pair it finds the results, creates
        /// or reuses the view model, applies the persisted model, sets colors and title, builds
        /// items and properties, and registers the curve; then it adds the datum curve and removes
        /// stale curves.
        /// </summary>
        public void LineCurveDataBuilder(GraphViewModelBase graphViewModel, AnalysisResults analysisResults, AnalysisDataOptions dataOptions, ICurveContainer curveContainer,
                                         bool isLog, IMultiChartViewModel chartViewModel, ChartXAxisType chartType, ContainerVariableViewModel xAxisVariable, IYAxisViewModel yAxisViewModel)
        {
            // Snapshot of the existing curves. UpdateCurveContainer removes from this list every
            // curve still in use, so what is left after the loop is deleted from the container.
            List<ICurveViewModel> curvesToDelete = curveContainer.GetCurves().ToList();
            // Any non-zero ElapsedTime option makes X the elapsed time instead of the sample date,
            // but only for curves without an X variable result.
            bool useElapsedTime = dataOptions.ElapsedTime != 0;
            List<EntityPair> entityPairs = GetLineChartEntityPairs(curveContainer);

            DimensionsViewModel dimensions = curveContainer.DimensionsViewModel;
            if (dimensions.IsSizeByVariableEnabled)
            {
                // The marker size scale is linear and spans the configured minimum and maximum
                // sizes; it is rebuilt only when size-by-variable is enabled.
                dimensions.SizeScale = new SizeScale()
                {
                    IsLogarithmic = false,
                    MaximumValue = dimensions.MaxSize,
                    MinimumValue = dimensions.MinSize,
                };
            }

            bool isColorByVariable = dimensions != null &&  dimensions.IsColorByVariableEnabled;
            bool isSizeByVariable = dimensions != null &&  dimensions.IsSizeByVariableEnabled;

            // Starts at -1 and is incremented at the top of the loop, so it equals the pair's
            // index even when the body exits early; a skipped pair still uses up its index.
            int i = -1;
            foreach (EntityPair entityPair in entityPairs)
            {
                i++;
                var result = analysisResults.Find(entityPair, curveContainer.ContainerVariable);

                if (result != null)
                {
					//get xAxis result based on variable view model
					AnalysisResult xAnalysisResult = null;
					// A date X variable is drawn from sample times, so only a non-date X variable
					// needs its own result; a pair lacking that result gets no curve at all.
					if (xAxisVariable != null && !xAxisVariable.IsDateVariable)
					{
						xAnalysisResult = analysisResults.Find(entityPair, xAxisVariable);

						if (xAnalysisResult == null)
						{
							continue;
						}
					}

				    // Each lookup yields null when no color-by or size-by variable is configured,
				    // and BuildLineItemSeries then leaves the color and size range values of the
				    // items unset.
				    AnalysisResult colorByresult = GetByVariableResult(analysisResults, entityPair, curveContainer.DimensionsViewModel.ColorByVariable);
                    AnalysisResult sizeByresult = GetByVariableResult(analysisResults, entityPair, curveContainer.DimensionsViewModel.SizeByVariable);
                    ICurveViewModel item;

                    // A new view model starts as a solid line of thickness 1 with no markers,
                    // colored by the entity color; these are set as custom values, not as
                    // defaults.
                    if (!curveContainer.CurveViewModelDictionary.TryGetValue(i, out item))
                    {
                        item = new LineCurveViewModel(result.EntityPair, curveContainer, yAxisViewModel.ChartType)
                        {
                            CurveSeriesType = CurveSeriesType.CrossPlot
                        };
                        item.LineThickness.CustomValue = 1;
                        item.LineType.CustomValue = OfmLineType.Solid.ToString();
                        Color color = GetEntityColor(curveContainer.DimensionsViewModel, result.EntityPair.Entity);
                        item.LineColor.CustomColor = color;
                        item.MarkerColor.CustomColor = color;
                        item.MarkerType.CustomValue = MarkerType.None.ToString();
                        curveContainer.CurveViewModelDictionary.Add(i, item);
                    }

                    // An index can map to a different pair once the entity list changes, so the
                    // identity fields are reassigned on every rebuild rather than only at
                    // creation.
                    if (item != null)
                    {
                        item.EntityPair = result.EntityPair;
                        item.Entity = result.EntityPair.Entity;
                        item.Parent = curveContainer;
                        item.IsCreatedWithCurrentEntity = entityPair.IsFromCurrent;
                        
                        //Update curveItem from persisted model
                        var curveModel = GetCurveModel(graphViewModel as IPersistCurve, ((IPersistableCurve)item).Key);

                        // Only when saved settings exist for this curve's key are they applied;
                        // the loop below then drops every other dictionary entry with the same Id,
                        // so that curve stays under this index alone.
                        if (curveModel != null)
                        {
                            ((LineCurveViewModel) item).UpdateModel(curveModel);

                            List<int> idToRemove = new List<int>(); // if curveViewModels has the same id as item, we must keep only item (that has the correct name ect...)
                            foreach (var curveViewModel in curveContainer.CurveViewModelDictionary)
                            {
                                if (curveViewModel.Key != i && curveViewModel.Value.Id == item.Id)
                                {
                                    idToRemove.Add(curveViewModel.Key);
                                }
                            }
                            foreach (var id in idToRemove)
                            {
                                curveContainer.CurveViewModelDictionary.Remove(id);
                            }
                        }
                        
                        // Only the default colors are reset here from the entity color; the custom
                        // colors set when the view model was created are not touched.
                        Color entityColor = GetEntityColor(curveContainer.DimensionsViewModel, item.Entity);
                        item.LineColor.DefaultColor = entityColor;
                        item.MarkerColor.DefaultColor = entityColor;
                        item.MarkerBorderColor.DefaultColor = entityColor;

                        // Example: entity "W1" and variable display name "Oil Rate" give "W1 Oil
                        // Rate"; for a line view model the chart type and the X variable name are
                        // then appended in parentheses as "(ChartType/XName)".
                        var analysisVariableName = result.EntityPair.Entity?.Name + ' ' + result.VariableViewModel.FullDisplayName;

                        if (item is LineCurveViewModel lineCurveViewModel)
                        {
                            lineCurveViewModel.ChartType = yAxisViewModel.ChartType;
                            item.DisplayTitle = $"{analysisVariableName} ({lineCurveViewModel.ChartType}/{lineCurveViewModel.Parent?.XAxisVariable?.VariableName})";
                        }
                        else
                        {
                            item.DisplayTitle = analysisVariableName;
                        }

                        // isEmpty comes back true unless at least one Y value is a number;
                        // CurveItems always receives a list, never null.
                        var curveItems = BuildLineItemSeries(item, dataOptions, isLog, result, xAnalysisResult, colorByresult, sizeByresult, useElapsedTime, out bool isEmpty);
                        item.CurveItems = curveItems.Count > 0 ? curveItems : new List<ScatterSeriesItem>();
                        item.IsEmpty = isEmpty;

                        UpdateCurveProperties(item, dimensions, isColorByVariable, isSizeByVariable);
                        // The curve is added to the container only when no curve with its CurveId
                        // was there; otherwise the existing one is just kept off the delete list.
                        UpdateCurveContainer(curveContainer, curvesToDelete, item);
                    }
                }
            }

            // The datum curve has no entity and is created once under key -1; passing it through
            // UpdateCurveContainer keeps it from being removed below.
            if (!curveContainer.CurveViewModelDictionary.TryGetValue(-1, out var datumCurveViewModel))
            {
                datumCurveViewModel = new LineCurveViewModel()
                {
                    CurveSeriesType = CurveSeriesType.Datum
                };
                curveContainer.CurveViewModelDictionary.Add(-1, datumCurveViewModel);
            }

            UpdateCurveContainer(curveContainer, curvesToDelete, datumCurveViewModel);

            // These curves matched no curve built in this pass by CurveId.
            foreach (var curveToDelete in curvesToDelete)
            {
                curveContainer.RemoveCurve(curveToDelete);
            }
        }

        /// <summary>
        /// Reads the saved curve settings for a curve key from the graph view model.
        /// </summary>
        private static IPersistableCurveModel GetCurveModel(IPersistCurve viewModel, string key)
        {
            return viewModel.GetPersistedCurveModel(key);
        }

        /// <summary>
        /// Matches by CurveId. On a match nothing is added, so the container keeps the instance it
        /// already holds with that id; with no match the given view model is added.
        /// </summary>
        private static void UpdateCurveContainer(ICurveContainer curveContainer, List<ICurveViewModel> curvesToDelete, ICurveViewModel curveViewModel)
        {
            var oldCurve = curvesToDelete.FirstOrDefault(c => c.CurveId == curveViewModel.CurveId);

            if (oldCurve == null)
            {
                curveContainer.AddCurve(curveViewModel);
            }
            else
            {
                curvesToDelete.Remove(oldCurve);
            }
        }

        /// <summary>
        /// Returns null without a lookup when no by-variable is set.
        /// </summary>
        private AnalysisResult GetByVariableResult(AnalysisResults analysisResults, EntityPair entityPair, ContainerVariableViewModel byVariable)
        {
            if (byVariable == null)
            {
                return null;
            }

            return analysisResults.Find(entityPair, byVariable);
        }

        /// <summary>
        /// Builds unique entity pairs. With a split-by category, each current entity yields one
        /// pair per related entity in that category as (related, current); otherwise each entity
        /// pairs with null. Pairs are de-duplicated on their ToString key, keeping the first, so
        /// IsFromCurrent comes from the first occurrence. The returned list decides the curve
        /// indices used by LineCurveDataBuilder.
        /// </summary>
        public List<EntityPair> GetLineChartEntityPairs(ICurveContainer curveContainer)
        {
            Dictionary<string, EntityPair> pairs = new Dictionary<string, EntityPair>();

            EntityIdentifierViewModel splitByCategory = curveContainer.SplitByCategory;

            if (splitByCategory != null && splitByCategory.CategoryType != CategoryType.None)
            {
                foreach (var currentEntity in GetCurrentEntities(curveContainer))
                {
                    if (currentEntity == null)
                    {
                        continue;
                    }

                    var relatedEntities = WorkspaceService.GetRelatedEntities(currentEntity.Entity, splitByCategory.CategoryType, splitByCategory.CategoryValueName, true);

                    foreach (var entity in relatedEntities)
                    {
                        var pair = new EntityPair(entity, currentEntity.Entity) {IsFromCurrent = currentEntity.IsCurrent};

                        string key = pair.ToString();
                        if (!pairs.ContainsKey(key))
                        {
                            pairs.Add(key, pair);
                        }
                    }
                }
            }
            else
            {
                foreach (var currentEntity in GetCurrentEntities(curveContainer))
                {
                    var pair = new EntityPair(currentEntity.Entity, null) { IsFromCurrent = currentEntity.IsCurrent };

                    string key = pair.ToString();
                    if (!pairs.ContainsKey(key))
                    {
                        pairs.Add(key, pair);
                    }
                }
            }

            return pairs.Values.ToList();
        }

        /// <summary>
        /// Get legend title (will not display unit)
        /// </summary>
        public List<string> GetLineChartEntityNames(ICurveContainer curveContainer)
        {
            // Walks the same entities as GetLineChartEntityPairs but keeps duplicates, so the name
            // list can be longer than the pair list when an entity appears twice.
            List<string> names = new List<string>();

            EntityIdentifierViewModel splitByCategory = curveContainer.SplitByCategory;

            if (splitByCategory != null && splitByCategory.CategoryType != CategoryType.None)
            {
                foreach (var currentEntity in GetCurrentEntities(curveContainer))
                {
                    if (currentEntity == null)
                    {
                        continue;
                    }

                    var relatedEntities = WorkspaceService.GetRelatedEntities(currentEntity.Entity, splitByCategory.CategoryType, splitByCategory.CategoryValueName, true);

                    foreach (var entity in relatedEntities)
                    {
                        names.Add(entity.Name);
                    }
                }
            }
            else
            {
                foreach (var currentEntity in GetCurrentEntities(curveContainer))
                {
                    names.Add(currentEntity.Entity.Name);
                }
            }

            return names;
        }

        /// <summary>
        /// Resolves the container's entity identifiers into entities, returning an empty list when
        /// the container variable is not valid. A current-entity identifier gives the remembered
        /// current entity flagged true; an identifier with no name but a category gives every
        /// entity of that category; a named identifier is looked up under the current filter, and a
        /// name that finds nothing adds no entry.
        /// </summary>
        public List<EntityData> GetCurrentEntities(ICurveContainer container, bool isLocked = false)
        {
            List<EntityData> entityDatas = new List<EntityData>();

            if (!container.ContainerVariable.IsValid())
            {
                return entityDatas;
            }

            Entity filter = WorkspaceService.GetCurrentFilter();
            Entity currentEntity = OfmServices.WorkspaceFacade?.GetCurrentEntity();

            foreach (EntityIdentifierViewModel entityIdentifier in container.EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (entityIdentifier.IsCurrentEntity)
                {
                    // Unlocked, the field is overwritten on every call; locked, it is filled only
                    // if nothing was remembered yet.
                    if (!isLocked || currentEntityBeforeLock == null)
                    {
                        currentEntityBeforeLock = currentEntity;
                    }

                    // With no current entity and nothing remembered, the current-entity identifier
                    // adds no entry.
                    if (currentEntityBeforeLock != null)
                    {
                        entityDatas.Add(new EntityData(currentEntityBeforeLock, true));
                    }
                }
                else if (string.IsNullOrEmpty(entityIdentifier.EntityName))
                {
                    //Add all entities from Category in entity identifier
                    if (entityIdentifier.CategoryType != CategoryType.None)
                    {
                        var entitiesInCategory = WorkspaceService.GetEntitiesForCategory(entityIdentifier.CategoryType, entityIdentifier.CategoryValueName, true).ToList();
                        foreach (var entity in entitiesInCategory)
                        {
                            entityDatas.Add(new EntityData(entity, false));
                        }
                    }
                }
                else
                {
                    Entity targetEntity = WorkspaceService.GetEntityFromName(filter, entityIdentifier.EntityName, entityIdentifier.CategoryValueName);

                    if (targetEntity != null)
                    {
                        entityDatas.Add(new EntityData(targetEntity, false));
                    }
                }
            }

            return entityDatas;
        }

        /// <summary>
        /// First copies the container variable's line and marker styling into every setting still
        /// on its default, then applies the dimension overrides. The Lock flags at the end tell the
        /// curve which defaults the dimensions now drive. Nothing changes when the curve has no
        /// container variable or dimensions is null.
        /// </summary>
        public void UpdateCurveProperties(ICurveViewModel curve, DimensionsViewModel dimensions, bool isColorByVariable, bool isSizeByVariable)
        {
            ContainerVariableViewModel containerVariable = curve?.ContainerVariable;

            if (containerVariable == null)
                return;

            if (dimensions == null)
                return;

            bool isColorByEntity = false;
            bool isShapeByEntity = false;
            bool isSizeByEntity = false;

            // A setting the user has customized is not on its default, so it is kept.
            if (curve.LineThickness.IsDefaultValue)
            {
                curve.LineThickness.DefaultValue = containerVariable.SeriesLineThickness;
            }

            if (curve.LineType.IsDefaultValue)
            {
                curve.LineType.DefaultValue = containerVariable.SeriesLineType.ToString();
            }

            if (curve.MarkerSize.IsDefaultValue)
            {
                curve.MarkerSize.DefaultValue = containerVariable.SeriesPointSize;
            }

            if (curve.MarkerType.IsDefaultValue)
            {
                curve.MarkerType.DefaultValue = containerVariable.SeriesPointType.ToOfmPointType().ToString();
            }

            // Shape-by-entity resets the marker type to its default and derives that default from
            // the entity's shape; a marker size of 1 or less is raised to 4 first.
            if (dimensions.IsShapeByEntityEnabled)
            {
                isShapeByEntity = true;
                curve.MarkerType.IsDefaultValue = true;

                if (curve.MarkerSize.Value <= 1)
                {
                    curve.MarkerSize.Value = this.defaultShapeByPointSize;
                }

                curve.MarkerType.DefaultValue = curve.EntityPair.Entity.ToShape().ToString();
            }

            // NOTE: Entity by Marker Color overrides Variable Marker Color
            // NOTE: Entity by Line Color overrides Variable Line Color
            if (dimensions.IsColorByEntityEnabled)  //entity override
            {
                isColorByEntity = true;
                curve.LineColor.IsDefaultColor = true;
                curve.MarkerColor.IsDefaultColor = true;

                Color color = curve.EntityPair.Entity.ToDimensionsColor(dimensions);

                curve.LineColor.DefaultColor = color;
                curve.MarkerColor.DefaultColor = color;
                curve.MarkerBorderColor.DefaultColor = color;

            }
            else if (dimensions.IsColorByVariableEnabled)
            {
                // Color-by-variable keeps the line in the container variable's color while markers
                // and borders take the color-by variable's line color, which also becomes the
                // color scale's base color. IsColoredByRange lets points be colored by their range
                // value, and setting isColorByEntity locks the default color here as well.
                isColorByEntity = true;
                curve.MarkerColor.IsDefaultColor = true;
                curve.MarkerBorderColor.IsDefaultColor = true;
                curve.IsColoredByRange = true;
                var varColor = dimensions.ColorByVariable.SeriesLineColor;
                curve.LineColor.DefaultColor = containerVariable.SeriesLineColor;
                curve.MarkerColor.DefaultColor = varColor;
                curve.MarkerBorderColor.DefaultColor = varColor;
                dimensions.ColorScale.VariableColor = varColor.ToOfmColor();
            }
            else
            {
                // With no dimension coloring, line, marker and border all take the container
                // variable's line color.
                Color color = containerVariable.SeriesLineColor;
                curve.LineColor.DefaultColor = color;
                curve.MarkerColor.DefaultColor = color;
                curve.MarkerBorderColor.DefaultColor = color;
            }

            if (dimensions.IsSizeByVariableEnabled)
            {
                curve.MarkerSize.IsDefaultValue = true;
                //set to a non-zero value so that non-zero values get shown for some UI like Data Nav Active Variables and Curve Series Line (list). 
                //It will be overridden in Size() method
                curve.MarkerSize.Value = double.NaN; 
                // Locks the default marker size, since the size-by-variable scale now sets it.
                isSizeByEntity = true;
            }

            // Each flag is true only when the matching dimension override above was applied.
            curve.LockDefaultColor = isColorByEntity;
            curve.LockDefaultShape = isShapeByEntity;
            curve.LockDefaultSize = isSizeByEntity;
        }

        /// <summary>
        /// XValue and YValue are OA dates for DateTime axis. We need the raw values from the analysis result so that we can bind to the UI.
        /// One reason is so that we can show the correct value in the hit-testing.
        /// </summary>
        private static List<ScatterSeriesItem> BuildLineItemSeries(ICurveViewModel curve, AnalysisDataOptions dataOptions, bool isLog, AnalysisResult yAxisResult, AnalysisResult xAxisResult,
                                                                   AnalysisResult colorByResult, AnalysisResult sizeByResult, bool useElapsedTime, out bool isEmpty)
        {
            // Returns an empty list with isEmpty true when the Y result is missing or either axis
            // holds string or unit-schematic values, as these cannot be plotted as numbers.
            List<ScatterSeriesItem> items = new List<ScatterSeriesItem>();

            if (yAxisResult == null || yAxisResult.TypeCode == ResultValueTypeCode.String || (xAxisResult != null && xAxisResult.TypeCode == ResultValueTypeCode.String) ||
                yAxisResult.TypeCode == ResultValueTypeCode.UnitSchematic || (xAxisResult != null && xAxisResult.TypeCode == ResultValueTypeCode.UnitSchematic))
            {
                isEmpty = true;
                return items;
            }

            Entity entity = yAxisResult.EntityPair.Entity;
            string entityName = WorkspaceService.GetEntityDisplayName(entity);         
            // Starts true and turns false at the first Y value that is not NaN; an empty list
            // returned below leaves it true.
            isEmpty = true;

            //indicate whether this is empty when the result is excluded in ui data
            DimensionsViewModel dimensions = curve.Parent.DimensionsViewModel;
            // Without dimensions no items are built and the curve counts as empty.
            if (dimensions == null)
            {
                return items;
            }

            // Color-by and size-by need both the option on and a result found; their range bounds
            // fall back to 0 when no value range is set.
            bool isColorByVariable = dimensions.IsColorByVariableEnabled && colorByResult != null;
            double colorByMin = isColorByVariable && dimensions.ColorByValueRange != null ? dimensions.ColorByValueRange.MinValue : 0;
            double colorByMax = isColorByVariable && dimensions.ColorByValueRange != null ? dimensions.ColorByValueRange.MaxValue : 0;

            bool isSizeByVariable = dimensions.IsSizeByVariableEnabled && sizeByResult != null;
            double sizeByMin = isSizeByVariable && dimensions.SizeByValueRange != null ? dimensions.SizeByValueRange.MinValue : 0;
            double sizeByMax = isSizeByVariable && dimensions.SizeByValueRange != null ? dimensions.SizeByValueRange.MaxValue : 0;

            if (yAxisResult.SampleTimes.Count == 0)
            {
                return items;
            }

            // NOTE: check dimensions options at the top instead of checking individual curves
            //    Because entity color categories are generated from all curves not the individual.
            bool isColorByEntity = dimensions.IsColorByEntityEnabled;
            bool isShapeByEntity = dimensions.IsShapeByEntityEnabled;

            Entity colorByEntity = null;
            Entity shapeByEntity = null;

            // Takes the first related entity in the color-by category; it is used only to name the
            // item's color group.
            if (isColorByEntity && dimensions.ColorByCategory != null)
            {
                colorByEntity = LineChartControl.DataChartControl.WorkspaceService.GetRelatedEntities(entity, dimensions.ColorByCategory.CategoryType, dimensions.ColorByCategory.EntityIdentifier.CategoryValueName, false).FirstOrDefault();
            }

            if (isShapeByEntity && dimensions.ShapeByCategory != null)
            {
                shapeByEntity = LineChartControl.DataChartControl.WorkspaceService.GetRelatedEntities(entity, dimensions.ShapeByCategory.CategoryType, dimensions.ShapeByCategory.EntityIdentifier.CategoryValueName, false).FirstOrDefault();
            }
            //indicate the xAxisResult is not varible result as if choose DateGrouping
            bool isNotVariableResult = xAxisResult != null && xAxisResult.VariableViewModel.IsVariableTypeDate && !xAxisResult.VariableViewModel.IsDateVariable;
            // For a date-grouped X result the count comes from the X values, otherwise from the Y
            // sample times. The loop reads index i from the Y values, elapsed times, X values and
            // by-variable values alike, so each must hold at least this many entries.
            int resultNumber = isNotVariableResult ? xAxisResult.ValuesAsObjects.Count : yAxisResult.SampleTimes.Count;

            for (int i = 0; i < resultNumber; i++)
            {
                var dateTime = yAxisResult.SampleTimes[i];
                double yValue = (double)yAxisResult.ValuesAsObjects[i];
                double elapsedtimeVal = yAxisResult.ElapsedTime[i];
                // A log axis cannot show zero, so a zero Y becomes NaN; for example 0 becomes NaN
                // while 0.5 is kept.
                if (isLog && MathUtility.IsEqual(yValue, 0))
                {
                    yValue = double.NaN;
                }

                if (isEmpty && !double.IsNaN(yValue))
                {
                    isEmpty = false;
                }

                // A sample dated DateTime.MinValue is skipped, but its Y value has already counted
                // toward isEmpty above.
                if (dateTime == DateTime.MinValue)
                {
                    continue;
                }

                double xValue;

                // X is the X variable's value when there is one; under date grouping that value is
                // an OFM date number turned into an OA date, keeping the raw number if the
                // conversion throws. Without an X result, X is the elapsed time or the sample date
                // as an OA date.
                if (xAxisResult != null)
                {
                    xValue = (double)xAxisResult.ValuesAsObjects[i];
                    if (isNotVariableResult)
                    {
                        double xValueBak = xValue;
                        try
                        {
                            if (!double.IsNaN(xValue))
                            {
                                xValue = DateUtilities.OfmDateToDateTime(xValue).ToOADate();
                            }
                        }
                        catch
                        {
                            xValue = xValueBak;
                        }
                    }
                }
                else
                {
                    xValue = useElapsedTime ? elapsedtimeVal : dateTime.ToOADate();
                }

                // Color and point type start fixed; the dimension options below only add group
                // names and range values.
                var item = new ScatterSeriesItem()
                {
                    XValue = xValue,
                    YValue = yValue,
                    Date = dateTime,
                    Entity = entity,
                    DateGroupBy = dataOptions.GroupBy,
                    DisplayEntityName = entityName,
                    Color = Colors.CornflowerBlue,
                    PointType = OfmPointType.Circle
                };

                if (isColorByEntity)
                {
                    item.DisplayEntityName = entityName;
                    // Falls back to the entity's display name when no related entity was found or
                    // its target is a Pattern.
                    item.ColorByName = colorByEntity == null || colorByEntity?.Target is Pattern ? entityName : colorByEntity.Name;
                }

                if (isShapeByEntity)
                {
                    item.DisplayEntityName = entityName;
                    item.ShapeByName = shapeByEntity == null || shapeByEntity?.Target is Pattern ? entityName : shapeByEntity.Name;
                }

                // A DateTime value is turned into an OA date so it can be ranged like any number;
                // the range value is a 0 to 100 position from GetLinearSize.
                if (isColorByVariable && colorByResult.ValuesAsObjects.Count > 0)
                {
                    double colorByValue;

                    if (colorByResult.ValuesAsObjects[i] is DateTime)
                        colorByValue = ((DateTime) colorByResult.ValuesAsObjects[i]).ToOADate();
                    else
                        colorByValue = (double) colorByResult.ValuesAsObjects[i];

                    item.ColorByValue = colorByValue;
                    // Example: min 10, max 50 and value 30 give a range value of 50.
                    item.ColorByRangeValue = GetLinearSize(colorByMin, colorByMax, colorByValue);
                }

                if (isSizeByVariable && sizeByResult.ValuesAsObjects.Count > 0)
                {
                    double sizeByValue;

                    if (sizeByResult.ValuesAsObjects[i] is DateTime)
                        sizeByValue = ((DateTime) sizeByResult.ValuesAsObjects[i]).ToOADate();
                    else
                        sizeByValue = (double) sizeByResult.ValuesAsObjects[i];

                    item.RadiusValue = sizeByValue;
                    item.RadiusRangeValue = GetLinearSize(sizeByMin, sizeByMax, sizeByValue);
                }

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// ChartSize and Color use linear Interpolation.
        /// </summary>
        internal static double GetLinearSize(double min, double max, double value)
        {
            // Maps value onto 0 to 100 between min and max. A value at or below min, NaN or
            // infinite gives 0; a value at or above max gives 100. A negative min shifts all three
            // by its size: min -10, max 10, value 0 become 0, 20 and 10, giving 50.
            if (value <= min || double.IsNaN(value) || double.IsInfinity((value)))
            {
                return 0;
            }

            if (value >= max)
            {
                return 100;
            }

            if (min < 0)
            {
                max += Math.Abs(min);
                value += Math.Abs(min);
                min = 0;
            }

            return (value - min) * 100 / (max - min);
        }

        public static Color GetEntityColor(DimensionsViewModel dimensions, Entity entity)
        {
            // A color-by category set to none makes every entity gray.
            if (dimensions.ColorByCategory != null && dimensions.ColorByCategory.IsNone())
            {
                return Colors.Gray;
            }

            // When a color-by category is set and the entity is not itself of that category, the
            // color comes from the first related entity of that category in name order; otherwise
            // it comes from the entity itself, via the workspace's entity color.
            Entity colorByEntity = entity;
            var entityIdentifier = entity.ToEntityIdentifier();

            // if colorby category specified try to get the entities first
            if (dimensions.ColorByCategory != null && entityIdentifier.CategoryValueName != dimensions.ColorByCategory.CategoryValueName)
            {
                colorByEntity = WorkspaceService.GetRelatedEntities(entity, dimensions.ColorByCategory.CategoryType, dimensions.ColorByCategory.CategoryValueName, false).OrderBy(x => x.Name).FirstOrDefault();
            }

            return WorkspaceService.EntityColor(colorByEntity).ToColor();
        }


    }
}
