/*
 * Builds cumulative-distribution and histogram curves for one chart container from cached analysis
 * results. The constructor maps color-by and shape-by category entities to colors and point types.
 * It then fetches the X, color-by and size-by variable values of every entity related to the
 * container's current entities through the split-by category. These become one scatter item per
 * child entity, grouped by sample time and parent entity, and the constructor records each
 * parent's X range and derives the axis, color and size ranges. Later, GetPrimaryCurves ranks a
 * date's items into percentile curves. GetSecondaryCurves and UpdateSecondaryCurves bin the same
 * items into percentage bars.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.CdfChart.SeriesBuilder
{
    /// <summary>
    /// Holds the per-date lookup tables built at construction; ViewModelBase supplies the change
    /// notifications raised by XVariable, the range properties and DateRange.
    /// </summary>
    public class CdfCurveCalculator : ViewModelBase, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Backing fields for the CDF ranges: SetRanges first replaces them with
        /// RangeDouble.DefaultRange through Set, then widens them in place with SetRange.
        /// </summary>
        private RangeDouble _cdfYValueRange;
        private RangeDouble _cdfXValueRange;
        /// <summary>
        /// Supplies the X variable, dimensions, entity identifiers, split-by category and current
        /// entities, and is the owner passed to every primary curve.
        /// </summary>
        private readonly CurveContainerViewModel _curveContainer;
        /// <summary>
        /// Only Calculate uses this service; every other method goes through
        /// OfmServices.WorkspaceFacade directly.
        /// </summary>
        private IWorkspaceFacade _workspaceService;
        /// <summary>
        /// Color-by, shape-by and size-by settings; the computed color and size ranges and the
        /// colored and shaped entity lists are written back into it.
        /// </summary>
        private readonly DimensionsViewModel _dimensions;

        #endregion Private Fields

        #region Public Properties

        public ContainerVariableViewModel XVariable
        {
            get { return GetValue<ContainerVariableViewModel>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Becomes true in SetRanges once any item supplies a usable Y value; nothing sets it back
        /// to false.
        /// </summary>
        private bool HasValidCdfYRange { get; set; }

        /// <summary>
        /// Falls back to 0..100 when SetRanges finds no usable Y value.
        /// </summary>
        public RangeDouble CdfYValueRange
        {
            get { return _cdfYValueRange; }
            private set { Set(ref _cdfYValueRange, value); }
        }

        private bool HasValidCdfXRange { get; set; }

        /// <summary>
        /// Falls back to NaN..NaN when SetRanges finds no usable X value.
        /// </summary>
        public RangeDouble CdfXValueRange
        {
            get { return _cdfXValueRange; }
            private set { Set(ref _cdfXValueRange, value); }
        }

        /// <summary>
        /// Sorted sample times that produced a non-NaN value, with one entry per such value, so a
        /// time can repeat. PopulateEntityDictionary appends to the backing field directly, so only
        /// assigning this property raises the notification.
        /// </summary>
        public List<DateTime> DateRange
        {
            get { return dateRange; }
            set
            {
                dateRange = value;
                OnPropertyChanged("DateRange");
            }
        }

        /// <summary>
        /// Keyed by an entity's Target; pairs each shape-by entity with the point type handed to
        /// it. Filled once, before Calculate runs.
        /// </summary>
        private Dictionary<NamedWorkspaceItem, Tuple<Entity, OfmPointType>> entityToPointTypeDict = new Dictionary<NamedWorkspaceItem, Tuple<Entity, OfmPointType>>();
        /// <summary>
        /// Keyed by an entity's Target; pairs each color-by entity with the workspace color for it.
        /// </summary>
        private Dictionary<NamedWorkspaceItem, Tuple<Entity, Color>> entityToColorDict = new Dictionary<NamedWorkspaceItem, Tuple<Entity, Color>>();
        /// <summary>
        /// Sample time, then parent entity (one of the entities passed to Calculate), then child
        /// entity related through the split-by category, ending at the single scatter item that
        /// holds every variable value for that child at that time.
        /// </summary>
        private Dictionary<DateTime, Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>>> _dateTimetoEntityToDisplayItemMap = new Dictionary<DateTime, Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>>>();
        /// <summary>
        /// Parallel to the item map: the X range of each parent at each time, created at the same
        /// moment as the matching item map so both can be looked up with the same keys.
        /// </summary>
        private Dictionary<DateTime, Dictionary<Entity, RangeDouble>> _entityXRangeDict = new Dictionary<DateTime, Dictionary<Entity, RangeDouble>>();

        private List<DateTime> dateRange = new List<DateTime>();
        /// <summary>
        /// Start as empty lists so a calculator without dimensions still has something to
        /// enumerate.
        /// </summary>
        private IEnumerable<Entity> _colorByEntities = new List<Entity>();
        private IEnumerable<Entity> _shapeByEntities = new List<Entity>();
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Order matters: the color and shape dictionaries must exist before Calculate so new items
        /// get brushes and shapes, and SetRanges must follow Calculate because it scans the items
        /// Calculate created. isLocked is handed to GetCurrentEntities; isLog restricts the ranges
        /// to positive values.
        /// </summary>
        public CdfCurveCalculator(CurveContainerViewModel curveContainer, bool isLog, bool isLocked = false)
        {
            _workspaceService = OfmServices.WorkspaceFacade;

            _curveContainer = curveContainer;
            XVariable = curveContainer.ContainerVariable;
            _dimensions = curveContainer.DimensionsViewModel;

            PopulateColorByAndShapeByDictionaries();
            Calculate(curveContainer.GetCurrentEntities(isLocked), curveContainer.SplitByCategory);

            SetRanges(curveContainer.DimensionsViewModel, isLog);
        }

        #endregion Constructor

        public CurveContainerViewModel CurveContainer { get { return _curveContainer; } }

        /// <summary>
        /// Returns an empty list for a null identifier, a null or empty category value name, or the
        /// value name "None", so callers can enumerate the result without checks.
        /// </summary>
        private IEnumerable<Entity> GetEntitiesForCategoryName(EntityIdentifierViewModel identifier)
        {
            if (string.IsNullOrEmpty(identifier?.CategoryValueName) || identifier.CategoryValueName == "None")
            {
                return new List<Entity>();
            }

            return OfmServices.WorkspaceFacade.GetEntitiesForCategory(identifier.CategoryType, identifier.CategoryValueName);
        }

        /// <summary>
        /// Fills both lookup dictionaries from the dimensions' color-by and shape-by categories;
        /// leaves them empty when there are no dimensions.
        /// </summary>
        private void PopulateColorByAndShapeByDictionaries()
        {
            if (_dimensions == null)
            {
                return;
            }

            int index = 0;
            // The shape pool is every OfmPointType except None and Smooth, in enum order.
            List<OfmPointType> valuesList = Enum.GetValues(typeof(OfmPointType)).Cast<OfmPointType>().ToList();
            valuesList.Remove(OfmPointType.None);
            valuesList.Remove(OfmPointType.Smooth);

            _colorByEntities = GetEntitiesForCategoryName(_dimensions.ColorByCategory);
            _shapeByEntities = GetEntitiesForCategoryName(_dimensions.ShapeByCategory);

            // Assigning through the indexer means two entities sharing a Target leave only the
            // later one's entry.
            foreach (var entity in _colorByEntities)
            {
                entityToColorDict[entity.Target] = Tuple.Create(entity, OfmServices.WorkspaceFacade.EntityColor(entity).ToColor());
            }

            // Point types are handed out in list order and the index wraps back to zero, so with
            // more shape-by entities than pool entries several entities share a shape.
            foreach (var entity in _shapeByEntities)
            {
                if (valuesList.Count - 1 == index)
                {
                    index = 0;
                }

                entityToPointTypeDict[entity.Target] = Tuple.Create(entity, valuesList[index]);
                index++;
            }
        }

        /// <summary>
        /// Produces one CDF curve per parent entity that has non-NaN X values at dateTime, or an
        /// empty list when the date was never sampled. It also replaces the dimensions'
        /// ColoredByEntities and ShapedByEntities with the entities this call used.
        /// </summary>
        public List<CurveViewModel> GetPrimaryCurves(DateTime dateTime, string displayTitle)
        {
            List<CurveViewModel> curves = new List<CurveViewModel>();

            HashSet<Entity> coloredByEntities = new HashSet<Entity>();
            HashSet<Tuple<Entity, OfmPointType>> shapedByEntities = new HashSet<Tuple<Entity, OfmPointType>>();
            Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>> dateTimeItems;
            if (_dateTimetoEntityToDisplayItemMap.TryGetValue(dateTime, out dateTimeItems))
            {
                Entity currentEntity = OfmServices.WorkspaceFacade.GetCurrentEntity();
                foreach (var keyPair in dateTimeItems)
                {
                    Entity entity = keyPair.Key;
                    // Sorting ascending and then dropping NaN X values leaves the items in rank
                    // order for the percentile step below.
                    List<ScatterSeriesItem> filteredScatterItems = keyPair.Value.Values.OrderBy(x => x.XValue).ToList();
                    filteredScatterItems = filteredScatterItems.Where(x => !double.IsNaN(x.XValue)).ToList();
                    if (filteredScatterItems.Any())
                    {
                        for (int i = 0; i < filteredScatterItems.Count; i++)
                        {
                            // Empirical CDF: the item at rank i gets (i + 1) / n × 100. With X
                            // values 3, 5, 8 and 9 the Y values are 25, 50, 75 and 100. This
                            // overwrites YValue and Value on the stored items themselves.
                            filteredScatterItems[i].Value = filteredScatterItems[i].YValue = ((double)(i + 1) / (double)filteredScatterItems.Count) * 100.0;
                        }

                        // Matches a container identifier first by exact entity name. Failing that,
                        // it takes the first unnamed identifier whose category value name, other
                        // than "Current", appears in the entity path.
                        var nameIdentifier = _curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>()
                            .FirstOrDefault(x => x.EntityName == entity.Name) ??
                                             _curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>()
                                                 .Where(x => x.EntityName == string.Empty)
                                                 .FirstOrDefault(x => x.CategoryValueName != null
                                                                      && x.CategoryValueName != "Current"
                                                                      && entity.Path.Contains(x.CategoryValueName));

                        // Without a matching identifier, the entity counts as current only when it
                        // equals the workspace's current entity.
                        var isCurrentEntity = nameIdentifier != null ? nameIdentifier.IsCurrentEntity : entity == currentEntity;
                        var curveViewModel = new CurveViewModel(
                            new OfmCurveBase(entity.ToEntityIdentifier(), _curveContainer.ContainerVariable.VariableName), _curveContainer, filteredScatterItems)
                        {
                            ContainerVariable = _curveContainer.ContainerVariable,
                            IsCreatedWithCurrentEntity = isCurrentEntity,
                            DisplayTitle = string.Format("{0} {1}", OfmServices.WorkspaceFacade.GetEntityDisplayName(entity), displayTitle),
                            DimensionsViewModel = _curveContainer.DimensionsViewModel,
                        };

                        EntityIdentifier identifier = entity.ToEntityIdentifier();
                        // When the parent entity itself carries the shape-by category value, the
                        // whole curve takes one shape; otherwise each point looks up its own
                        // related shape-by entity.
                        if (IsShapeByCategoryValid)
                        {
                            if (identifier.CategoryValueName == _dimensions.ShapeByCategory?.CategoryValueName)
                            {
                                SetCurveShapeBasedOnEntity(entity, curveViewModel, shapedByEntities);
                            }
                            else
                            {
                                SetItemShapeBasedOnEntity(curveViewModel, shapedByEntities);
                            }
                        }

                        // Same split for color: a whole-curve color when the entity is in the
                        // color-by category value, per-point colors otherwise.
                        if (IsColorByCategoryValid)
                        {
                            if (identifier.CategoryValueName == _dimensions.ColorByCategory?.CategoryValueName)
                            {
                                SetCurveColorBasedOnEntity(entity, curveViewModel, coloredByEntities);
                            }
                            else
                            {
                                SetItemColorBasedOnEntity(curveViewModel, coloredByEntities);
                            }
                        }

                        // A curve is also marked colored when coloring comes from a color-by
                        // variable range rather than a category.
                        curveViewModel.IsColored = IsColorByCategoryValid || _dimensions.HasValidColorByRange;
                        curveViewModel.IsShaped = IsShapeByCategoryValid;
                        curveViewModel.IsSized = _dimensions.HasValidSizeByRange;
                        curves.Add(curveViewModel);
                    }
                }
                // Assigned after the loop so the lists cover every curve built for this date; the
                // per-item helpers also write these lists, and this assignment replaces what they
                // left.
                _curveContainer.DimensionsViewModel.ColoredByEntities = coloredByEntities.Select(x => new EntityViewModel(x)).ToList();
                _curveContainer.DimensionsViewModel.ShapedByEntities = shapedByEntities.ToList();
            }
            return curves;
        }

        /// <summary>
        /// Produces one histogram curve per parent entity at dateTime, owned by secondaryContainer.
        /// Bin counts come from existing curves matched on the (CurrentName, CategoryName) pair,
        /// otherwise defaultNumberOfBins. Unlike GetPrimaryCurves, it leaves the dimensions'
        /// colored and shaped entity lists untouched.
        /// </summary>
        public List<CurveViewModel> GetSecondaryCurves(DateTime dateTime, CurveContainerViewModel secondaryContainer, int defaultNumberOfBins, string displayTitle)
        {
            List<CurveViewModel> curves = new List<CurveViewModel>();

            HashSet<Entity> coloredByEntities = new HashSet<Entity>();
            HashSet<Tuple<Entity, OfmPointType>> shapedByEntities = new HashSet<Tuple<Entity, OfmPointType>>();
            // ToDictionary throws ArgumentException if two existing curves share the same name
            // pair.
            Dictionary<Tuple<string, string>, int> numberOfBinsDictionary = secondaryContainer.Curves.Select(x => new { x.CurrentName, x.CategoryName, x.BarCount }).ToDictionary(x => new Tuple<string, string>(x.CurrentName, x.CategoryName), x => x.BarCount);

            Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>> dateTimeItems;
            Dictionary<Entity, RangeDouble> xRangeDict;
            if (_dateTimetoEntityToDisplayItemMap.TryGetValue(dateTime, out dateTimeItems) && _entityXRangeDict.TryGetValue(dateTime, out xRangeDict))
            {
                foreach (var keyPair in dateTimeItems)
                {
                    Entity entity = keyPair.Key;
                    // The indexer finds the parent because PopulateEntityDictionary creates its
                    // item map and its range entry together.
                    RangeDouble xValueRange = xRangeDict[entity];

                    // Parents whose stored range still equals RangeDouble.DefaultRange are
                    // skipped.
                    if (xValueRange != RangeDouble.DefaultRange)
                    {
                        int numberOfBins;
                        EntityIdentifier identifier = entity.ToEntityIdentifier();
                        if (!numberOfBinsDictionary.TryGetValue(new Tuple<string, string>(identifier.EntityName, identifier.CategoryValueName), out numberOfBins))
                        {
                            numberOfBins = defaultNumberOfBins;
                        }

                        // A single-value range collapses to one bin. binWidth is then zero, and
                        // every item falls into bin 0 below.
                        if (MathUtility.IsEqual(xValueRange.MaxValue, xValueRange.MinValue))
                        {
                            numberOfBins = 1;
                        }

                        // Example: min 0, max 10 and 5 bins give a width of 2, with edges at 0, 2,
                        // 4, 6, 8 and 10.
                        double binWidth = (xValueRange.MaxValue - xValueRange.MinValue) / numberOfBins;

                        int[] bins = new int[numberOfBins];
                        Array.Clear(bins, 0, bins.Length);

                        List<ScatterSeriesItem> filteredScatterItems = keyPair.Value.Values.OrderBy(x => x.XValue).ToList();

                        filteredScatterItems = filteredScatterItems.Where(x => !double.IsNaN(x.XValue)).ToList();

                        if (filteredScatterItems.Any())
                        {
                            foreach (var filteredScatterItem in filteredScatterItems)
                            {
                                int currentBin = 0;
                                if(MathUtility.IsNotEqual(binWidth, 0))
                                {
                                    // With width 2 and min 0, x = 3 gives floor(1.5) = 1, the
                                    // second bin.
                                    currentBin = (int)Math.Floor((filteredScatterItem.XValue - xValueRange.MinValue) / binWidth);
                                }
                                // x equal to the maximum gives floor(10 / 2) = 5, one past the
                                // last index, so it moves into the last bin; the top bin is closed
                                // at both ends.
                                if (currentBin == bins.Length)
                                {
                                    currentBin--;
                                }

                                bins[currentBin]++;
                            }

                            // Taken before the list is cleared, so each bar's percentage is
                            // relative to every non-NaN item of the parent.
                            int count = filteredScatterItems.Count;

                            filteredScatterItems.Clear();

                            for (int i = 0; i < bins.Length; i++)
                            {
                                // Each bar sits at its bin's upper edge and holds the bin's share
                                // of items as a percentage; 3 of 12 items gives 25. XValueRange
                                // spans the bin from lower to upper edge. Brush and shape come
                                // from the parent entity's own Target entry.
                                ScatterSeriesItem scatterItem = new ScatterSeriesItem
                                { Date = dateTime, Entity = entity, DisplayEntityName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity), PointType = OfmPointType.Bar, XValue = xValueRange.MinValue + binWidth * (i + 1), YValue = ((double)(bins[i]) / (double)(count)) * 100.0, Value = ((double)(bins[i]) / (double)(count)) * 100.0, XValueRange = new RangeDouble(xValueRange.MinValue + (i * binWidth), xValueRange.MinValue + ((i + 1) * binWidth)) };

                                Tuple<Entity, Color> coloredEntity;
                                if (scatterItem.Entity.Target != null && entityToColorDict.TryGetValue(scatterItem.Entity.Target, out coloredEntity))
                                {
                                    scatterItem.PointBrush = new SolidColorBrush(coloredEntity.Item2);
                                }
                                Tuple<Entity, OfmPointType> shapedEntity;
                                if (scatterItem.Entity.Target != null && entityToPointTypeDict.TryGetValue(scatterItem.Entity.Target, out shapedEntity))
                                {
                                    scatterItem.PointShape = shapedEntity.Item2.ToMarkerType();
                                }
                                filteredScatterItems.Add(scatterItem);
                            }

                            var nameIdentifier = _curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>()
                                .FirstOrDefault(x => x.EntityName == entity.Name) ??
                                                 _curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>()
                                                     .Where(x => x.EntityName == string.Empty)
                                                     .FirstOrDefault(x => x.CategoryValueName != null
                                                                          && x.CategoryValueName != "Current"
                                                                          && entity.Path.Contains(x.CategoryValueName));

                            var isCurrentEntity = nameIdentifier != null ? nameIdentifier.IsCurrentEntity : entity == OfmServices.WorkspaceFacade.GetCurrentEntity();
                            var curveViewModel = new CurveViewModel(
                                new OfmCurveBase(entity.ToEntityIdentifier(), _curveContainer.ContainerVariable.VariableName), secondaryContainer, filteredScatterItems)
                            {
                                ContainerVariable = _curveContainer.ContainerVariable,
                                IsCreatedWithCurrentEntity = isCurrentEntity,
                                DisplayTitle = string.Format("{0} {1}", OfmServices.WorkspaceFacade.GetEntityDisplayName(entity), displayTitle),
                                DimensionsViewModel = _curveContainer.DimensionsViewModel,
                                BarCount = numberOfBins
                            };

                            // Unlike the primary path, a curve whose entity lies outside the
                            // shape-by category takes its shape from its first related shape-by
                            // entity by name. With no related entity, the curve gets no dimension
                            // shape.
                            EntityIdentifier nameIdentifierPrime = entity.ToEntityIdentifier();
                            if (IsShapeByCategoryValid)
                            {
                                if (nameIdentifierPrime.CategoryValueName == _dimensions.ShapeByCategory?.CategoryValueName)
                                {
                                    SetCurveShapeBasedOnEntity(entity, curveViewModel, shapedByEntities);
                                }
                                else if (_dimensions.ShapeByCategory != null)
                                {
                                    var museCategoryZeroEntity = OfmServices.WorkspaceFacade.GetRelatedEntities(entity, _dimensions.ShapeByCategory.CategoryType, _dimensions.ShapeByCategory.CategoryValueName).OrderBy(x => x.Name).FirstOrDefault();
                                    if (museCategoryZeroEntity != default(Entity))
                                    {
                                        SetCurveShapeBasedOnEntity(museCategoryZeroEntity, curveViewModel, shapedByEntities);
                                    }
                                }
                            }

                            // Color follows the same rule; IsColorByCategoryValid already
                            // guarantees ColorByCategory is set, so the else branch needs no null
                            // check.
                            if (IsColorByCategoryValid)
                            {
                                if (nameIdentifierPrime.CategoryValueName == _dimensions.ColorByCategory?.CategoryValueName)
                                {
                                    SetCurveColorBasedOnEntity(entity, curveViewModel, coloredByEntities);
                                }
                                else
                                {
                                    var museCategoryOnceEntity = OfmServices.WorkspaceFacade.GetRelatedEntities(entity, _dimensions.ColorByCategory.CategoryType, _dimensions.ColorByCategory.CategoryValueName).OrderBy(x => x.Name).FirstOrDefault();
                                    if (museCategoryOnceEntity != default(Entity))
                                    {
                                        SetCurveColorBasedOnEntity(museCategoryOnceEntity, curveViewModel, coloredByEntities);
                                    }
                                }
                            }

                            curveViewModel.IsColored = IsColorByCategoryValid || _dimensions.HasValidColorByRange;
                            curveViewModel.IsShaped = IsShapeByCategoryValid;
                            curveViewModel.IsSized = _dimensions.HasValidSizeByRange;
                            curves.Add(curveViewModel);
                        }
                    }
                }
            }
            return curves;
        }

        /// <summary>
        /// Rebuilds the bars of curves already in secondaryContainer for another date, using each
        /// curve's own BarCount. It creates no curves. Curves with no parent at this date, and
        /// parents with no cached curve, are left alone. Only CurveItems changes; titles, colors
        /// and shapes stay as they were.
        /// </summary>
        public void UpdateSecondaryCurves(DateTime dateTime, CurveContainerViewModel secondaryContainer)
        {
            // ToDictionary throws ArgumentException if two cached curves share the same
            // (CurrentName, CategoryName) pair.
            Dictionary<Tuple<string, string>, CurveViewModel> cachedCurves = secondaryContainer.Curves.ToDictionary(x => new Tuple<string, string>(x.CurrentName, x.CategoryName), x => x);

            Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>> dateTimeItems;
            Dictionary<Entity, RangeDouble> xRangeDict;
            if (_dateTimetoEntityToDisplayItemMap.TryGetValue(dateTime, out dateTimeItems) && _entityXRangeDict.TryGetValue(dateTime, out xRangeDict))
            {
                foreach (var keyPair in dateTimeItems)
                {
                    Entity entity = keyPair.Key;
                    RangeDouble xValueRange = xRangeDict[entity];

                    if (xValueRange != RangeDouble.DefaultRange)
                    {
                        CurveViewModel curveToUpdate;
                        EntityIdentifier identifier = entity.ToEntityIdentifier();
                        if (cachedCurves.TryGetValue(new Tuple<string, string>(identifier.EntityName, identifier.CategoryValueName), out curveToUpdate))
                        {
                            int numberOfBins = curveToUpdate.BarCount;

                            if (MathUtility.IsEqual(xValueRange.MaxValue, xValueRange.MinValue))
                            {
                                numberOfBins = 1;
                            }

                            double binWidth = (xValueRange.MaxValue - xValueRange.MinValue) / numberOfBins;

                            // Unlike GetSecondaryCurves, a zero width skips the curve, so a parent
                            // whose values are all equal keeps its previous bars.
                            if (!MathUtility.IsEqual(binWidth, 0))
                            {
                                int[] bins = new int[numberOfBins];
                                Array.Clear(bins, 0, bins.Length);

                                List<ScatterSeriesItem> filteredScatterItems = keyPair.Value.Values.OrderBy(x => x.XValue).ToList();

                                filteredScatterItems = filteredScatterItems.Where(x => !double.IsNaN(x.XValue)).ToList();

                                if (filteredScatterItems.Any())
                                {
                                    foreach (var filteredScatterItem in filteredScatterItems)
                                    {
                                        int currentBin = 0;
                                        if (MathUtility.IsNotEqual(binWidth, 0))
                                        {
                                            // Same binning as GetSecondaryCurves: with min 0 and
                                            // width 2, x = 3 goes to bin 1.
                                            currentBin = (int)Math.Floor((filteredScatterItem.XValue - xValueRange.MinValue) / binWidth);
                                        }

                                        // x equal to the maximum lands one past the last bin and
                                        // is moved back into it.
                                        if (currentBin == bins.Length)
                                        {
                                            currentBin--;
                                        }

                                        bins[currentBin]++;
                                    }

                                    // Counted before the list is cleared so each bar is a share of
                                    // all non-NaN items.
                                    int count = filteredScatterItems.Count;

                                    filteredScatterItems.Clear();

                                    for (int i = 0; i < bins.Length; i++)
                                    {
                                        ScatterSeriesItem scatterItem = new ScatterSeriesItem
                                        {
                                            Date = dateTime,
                                            Entity = entity,
                                            DisplayEntityName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity),
                                            PointType = OfmPointType.Bar,
                                            XValue = xValueRange.MinValue + binWidth * (i + 1),
                                            YValue = ((double)(bins[i]) / (double)(count)) * 100.0,
                                            Value = ((double)(bins[i]) / (double)(count)) * 100.0,
                                            XValueRange = new RangeDouble(xValueRange.MinValue + (i * binWidth), xValueRange.MinValue + ((i + 1) * binWidth))
                                        };

                                        Tuple<Entity, Color> coloredEntity;
                                        if (scatterItem.Entity.Target != null && entityToColorDict.TryGetValue(scatterItem.Entity.Target, out coloredEntity))
                                        {
                                            scatterItem.PointBrush = new SolidColorBrush(coloredEntity.Item2);
                                        }

                                        Tuple<Entity, OfmPointType> shapedEntity;
                                        if (scatterItem.Entity.Target != null && entityToPointTypeDict.TryGetValue(scatterItem.Entity.Target, out shapedEntity))
                                        {
                                            scatterItem.PointShape = shapedEntity.Item2.ToMarkerType();
                                        }

                                        filteredScatterItems.Add(scatterItem);
                                    }
                                    // Assigns a new list rather than editing the old one, so any
                                    // binding to CurveItems sees a replacement.
                                    curveToUpdate.CurveItems = filteredScatterItems;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the whole curve the point type stored for entity.Target, records the pair, and
        /// labels every point with the entity's display name. It does nothing when no type is
        /// stored. entity.Target must not be null, because a Dictionary lookup with a null key
        /// throws.
        /// </summary>
        private void SetCurveShapeBasedOnEntity(Entity entity, CurveViewModel curve, HashSet<Tuple<Entity, OfmPointType>> shapedByEntities)
        {
            Tuple<Entity, OfmPointType> shapedEntity;
            if (entityToPointTypeDict.TryGetValue(entity.Target, out shapedEntity))
            {
                curve.DimensionPointType = shapedEntity.Item2.ToString();
                shapedByEntities.Add(shapedEntity);
                foreach (var scatterItem in curve.CurveItems)
                {
                    scatterItem.ShapeByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
                }
            }
        }

        /// <summary>
        /// Uses one brush for both marker and line color and records the stored color-by entity. It
        /// labels every point with the display name and does nothing when no color is stored.
        /// entity.Target must be non-null for the lookup.
        /// </summary>
        private void SetCurveColorBasedOnEntity(Entity entity, CurveViewModel curve, HashSet<Entity> coloredByEntities)
        {
            Tuple<Entity, Color> coloredEntity;
            if (entityToColorDict.TryGetValue(entity.Target, out coloredEntity))
            {
                curve.DimensionMarkerColor = new SolidColorBrush(coloredEntity.Item2);
                curve.DimensionColor = curve.DimensionMarkerColor;
                coloredByEntities.Add(coloredEntity.Item1);
                foreach (var scatterItem in curve.CurveItems)
                {
                    scatterItem.ColorByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
                }
            }
        }

        /// <summary>
        /// Shapes each point separately: it uses the point entity's first related shape-by entity,
        /// or the point's own entity when there is none. That costs one workspace query per point.
        /// Points without a stored type keep their existing shape. The accumulated set is then
        /// written to the curve's dimensions.
        /// </summary>
        private void SetItemShapeBasedOnEntity(CurveViewModel curve, HashSet<Tuple<Entity, OfmPointType>> shapeByEntities)
        {
            if (_dimensions.ShapeByCategory == null)
            {
                return;
            }

            foreach (var dataPoint in curve.CurveItems)
            {
                Tuple<Entity, OfmPointType> shapedEntity;
                var relatedEntities = OfmServices.WorkspaceFacade.GetRelatedEntities(dataPoint.Entity, _dimensions.ShapeByCategory.CategoryType, _dimensions.ShapeByCategory.CategoryValueName).ToList();
                Entity entity = relatedEntities.Any() ? relatedEntities.First() : dataPoint.Entity;
                if (entityToPointTypeDict.TryGetValue(entity.Target, out shapedEntity))
                {
                    dataPoint.PointShape = shapedEntity.Item2.ToMarkerType();
                    shapeByEntities.Add(shapedEntity);
                    dataPoint.ShapeByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
                }
            }

            curve.DimensionsViewModel.ShapedByEntities = shapeByEntities.ToList();
        }

        /// <summary>
        /// Colors each point separately: it uses the point entity's first related color-by entity,
        /// or the point's own entity. That costs one workspace query per point. Points without a
        /// stored color keep their brush, and the accumulated entities are written to the curve's
        /// dimensions.
        /// </summary>
        private void SetItemColorBasedOnEntity(CurveViewModel curve, HashSet<Entity> coloredByEntities)
        {
            if (!IsColorByCategoryValid)
                return;

            foreach (var dataPoint in curve.CurveItems)
            {
                Tuple<Entity, Color> coloredEntity;
                var relatedEntities = OfmServices.WorkspaceFacade.GetRelatedEntities(dataPoint.Entity, _dimensions.ColorByCategory.CategoryType, _dimensions.ColorByCategory.CategoryValueName).ToList();
                Entity entity = relatedEntities.Any() ? relatedEntities.First() : dataPoint.Entity;
                if (entityToColorDict.TryGetValue(entity.Target, out coloredEntity))
                {
                    dataPoint.PointBrush = new SolidColorBrush(coloredEntity.Item2);
                    coloredByEntities.Add(coloredEntity.Item1);
                    dataPoint.ColorByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
                }
            }

            curve.DimensionsViewModel.ColoredByEntities = coloredByEntities.Select(x => new EntityViewModel(x)).ToList();
        }

        /// <summary>
        /// True only when dimensions exist and a color-by category of a type other than None is
        /// chosen.
        /// </summary>
        private bool IsColorByCategoryValid
        {
            get
            {
                return _dimensions != null && (_dimensions.ColorByCategory != null && _dimensions.ColorByCategory?.CategoryType != CategoryType.None);
            }
        }

        /// <summary>
        /// True only when dimensions exist and a shape-by category of a type other than None is
        /// chosen.
        /// </summary>
        private bool IsShapeByCategoryValid
        {
            get
            {
                return _dimensions != null && (_dimensions.ShapeByCategory != null && _dimensions.ShapeByCategory?.CategoryType != CategoryType.None);
            }
        }

        #region Private Methods

        /// <summary>
        /// Rebuilds the item map from analysis results. It requests only the X, color-by and
        /// size-by variables that pass IsValid, each paired with the action that stores its value
        /// on an item. Items are fetched only when a split-by category other than None is set.
        /// Otherwise the map stays empty and every curve method returns nothing. The X range map is
        /// not cleared here.
        /// </summary>
        private void Calculate(IEnumerable<Entity> entities, EntityIdentifierViewModel splitByCategory)
        {
            List<Entity> entitiesForCategory = new List<Entity>();
            _dateTimetoEntityToDisplayItemMap.Clear();

            var colorByVariable = _dimensions.ColorByVariable;
            var sizeByVariable = _dimensions.SizeByVariable;
            var variableToActions = new Dictionary<ContainerVariableViewModel, Action<ScatterSeriesItem, double>>();

            if (XVariable.IsValid())
            {
                // Date-typed X values are turned from OFM dates into OLE Automation dates so they
                // plot on a numeric axis; NaN is stored as is.
                variableToActions[XVariable] = (x, y) =>
                {
                    if (double.IsNaN(y))
                    {
                        x.XValue = y;
                    }
                    else
                    {
                        x.XValue = XVariable.IsVariableTypeDate ? DateUtilities.OfmDateToDateTime(y).ToOADate() : y;
                    }
                };
            }

            if (colorByVariable.IsValid())
            {
                variableToActions[colorByVariable] = (x, y) =>
                {
                    if (double.IsNaN(y))
                    {
                        x.ColorByValue = y;
                    }
                    else
                    {
                        // Date-typed color-by values get the same conversion as X so the color
                        // range is numeric.
                        x.ColorByValue = colorByVariable.IsVariableTypeDate ? DateUtilities.OfmDateToDateTime(y).ToOADate() : y;
                    }
                };
            }

            if (sizeByVariable.IsValid())
            {
                variableToActions[sizeByVariable] = (x, y) =>
                {
                    // Size-by values are stored raw, with no date conversion.
                    x.RadiusValue = y;
                };
            }

            if (splitByCategory != null && splitByCategory.CategoryType != CategoryType.None)
            {
                foreach (var entity in entities)
                {
                    if (entity == null)
                    {
                        continue;
                    }

                    // One list is reused for every parent and emptied on each pass.
                    entitiesForCategory.Clear();

                    entitiesForCategory.AddRange(_workspaceService.GetRelatedEntities(entity, splitByCategory.CategoryType,
                            splitByCategory.CategoryValueName, true));

                    // Each child is paired with its parent so every result carries the parent used
                    // for grouping in PopulateEntityDictionary.
                    var analysisResults = GetResultsFor(entitiesForCategory, variableToActions.Keys.ToList(), entity);

                    PopulateEntityDictionary(analysisResults, variableToActions);
                }
            }
        }

        /// <summary>
        /// Each result holds one variable's values for one child/parent pair. Each of its sample
        /// times writes that value onto the child's item under the parent, creating maps and items
        /// on first sight.
        /// </summary>
        private void PopulateEntityDictionary(AnalysisResults results, Dictionary<ContainerVariableViewModel, Action<ScatterSeriesItem, double>> variableToActions)
        {
            foreach (var currentResult in results.Results())
            {
                string[] keyParts = currentResult.Key.Split('|');
                // The variable name is the seventh '|' field counted from the end; with 10 fields
                // that is index 3. Keys of 7 fields or fewer resolve to "None".
                string variableName = keyParts.Length > 7 ? keyParts[keyParts.Length - 7] : "None";
                var matchingActions = variableToActions.Where(x => x.Key.VariableName == variableName);

                foreach (var variableToAction in matchingActions)
                {
                    var entity = currentResult.Value.EntityPair.Entity;
                    var parentEntity = currentResult.Value.EntityPair.ParentEntity;
                    foreach (var time in currentResult.Value.SampleTimes)
                    {
                        Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>> dateTimeItems;
                        Dictionary<Entity, RangeDouble> xRangeDict;
                        // If either map lacks this time, both get fresh maps, so they always gain
                        // a time together.
                        if (!_dateTimetoEntityToDisplayItemMap.TryGetValue(time, out dateTimeItems) || !_entityXRangeDict.TryGetValue(time, out xRangeDict))
                        {
                            _dateTimetoEntityToDisplayItemMap[time] = dateTimeItems = new Dictionary<Entity, Dictionary<Entity, ScatterSeriesItem>>();
                            _entityXRangeDict[time] = xRangeDict = new Dictionary<Entity, RangeDouble>();
                        }

                        Dictionary<Entity, ScatterSeriesItem> displayItems;
                        RangeDouble xValueRange;
                        if (!dateTimeItems.TryGetValue(parentEntity, out displayItems) || !xRangeDict.TryGetValue(parentEntity, out xValueRange))
                        {
                            dateTimeItems[parentEntity] = displayItems = new Dictionary<Entity, ScatterSeriesItem>();
                            xRangeDict[parentEntity] = xValueRange = RangeDouble.DefaultRange;
                        }

                        ScatterSeriesItem scatterItem;
                        // The first variable to arrive for a child at a time creates its item with
                        // brush and shape; later variables fill in the same item.
                        if (!displayItems.TryGetValue(entity, out scatterItem))
                        {
                            displayItems[entity] = scatterItem = new ScatterSeriesItem
                            {
                                Date = time,
                                Entity = entity,
                                DisplayEntityName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity),
                                PointType = OfmPointType.Bar,
                            };

                            Tuple<Entity, Color> coloredEntity;
                            if (scatterItem.Entity.Target != null && entityToColorDict.TryGetValue(scatterItem.Entity.Target, out coloredEntity))
                            {
                                scatterItem.PointBrush = new SolidColorBrush(coloredEntity.Item2);
                            }

                            Tuple<Entity, OfmPointType> shapedEntity;
                            if (scatterItem.Entity.Target != null && entityToPointTypeDict.TryGetValue(scatterItem.Entity.Target, out shapedEntity))
                            {
                                scatterItem.PointShape = shapedEntity.Item2.ToMarkerType();
                            }
                        }

                        // Only Number or DateTime results with a non-null value at this time give
                        // a number; anything else becomes NaN. The curve methods later drop items
                        // whose X is NaN.
                        var value = (currentResult.Value.TypeCode == ResultValueTypeCode.Number ||
                            currentResult.Value.TypeCode == ResultValueTypeCode.DateTime) && currentResult.Value.GetValueAtTime(time) != null
                                ? (double)currentResult.Value.GetValueAtTime(time)
                                : double.NaN;

                        variableToAction.Value.Invoke(scatterItem, value);

                        if (!double.IsNaN(value))
                        {
                            // Only the X variable widens the parent's range, using the converted
                            // XValue just stored rather than the raw value.
                            if (variableToAction.Key == XVariable)
                            {
                                xValueRange.SetRange(scatterItem.XValue);
                            }
                            // Any variable with a real value records the time, once per value.
                            dateRange.Add(time);
                        }
                    }
                }
            }

            // Sorted once after all results are merged.
            dateRange.Sort();
        }

        /// <summary>
        /// Scans every item of every date for X, Y, size and color extremes. In log mode X and Y
        /// must also be positive: X values of -2, 0, 5 and 10 give an X range of 5 to 10.
        /// </summary>
        private void SetRanges(DimensionsViewModel dimensions, bool isLog)
        {
            CdfYValueRange = RangeDouble.DefaultRange;
            CdfXValueRange = RangeDouble.DefaultRange;

            RangeDouble sizeValueRange = RangeDouble.DefaultRange;
            RangeDouble colorValueRange = RangeDouble.DefaultRange;

            foreach (var dateTimeToEntityToDisplayItemMap in _dateTimetoEntityToDisplayItemMap)
            {
                foreach (var entityToEntityToDisplayItemMap in dateTimeToEntityToDisplayItemMap.Value.Values)
                {
                    foreach (var kvp in entityToEntityToDisplayItemMap.Values)
                    {
                        if (isLog ? !double.IsNaN(kvp.XValue) && kvp.XValue > 0 : !double.IsNaN(kvp.XValue))
                        {
                            HasValidCdfXRange = true;
                            CdfXValueRange.SetRange(kvp.XValue);
                        }

                        if (isLog ? !double.IsNaN(kvp.YValue) && kvp.YValue > 0 : !double.IsNaN(kvp.YValue))
                        {
                            HasValidCdfYRange = true;
                            CdfYValueRange.SetRange(kvp.YValue);
                        }

                        if (dimensions.SizeByVariable.IsValid() && !double.IsNaN(kvp.RadiusValue))
                        {
                            sizeValueRange.SetRange(kvp.RadiusValue);
                        }

                        if (dimensions.ColorByVariable.IsValid() && !double.IsNaN(kvp.ColorByValue))
                        {
                            colorValueRange.SetRange(kvp.ColorByValue);
                        }
                    }
                }
            }

            if (!HasValidCdfYRange)
            {
                CdfYValueRange = new RangeDouble(0, 100);
            }

            if (!HasValidCdfXRange)
            {
                CdfXValueRange = new RangeDouble(double.NaN, double.NaN);
            }

            // Color and size ranges are written even when no item contributed, leaving them at
            // RangeDouble.DefaultRange.
            dimensions.ColorByValueRange = colorValueRange;
            dimensions.SizeByValueRange = sizeValueRange;
        }

        /// <summary>
        /// Pairs every child entity with the same parent and merges the cached results for the
        /// requested variables in one call.
        /// </summary>
        private AnalysisResults GetResultsFor(IEnumerable<Entity> entities, IList<ContainerVariableViewModel> variables, Entity parentEntity)
        {
            var entityPairList = new List<EntityPair>();
            foreach (Entity entity in entities)
            {
                entityPairList.Add(new EntityPair(entity, parentEntity));
            }
            return AnalysisDataCache.Instance.GetAndMergeResultsFor(entityPairList, variables, new AnalysisDataOptions());
        }
        #endregion Private Methods

        #region Dispose
        /// <summary>
        /// Drops the lookup tables, entity lists and workspace service; any method that reads them
        /// will throw afterwards.
        /// </summary>
        public void Dispose()
        {
            entityToPointTypeDict = null;
            entityToColorDict = null;
            _dateTimetoEntityToDisplayItemMap = null;
            _entityXRangeDict = null;
            _colorByEntities = null;
            _shapeByEntities = null;
            _workspaceService = null;
        }
        #endregion Dispose
    }
}
