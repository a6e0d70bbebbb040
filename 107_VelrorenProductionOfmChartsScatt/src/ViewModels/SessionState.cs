/*
 * Builds and holds the data behind a scatter (bubble) chart: the X and Y variables with optional
 * color-by and size-by variables, the analysis results fetched for the entities of a split-by
 * category, the axis ranges, and a time history for each plotted entity. The constructor does all
 * the loading. It tags and collects the variables and resolves the color-by and shape-by category
 * entities. GetResultsFor then fetches results into a ScatterSeriesDataContainer, SetRanges sets
 * the ranges, and GetCurveList is called at the last date to seed HistoryDictionary. When a
 * color-by or shape-by category is chosen, GetCurveList goes through GetListForColorAndShapeBy,
 * whose two Build methods write colors, shapes and names onto the shared ScatterSeriesItem objects
 * and refill the colored and shaped entity sets later copied to the dimensions view model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

// ReSharper disable CompareOfFloatsByEqualityOperator
// ReSharper disable once CheckNamespace
namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    public class SessionState : ViewModelBase
    {
        /// <summary>
        /// Ordered Y, then X, then the color-by and size-by variables when the dimensions supply
        /// valid ones; SetRanges and GetCurveList tell them apart only by the ViewModelVariableType
        /// tag set on each.
        /// </summary>
        internal List<ContainerVariableViewModel> variables = new List<ContainerVariableViewModel>();
        /// <summary>
        /// Built by GetResultsFor and left null when the facade is missing, an axis variable is
        /// invalid, no split-by name is set, no entities are found or the cache returns nothing;
        /// GetCurveList and GetEntityTimeHistory check for that.
        /// </summary>
        internal ScatterSeriesDataContainer ScatterSeries;
        /// <summary>
        /// Results keyed by (split-by category name, variable FullDisplayName); every fetched
        /// result is appended, so a dictionary passed into the constructor is filled in place and
        /// shared with the caller.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, IList<AnalysisResult>> _entityResultDict = new Dictionary<Tuple<string, string>, IList<AnalysisResult>>();
        /// <summary>
        /// Color-by entities that matched at least one plotted point in the last
        /// BuildColorByDictionary pass; read out as view models through ColoredByEntities.
        /// </summary>
        internal HashSet<Entity> _coloredByEntities = new HashSet<Entity>();
        internal string _splityByCategoryName = String.Empty;
        private RangeDouble _xValueRange;
        private RangeDouble _yValueRange;

        /// <summary>
        /// Entities of the color-by category, recomputed whenever ColorByCategoryName is set;
        /// BuildColorByDictionary walks them.
        /// </summary>
        internal IEnumerable<Entity> _colorByEntities = new List<Entity>();
        /// <summary>
        /// Entities of the shape-by category, recomputed whenever ShapeByCategoryName is set;
        /// BuildShapeByDictionary walks them.
        /// </summary>
        private IEnumerable<Entity> _shapeByEntities = new List<Entity>();
        private List<DateTime> dateRange;
        internal readonly DimensionsViewModel _dimensions;

        /// <summary>
        /// Time history per entity name, ordered by date, for each item plotted at the last date of
        /// DateRange; empty when there are no dates and null when the constructor returns early.
        /// </summary>
        internal Dictionary<string, List<ScatterSeriesItem>> HistoryDictionary { get; set; }

        /// <summary>
        /// A name of "None" counts as no selection, the same rule GetEntitiesForCategoryName
        /// applies.
        /// </summary>
        internal bool IsColorByCategorySelected
        {
            get { return !String.IsNullOrEmpty(ColorByCategoryName) && !"None".Equals(ColorByCategoryName); }
        }

        internal string ColorByCategoryName
        {
            get { return GetValue<string>("ColorByCategoryName"); }
            // Setting the name also re-resolves _colorByEntities through the workspace facade, so
            // a facade must be in place before this setter runs.
            set { SetValue(value, "ColorByCategoryName"); _colorByEntities = GetEntitiesForCategoryName(value); }
        }

        internal bool IsShapeByCategorySelected
        {
            get { return !String.IsNullOrEmpty(ShapeByCategoryName) && !"None".Equals(ShapeByCategoryName); }
        }

        internal string ShapeByCategoryName
        {
            get { return GetValue<string>("ShapeByCategoryName"); }
            set { SetValue(value, "ShapeByCategoryName"); _shapeByEntities = GetEntitiesForCategoryName(value); }
        }

        public RangeDouble XValueRange
        {
            get { return _xValueRange; }
            internal set { Set(ref _xValueRange, value, "XValueRange"); }
        }

        public RangeDouble YValueRange
        {
            get { return _yValueRange; }
            internal set { Set(ref _yValueRange, value, "YValueRange"); }
        }

        [SuppressMessage("ReSharper", "EnumerableCannotBeNull")]
        public IEnumerable<Entity> Entities { get; }

        /// <summary>
        /// Sorted plot dates with DateTime.MinValue entries removed; the setter raises the change
        /// notification on every assignment, even for the same list.
        /// </summary>
        public List<DateTime> DateRange
        {
            get
            {
                return dateRange;
            }

            set
            {
                dateRange = value;
                OnPropertyChanged("DateRange");
            }
        }

        /// <summary>
        /// Each read builds a new list of new EntityViewModel wrappers, so callers get a snapshot
        /// of _coloredByEntities rather than a live view.
        /// </summary>
        public List<EntityViewModel> ColoredByEntities
        {
            get
            {
                if (_coloredByEntities == null)
                {
                    return new List<EntityViewModel>();
                }

                return _coloredByEntities.Select(x => new EntityViewModel(x)).ToList();
            }
        }

        /// <summary>
        /// Pairs of shape-by entity and the point type it was given, refilled by
        /// BuildShapeByDictionary; as a set of tuples it holds each pair once.
        /// </summary>
        public HashSet<Tuple<Entity, OfmPointType>> ShapedByEntities { get; }

        public SessionState(IAnalysisDataOptions options, ContainerVariableViewModel yVariable,
            ContainerVariableViewModel xVariable, DimensionsViewModel dimensions, string splitBycategoryName,
            bool isXLog, bool isYLog, Dictionary<Tuple<string, string>, IList<AnalysisResult>> entityResultDict = null)
        {
            if (entityResultDict != null)
            {
                _entityResultDict = entityResultDict;
            }

            // Without a workspace facade nothing is loaded: variables stay empty and
            // ShapedByEntities, Entities and HistoryDictionary stay null. This return must come
            // before the category name setters below, which call the facade.
            if (OfmServices.WorkspaceFacade == null)
            {
                return;
            }

            // These tags are what SetRanges uses to route each variable's range to the right axis.
            yVariable.ViewModelVariableType = ViewModelVariableType.Y;
            xVariable.ViewModelVariableType = ViewModelVariableType.X;
            yVariable.IsLog = isYLog;
            xVariable.IsLog = isXLog;

            variables.Add(yVariable);
            variables.Add(xVariable);

            _splityByCategoryName = splitBycategoryName;
            _dimensions = dimensions;

            // May be null if only doing split by
            if (_dimensions != null)
            {
                if (_dimensions.ColorByVariable.IsValid())
                {
                    var colorByVariable = _dimensions.ColorByVariable;
                    colorByVariable.ViewModelVariableType = ViewModelVariableType.ColorBy;
                    variables.Add(colorByVariable);
                }

                if (_dimensions.SizeByVariable.IsValid())
                {
                    var sizeByVariable = _dimensions.SizeByVariable;
                    sizeByVariable.ViewModelVariableType = ViewModelVariableType.SizeBy;
                    variables.Add(sizeByVariable);
                }

                // The setters resolve the shape-by and color-by entity lists; a missing category
                // gives a null name, which resolves to an empty list.
                ShapeByCategoryName = _dimensions.ShapeByCategory?.CategoryValueName;
                ColorByCategoryName = _dimensions.ColorByCategory?.CategoryValueName;
            }

            ShapedByEntities = new HashSet<Tuple<Entity, OfmPointType>>();

            // With an invalid axis variable no data is fetched, and both axes fall back to 0 to
            // 100.
            if (!xVariable.IsValid() || !yVariable.IsValid())
            {
                XValueRange = new RangeDouble(0, 100);
                YValueRange = new RangeDouble(0, 100);
            }
            else
            {
                // Entities come from the split-by category; an empty or "None" name yields none,
                // so nothing is fetched.
                Entities = GetEntitiesForCategoryName(_splityByCategoryName).ToList();

                if (Entities != null && Entities.Any())
                {
                    PopulateDictionary(options, Entities);
                    // Sorting ascending makes the last entry the latest date; DateRange stays null
                    // when ScatterSeries was not built.
                    DateRange = ScatterSeries?.DateTimes
                        .Where(x => !x.Equals(DateTime.MinValue))
                        .OrderBy(x => x)
                        .ToList();
                }
            }

            HistoryDictionary = new Dictionary<string, List<ScatterSeriesItem>>();
            if (DateRange != null)
            {
                // The curves at the latest date seed the history, one sorted time history per
                // plotted item under its entity name. For an empty DateRange, LastOrDefault gives
                // DateTime.MinValue. The options object is passed as a BubblePlotViewModel, whose
                // PointType is the default point shape.
                var curveList = GetCurveList(options as BubblePlotViewModel, DateRange.LastOrDefault());
                foreach (var list in curveList)
                {
                    foreach (var item in list)
                    {
                        var orderedList = GetEntityTimeHistory(item).OrderBy(x => x.Date).ToList();
                        HistoryDictionary.Add(item.Entity.Name, orderedList);
                    }
                }
            }
        }

        /// <summary>
        /// Empty, null or "None" give an empty list without calling the facade; otherwise the
        /// category type is inferred from the name and the facade is queried with it.
        /// </summary>
        private IEnumerable<Entity> GetEntitiesForCategoryName(string categoryName)
        {
            if (string.IsNullOrEmpty(categoryName) || categoryName == "None")
            {
                return new List<Entity>();
            }

            var categoryType = GetCategoryTypeFromCategoryName(categoryName);
            return OfmServices.WorkspaceFacade.GetEntitiesForCategory(categoryType, categoryName, true);
        }

        /// <summary>
        /// Matches exact names, counts any name starting with "Pattern" as a pattern category, and
        /// treats every other name as a pad category; for example "Pattern 2" gives Pattern and
        /// "North" gives Pad.
        /// </summary>
        internal CategoryType GetCategoryTypeFromCategoryName(string categoryName)
        {
            switch (categoryName)
            {
                case "Completion":
                    return CategoryType.Completion;
                case "Wellbore":
                    return CategoryType.Wellbore;
                case var catName when catName.StartsWith("Pattern"):
                    return CategoryType.Pattern;
                case "FilterArchive":
                    return CategoryType.Filter;
                default:
                    return CategoryType.Pad;
            }
        }

        /// <summary>
        /// Without a split-by name nothing is fetched, so ScatterSeries stays null and the ranges
        /// are left as they were; ranges are set only when GetResultsFor succeeds.
        /// </summary>
        private void PopulateDictionary(IAnalysisDataOptions options, IEnumerable<Entity> entityList)
        {
            var entities = entityList.ToList();

            if (String.IsNullOrEmpty(_splityByCategoryName))
            {
                return;
            }

            if (GetResultsFor(options, entities, variables))
            {
                SetRanges();
            }
        }

        /// <summary>
        /// Compares the ToString text of the result's variable with that of each session variable,
        /// so one result can feed several variables, such as one variable used both as Y and as
        /// color-by; a null result gives an empty list.
        /// </summary>
        internal IList<ContainerVariableViewModel> ResultToContainerVariable(AnalysisResult result)
        {
            var matchingVariables = new List<ContainerVariableViewModel>();

            if (result == null)
            {
                return matchingVariables;
            }

            var resultVariableViewModelString = result.VariableViewModel.ToString();

            foreach (var variable in variables)
            {
                if (variable != null && resultVariableViewModelString == variable.ToString())
                {
                    matchingVariables.Add(variable);
                }
            }

            return matchingVariables;
        }

        private bool GetResultsFor(IAnalysisDataOptions options, List<Entity> entities, List<ContainerVariableViewModel> cVariables)
        {
            // Every variable gets an empty list up front, so each reaches the container even when
            // no result matches it.
            Dictionary<ContainerVariableViewModel, List<AnalysisResult>> cvariableResultDictionary = new Dictionary<ContainerVariableViewModel, List<AnalysisResult>>();
            foreach (var variable in cVariables)
            {
                cvariableResultDictionary.Add(variable, new List<AnalysisResult>());
            }

            if (cVariables.Count > 0)
            {
                // Each entity goes to the cache as a pair whose second member is null.
                List<EntityPair> ep = new List<EntityPair>();
                foreach (var ent in entities)
                {
                    ep.Add(new EntityPair(ent, null));
                }

                // A single cache call fetches and merges results for all entities and variables
                // with the chart's data options; a null result returns false without replacing
                // ScatterSeries.
                var result =
                    AnalysisDataCache.Instance.GetAndMergeResultsFor(ep, cVariables,
                        options.DataOptions);

                if (result == null)
                {
                    return false;
                }

                // Each result is filed under every matching variable, both in the shared results
                // dictionary and in the per-variable lists handed to the container.
                foreach (var keyValuePair in result.Results())
                {
                    var containervariablelist = ResultToContainerVariable(keyValuePair.Value);
                    foreach (var variable in containervariablelist)
                    {
                        var keyTuple = Tuple.Create(_splityByCategoryName, variable.FullDisplayName);
                        if (!_entityResultDict.ContainsKey(keyTuple))
                        {
                            _entityResultDict.Add(keyTuple, new List<AnalysisResult>());
                        }
                        _entityResultDict[keyTuple].Add(keyValuePair.Value);

                        cvariableResultDictionary[variable].Add(keyValuePair.Value);
                    }
                }
            }

            ScatterSeries = new ScatterSeriesDataContainer(cvariableResultDictionary);
            return true;
        }

        /// <summary>
        /// Walks the container's Variables and VariableRanges in parallel by index. Axis ranges
        /// equal to RangeDouble.DefaultRange become 0 to 100, while color-by and size-by ranges go
        /// to the dimensions unchanged. The constructor adds those two variable types only when
        /// dimensions exist, so _dimensions is set whenever they appear.
        /// </summary>
        internal void SetRanges()
        {
            for (var i = 0; i < ScatterSeries.Variables.Length; i++)
            {
                var cVariable = ScatterSeries.Variables[i];
                var range = ScatterSeries.VariableRanges[i];

                if (cVariable.ViewModelVariableType == ViewModelVariableType.X)
                {
                    XValueRange = range.Equals(RangeDouble.DefaultRange) ? new RangeDouble(0, 100) : range;
                }
                else if (cVariable.ViewModelVariableType == ViewModelVariableType.Y)
                {
                    YValueRange = range.Equals(RangeDouble.DefaultRange) ? new RangeDouble(0, 100) : range;
                }
                else if (cVariable.ViewModelVariableType == ViewModelVariableType.ColorBy)
                {
                    _dimensions.ColorByValueRange = range;
                }
                else if (cVariable.ViewModelVariableType == ViewModelVariableType.SizeBy)
                {
                    _dimensions.SizeByValueRange = range;
                }
            }
        }

        /// <summary>
        /// Builds the curves for one date. A color or shape category gives one curve per shape and
        /// color name pair; otherwise a split-by name gives a single curve of all points. The list
        /// is empty when there is no series, no items at that date, or neither kind of selection.
        /// </summary>
        public List<ScatterSeriesItemList> GetCurveList(BubblePlotViewModel viewModel, DateTime currentDate)
        {
            var curveListinDate = new List<ScatterSeriesItemList>();
            // CornflowerBlue is the series color wherever no color-by variable or category
            // supplies one.
            var seriesColor = Colors.CornflowerBlue;

            if (ScatterSeries != null && ScatterSeries.TryGetPlotItemsAtTime(currentDate, out var dictValues))
            {
                List<ScatterSeriesItem> dictList = dictValues.Values.ToList();

                if (IsShapeByCategorySelected || IsColorByCategorySelected)
                {
                    curveListinDate.AddRange(GetListForColorAndShapeBy(dictValues));

                    if (!IsShapeByCategorySelected)
                    {
                        // if only one level of color by is selected, the shape should take the default point from ui
                        foreach (var c in curveListinDate)
                        {
                            c.PointType = viewModel.PointType.ToString();
                        }
                    }
                    if (!IsColorByCategorySelected)
                    {
                        // if only one level of shape by is selected, the color should take the default color from ui
                        foreach (var c in curveListinDate)
                        {
                            c.SeriesColor = new SolidColorBrush(seriesColor);
                        }
                    }
                }
                else if (!String.IsNullOrEmpty(_splityByCategoryName))
                {
                    // The color-by variable's line color, when there is one, replaces the default
                    // for the single curve.
                    var colorByVariable = variables.SingleOrDefault(x => x.ViewModelVariableType == ViewModelVariableType.ColorBy);
                    if (colorByVariable != null)
                    {
                        var colorByVariableColor = colorByVariable.SeriesLineColor;
                        seriesColor = colorByVariableColor.ToOfmColor().ToColor();
                    }

                    // PointSize is NaN when a size-by variable exists and 8.0 otherwise; without
                    // dimensions the curve takes the default ranges and no range coloring.
                    ScatterSeriesItemList curve = new ScatterSeriesItemList(dictList)
                    {
                        SeriesColor = new SolidColorBrush(seriesColor),
                        PointType = viewModel.PointType.ToString(),
                        SeriesTitle = _splityByCategoryName,
                        ColorByValueRange = _dimensions?.ColorByValueRange ?? RangeDouble.DefaultRange,
                        SizeByValueRange = _dimensions?.SizeByValueRange ?? RangeDouble.DefaultRange,
                        IsColoredByRange = _dimensions?.HasValidColorByRange ?? false,
                        PointSize = variables.SingleOrDefault(x => x.ViewModelVariableType == ViewModelVariableType.SizeBy) != null ? double.NaN : 8.0
                    };

                    curveListinDate.Add(curve);
                }

                // Publishes the entity sets filled by the Build methods; on the split-by-only path
                // they are not refilled, so they hold whatever the last color or shape pass left.
                if (_dimensions != null)
                {
                    _dimensions.ColoredByEntities = ColoredByEntities;
                    _dimensions.ShapedByEntities = ShapedByEntities.ToList();
                }
            }

            return curveListinDate;
        }

        public List<ScatterSeriesItem> GetEntityTimeHistory(ScatterSeriesItem ss)
        {
            // Null when no series was built.
            return ScatterSeries?.GetEntityTimeHistory(ss);
        }

        /// <summary>
        /// Both Build methods write onto the same ScatterSeriesItem objects held in valDict, so the
        /// color pass and the shape pass combine on each item.
        /// </summary>
        internal List<ScatterSeriesItemList> GetListForColorAndShapeBy(Dictionary<string, ScatterSeriesItem> valDict)
        {
            var shapeColorCurveList = new List<ScatterSeriesItemList>();

            var ct = GetCategoryTypeFromCategoryName(_splityByCategoryName);

            var entIdScatterSeriesItemDictForColorBy = BuildColorByDictionary(valDict, ct);
            var entIdScatterSeriesItemDictForShapeBy = BuildShapeByDictionary(valDict, ct);

            // The color-by dictionary itself is reused, and shape-by entries overwrite it by key.
            // Every valDict entry not in the merged result is then appended, so valList holds all
            // points at this date, including those with a NaN Y value, with the category matches
            // first.
            Dictionary<string, ScatterSeriesItem> resultsDictForColorShape = entIdScatterSeriesItemDictForColorBy;
            foreach (KeyValuePair<string, ScatterSeriesItem> kvp in entIdScatterSeriesItemDictForShapeBy)
            {
                var keyToUse = kvp.Key;
                var valueToUse = kvp.Value;
                resultsDictForColorShape[keyToUse] = valueToUse;
            }
            var exceptItems = valDict.Except(resultsDictForColorShape);
            var valList = resultsDictForColorShape.Values.ToList();
            valList.AddRange(exceptItems.Select(x => x.Value));

            // GetCurveList calls this only when a category is selected; the check comes after the
            // Build methods, so their changes to items and entity sets happen either way.
            if (!IsShapeByCategorySelected && !IsColorByCategorySelected)
            {
                return shapeColorCurveList;
            }

            // Points are grouped by shape name and color name: shape names A and B with color
            // names R and G give up to four groups, and points neither pass touched group under
            // whatever names they already carry.
            var groups = valList.GroupBy(x => $"{x.ShapeByName}|{x.ColorByName}");

            // plot only one curve as the tooltips are the same
            foreach (var group in groups)
            {
                // Each curve takes its first item's color and point type, and the color-by
                // variable's line color overrides that color when present.
                var item = group.First();
                var seriesCurveColor = item.Color;
                var colorByVariable = variables.SingleOrDefault(x => x.ViewModelVariableType == ViewModelVariableType.ColorBy);
                if (colorByVariable != null)
                {
                    var colorByVariableColor = colorByVariable.SeriesLineColor;
                    seriesCurveColor = colorByVariableColor.ToOfmColor().ToColor();
                }
                ScatterSeriesItemList curve = new ScatterSeriesItemList(group)
                {
                    SeriesColor = new SolidColorBrush(seriesCurveColor),
                    PointType = item.PointType.ToString(),
                    SeriesTitle = item.ShapeByName,
                    ColorByValueRange = _dimensions.ColorByValueRange,
                    SizeByValueRange = _dimensions.SizeByValueRange,
                    IsColoredByRange = _dimensions.HasValidColorByRange
                };
                shapeColorCurveList.Add(curve);
            }

            return shapeColorCurveList;
        }

        /// <summary>
        /// For each color-by entity, finds the related entities of the split-by category type and
        /// tags the plotted item of each by name. The first color-by entity to reach an item claims
        /// it, and only an entity that is the item itself can recolor an already claimed one. Items
        /// missing from valDict or with a NaN Y value are skipped.
        /// </summary>
        internal Dictionary<string, ScatterSeriesItem> BuildColorByDictionary(Dictionary<string, ScatterSeriesItem> valDict, CategoryType ct)
        {
            var entIdScatterSeriesItemDictForColorBy = new Dictionary<string, ScatterSeriesItem>();

            // Cleared so the set lists only entities matched in this pass.
            _coloredByEntities.Clear();

            foreach (var ent in _colorByEntities)
            {
                var rgba = OfmServices.WorkspaceFacade.EntityColor(ent);
                var rEntities = OfmServices.WorkspaceFacade.GetRelatedEntities(ent, ct, _splityByCategoryName, true).ToList();

                foreach (var item in rEntities)
                {
                    // A miss in the local dictionary falls back to valDict, and only items with a
                    // real Y value enter the local dictionary.
                    var valExists = entIdScatterSeriesItemDictForColorBy.TryGetValue(item.Name, out var dictionaryItem);
                    if (!valExists && valDict.TryGetValue(item.Name, out dictionaryItem) && !Double.IsNaN(dictionaryItem.YValue))
                    {
                        entIdScatterSeriesItemDictForColorBy[item.Name] = dictionaryItem;
                    }

                    // only update color and color by name if this is the ent we are coloring by and not one of its relations - the default is the related ent color
                    if (dictionaryItem == null || Double.IsNaN(dictionaryItem.YValue)) continue;
                    // Example: P1 and P2 both relate to well W1; P1 comes first and colors W1,
                    // then P2 finds W1 already claimed and, not being W1, leaves its color.
                    if (!valExists || ent == item)
                    {
                        dictionaryItem.Color = rgba.ToColor();
                        dictionaryItem.ColorByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(ent);
                    }

                    // Recorded even when another entity kept the color, as long as the item is
                    // plotted.
                    _coloredByEntities.Add(ent);
                }
            }

            return entIdScatterSeriesItemDictForColorBy;
        }

        /// <summary>
        /// Works like BuildColorByDictionary, but gives each shape-by entity a point type in turn
        /// and writes ShapeByName and PointType onto the items it claims.
        /// </summary>
        internal Dictionary<string, ScatterSeriesItem> BuildShapeByDictionary(Dictionary<string, ScatterSeriesItem> valDict, CategoryType ct)
        {
            // Candidate shapes are all point types except Undefined and Line, in enum order.
            var pointTypes = Enum.GetValues(typeof(OfmPointType)).Cast<OfmPointType>().ToList();
            pointTypes.Remove(OfmPointType.Undefined);
            pointTypes.Remove(OfmPointType.Line);

            var entIdScatterSeriesItemDictForShapeBy = new Dictionary<string, ScatterSeriesItem>();
            var pointTypeCounter = 0;

            ShapedByEntities.Clear();

            foreach (var ent in _shapeByEntities)
            {
                // The counter resets before use once it reaches Count minus 1, so with five
                // candidate types the entities get indices 0, 1, 2, 3, 0, 1 and so on.
                if ((pointTypes.Count - 1) == pointTypeCounter)
                {
                    pointTypeCounter = 0;
                }

                var rEntities = OfmServices.WorkspaceFacade
                    .GetRelatedEntities(ent, ct, _splityByCategoryName, true)
                    .ToList();
                foreach (var item in rEntities)
                {
                    var valExists = entIdScatterSeriesItemDictForShapeBy.TryGetValue(item.Name, out var dictionaryItem);
                    if (!valExists && valDict.TryGetValue(item.Name, out dictionaryItem) && !Double.IsNaN(dictionaryItem.YValue))
                    {
                        entIdScatterSeriesItemDictForShapeBy[item.Name] = dictionaryItem;
                    }

                    if (dictionaryItem == null || Double.IsNaN(dictionaryItem.YValue)) continue;
                    if (!valExists || ent == item)
                    {
                        dictionaryItem.ShapeByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(ent);
                        dictionaryItem.PointType = pointTypes[pointTypeCounter];
                    }

                    // Every shape-by entity with a plotted related item is recorded with its point
                    // type, whether or not it set that item's shape.
                    ShapedByEntities.Add(new Tuple<Entity, OfmPointType>(ent, pointTypes[pointTypeCounter]));
                }

                // Advances once per shape-by entity, even one with no plotted items, so shapes
                // follow the order of the entities.
                pointTypeCounter++;
            }

            return entIdScatterSeriesItemDictForShapeBy;
        }
    }
}
