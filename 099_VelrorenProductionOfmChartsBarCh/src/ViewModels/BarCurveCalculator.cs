/*
 * Builds bar-chart data for one Y variable across a list of entities. Bars can be split into
 * stacks by the entities related to each one in a chosen category. The constructor checks its
 * inputs and looks up each entity's related entities when splitting. PopulateDictionary then fills
 * a date → entity → items map through SetDisplayItems, and SetRanges derives the Y axis range and,
 * for stacks, each bar's net height. After that, DateRange lists the sorted sample dates and
 * CurrentColorByEntities holds one color view model per distinct related-entity name. GetCurve
 * returns the items for any one date. Dispose swaps the collections for empty ones.
 */
namespace Velroren.Production.Ofm.Charts.BarChart.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Media;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Charts.Common.DataCache;
    using Velroren.Production.Ofm.Charts.Common.Extensions;
    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Charts.Common.Models;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.ViewModels;

    /// <summary>
    /// Holds per-date chart items for the entities passed in, plus the Y range that covers them;
    /// all data is computed once in the constructor.
    /// </summary>
    public class BarCurveCalculator : ViewModelBase, IDisposable
    {
        private readonly ContainerVariableViewModel _yVariable;
        /// <summary>
        /// Keyed by sample date, then by an entity from Entities. Inner maps come from
        /// CreateDictionaryEntryForDate, so items are only ever stored under those entities.
        /// </summary>
        private Dictionary<DateTime, Dictionary<Entity, List<ScatterSeriesItem>>> _dateTimeToentitytoDisplayItemMap;
        private readonly EntityIdentifierViewModel _splityByCategory;


        private List<Entity> _splitByEntities;

        public List<Entity> SplitByEntities
        {
            get { return _splitByEntities; }
        }

        public EntityIdentifierViewModel SplitbyCategory
        {
            get { return _splityByCategory; }
        }

        /// <summary>
        /// Maps each entity to its related entities in the split category; the lists stay empty
        /// when not splitting.
        /// </summary>
        Dictionary<Entity,List<Entity>> _entityToSplitByEntitiesDict=new Dictionary<Entity, List<Entity>>();
        

        public BarCurveCalculator(AnalysisResults analysisResults, ContainerVariableViewModel yVariable,
            List<Entity> entities, EntityIdentifierViewModel splitBycategory, bool isLog)
        {
            if (yVariable == null)
            {
                throw new ArgumentNullException("yVariable");
            }
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }
            // A null entity or one with an empty name rejects the whole list, before any state
            // other than the date map is set.
            if (entities.Any(e=>e==null || string.IsNullOrEmpty(e.Name)))
            {
                throw new InvalidDataException("The entities have invalid item");
            }
            // Created before the workspace check, so the map exists even when the constructor
            // returns early with _yVariable and Entities unset.
            this._dateTimeToentitytoDisplayItemMap = new Dictionary<DateTime, Dictionary<Entity, List<ScatterSeriesItem>>>();

            if (WorkspaceService == null)
            {
                return;
            }
            
            _yVariable = yVariable;
            this._splityByCategory = splitBycategory;

            // set entities
            Entities = entities;

            // An invalid Y variable yields a fixed 0–100 range and no items; DateRange and
            // CurrentColorByEntities are left unset in that case.
            if (!_yVariable.IsValid())
            {
                YValueRange = new RangeDouble(0, 100);
                _dateTimeToentitytoDisplayItemMap.Clear();
                return;
            }

            // One empty list per entity; a repeated entity collapses onto a single key.
            foreach (var e in Entities)
            {
                if (e == null)
                {
                    continue;
                }
                _entityToSplitByEntitiesDict[e] = new List<Entity>();
            }
            

            if (IsSplit)
            {
                foreach (var e in this._entityToSplitByEntitiesDict)
                {
                    // Related entities are appended per entity, so the same related entity can
                    // appear under several entities.
                    e.Value.AddRange(WorkspaceService.GetRelatedEntities(e.Key, _splityByCategory.CategoryType, _splityByCategory.CategoryValueName, true));
                }
            }
            
            //// First collect the data
            PopulateDictionary(analysisResults, isLog);
            // Set fields
            DateRange = _dateTimeToentitytoDisplayItemMap.Keys.Where(x => !x.Equals(DateTime.MinValue))
                .Select(x => x).OrderBy(x => x).ToList();
            // The flattened related entities, with repeats across entities removed by Entity
            // equality.
            _splitByEntities = this._entityToSplitByEntitiesDict.Values.SelectMany(xt => xt).Distinct().ToList();
            // Distinct Entity objects that share a name fall into one group, so they get one color
            // entry, keyed by the first in the group.
            var grouped = _splitByEntities.GroupBy(x => x.Name)
                .OrderBy(x => x.Key); //Make a list of all those entities and their grouping to show them in the same color
            CurrentColorByEntities = new Dictionary<Entity, EntityViewModel>();
            foreach (var item in grouped)
            {
                Entity key= item.First();
                CurrentColorByEntities.Add(key, new EntityViewModel(key));
            }
        }

        /// <summary>
        /// One EntityViewModel per distinct related-entity name; it stays empty when not splitting,
        /// because there are no related entities.
        /// </summary>
        public Dictionary<Entity, EntityViewModel> CurrentColorByEntities { get; private set; }

          
        public IEnumerable<Entity> Entities { get; }

        /// <summary>
        /// Note that SetRanges changes MinValue and MaxValue on this object directly, not through
        /// the property setter.
        /// </summary>
        private RangeDouble _yValueRange;

        public RangeDouble YValueRange
        {
            get { return _yValueRange; }
            private set
            {
                Set(ref _yValueRange, value, "YValueRange");
            }
        }

        private List<DateTime> _dateRange;

        /// <summary>
        /// Sorted dates that have data, with DateTime.MinValue excluded.
        /// </summary>
        public List<DateTime> DateRange
        {
            get { return _dateRange; }
            set { _dateRange = value; OnPropertyChanged("DateRange"); }
        }
        
        /// <summary>
        /// Gets the workspace service.
        /// </summary>
        /// <value>
        /// The workspace service.
        /// </value>
        private IWorkspaceFacade WorkspaceService
        {
            // Read on every access rather than cached; the constructor skips all work when it is
            // null.
            get { return OfmServices.WorkspaceFacade; }
        }

        /// <summary>
        /// Creates the dictionary entry for date.
        /// </summary>
        /// <returns>Dictionary.</returns>
        private Dictionary<Entity, List<ScatterSeriesItem>> CreateDictionaryEntryForDate()
        {
            // Gives every entity an empty list for a new date, so each date later shows every
            // entity, even one without data.
            Dictionary<Entity, List<ScatterSeriesItem>> entityToValueMap = new Dictionary<Entity, List<ScatterSeriesItem>>();
            foreach (Entity entity in Entities)
            {
                entityToValueMap[entity] = new List<ScatterSeriesItem>();
            }
            return entityToValueMap;
        }


        /// <summary>
        /// Fills the date map. When splitting, each (related entity, entity) pair's values are
        /// stored under the entity, with the raw value kept in ColorByValue; SetRanges later sets
        /// YValue. Without splitting, each entity's own values go straight into YValue and Value.
        /// SetRanges must run last, because it reads every stored item.
        /// </summary>
        private void PopulateDictionary(AnalysisResults analysisResults, bool isLog)
        {
            // Now build the dictionary from dates to values for each entity
            
            if (IsSplit)
            {
                foreach (var itemKey in this._entityToSplitByEntitiesDict.Keys)
                {                    
                    var item = itemKey;
                    foreach (var splitEntity in this._entityToSplitByEntitiesDict[itemKey])
                    {
                        // The pair order is (related entity, entity); a pair with no result adds
                        // nothing to the stack.
                        var result = analysisResults.Find(new EntityPair(splitEntity, itemKey), _yVariable);
                        if (result != null)
                        {
                            Entity currentEntity = result.EntityPair.Entity;
                            // Color, name and identifier come from the related entity and replace
                            // the series line color set in SetDisplayItems, so each stack segment
                            // is colored by its related entity.
                            var entityColor =OfmServices.WorkspaceFacade.EntityColor(currentEntity).ToColor();                            
                            var entityIdentifier = currentEntity.ToEntityIdentifier();
                            var entityShortName = OfmServices.WorkspaceFacade.GetEntityDisplayName(currentEntity);
                            SetDisplayItems((x, y) =>
                                            {
                                                x.ColorByName = entityShortName;
                                                x.ColorByEntityIdentifier = entityIdentifier;
                                                x.ColorByValue = y;
                                                x.Color = entityColor;
                                            }, result, item);
                        }                       
                    }
                }                
            }
            else
            {
                if (_yVariable != null)
                {
                    // Read once outside the loop so the per-value delegate does not query the
                    // variable again.
                    var isDateVariable = _yVariable.IsVariableTypeDate;
                    // Caches each OFM date value's OLE date conversion across all entities; for
                    // example, two entities that share a sample value convert it once.
                    var dict = new Dictionary<double, double>();
                    foreach (Entity currentEntity in Entities)
                    {
                        // The pair has no second entity when not splitting; a null result is
                        // skipped inside SetDisplayItems.
                        var result = analysisResults.Find(new EntityPair(currentEntity, null), _yVariable);
                        SetDisplayItems(delegate(ScatterSeriesItem x, double y)
                        {
                            if (double.IsNaN(y))
                            {
                                x.YValue = y;
                            }
                            else if (isDateVariable)
                            {
                                double toOaDate;
                                if (!dict.TryGetValue(y, out toOaDate))
                                {
                                    toOaDate = y.OfmDateToDateTime().ToOADate();
                                    dict.Add(y, toOaDate);
                                }
                                x.YValue = toOaDate;
                            }
                            else
                            {
                                x.YValue = y;
                            }

                            // Value mirrors YValue, so for date variables it also holds the OLE
                            // date, not the raw value.
                            x.Value = x.YValue;
                        }, result, result?.EntityPair?.Entity);
                    }
                }
            }
            // Runs after all items exist, since the range and the stacked heights depend on the
            // complete data.
            SetRanges(isLog);

            }

        /// <summary>
        /// Computes the Y axis range and, when splitting, each bar's net height. For each date and
        /// entity, non-NaN ColorByValue values are summed separately as positives and negatives.
        /// For example, 5, -2 and 3 give sum 8 and subtractValue -2. Every item in that bar then
        /// gets YValue 6. In linear mode MaxValue can rise to 8 and MinValue can fall to -2.
        /// </summary>
        private void SetRanges(bool isLog)
        {
            // Put in dummy placeholders to support plot of no data.
            YValueRange = RangeDouble.DefaultRange;
            bool valuefound = false;
            foreach (var item in _dateTimeToentitytoDisplayItemMap)
            {
                var scatterPointsByEntityMap = item.Value;
                if (IsSplit)
                {
                    foreach (var keyValue in scatterPointsByEntityMap)
                    {
                        // A value of zero counts in the positive sum.
                        double sum = keyValue.Value.Where(item1 => !double.IsNaN(item1.ColorByValue) && item1.ColorByValue >= 0).Sum(item1 => item1.ColorByValue);
                        double subtractValue = keyValue.Value.Where(item1 => !double.IsNaN(item1.ColorByValue) && item1.ColorByValue < 0).Sum(item1 => item1.ColorByValue); 
                        // A bar whose positive and negative sums are both near zero, and which
                        // holds at least one NaN, is marked NaN rather than 0.
                        var realSum = Math.Abs(sum) < 0.0001 && Math.Abs(subtractValue) < 0.001 && keyValue.Value.Any(x => double.IsNaN(x.ColorByValue))
                            ? double.NaN
                            : sum + subtractValue;
                        // Set for every date and entity entry, even one with no items, so any date
                        // at all stops the 0–100 fallback in split mode.
                        valuefound = true;
                        if (isLog)
                        {
                            // In log mode only positive sums can lower the minimum, so negative
                            // stack parts never push the axis to or below zero.
                            if (sum > 0 && sum < YValueRange.MinValue)
                                YValueRange.MinValue = sum;
                        }
                        else
                        {
                            if (subtractValue.CompareTo(YValueRange.MinValue) < 0)
                                YValueRange.MinValue = subtractValue;
                        }
                        
                        if (sum.CompareTo(YValueRange.MaxValue) > 0)
                            YValueRange.MaxValue = sum;
                        keyValue.Value.ForEach(x => x.YValue = realSum);
                    }
                }
                else
                {
                    // Without splitting, every non-NaN YValue is passed to YValueRange.SetRange.
                    foreach (var scatterSeriesItem in scatterPointsByEntityMap.Values.SelectMany(x => x))
                    {
                        if (!double.IsNaN(scatterSeriesItem.YValue))
                        {
                            valuefound = true;
                            if (!double.IsNaN(scatterSeriesItem.YValue))
                                YValueRange.SetRange(scatterSeriesItem.YValue);

                        }
                    }
                }
            }
            // No values at all gives a fixed 0–100 axis.
            if (!valuefound)
                YValueRange = new RangeDouble(0,100);
            // Leaves 10% headroom below the smallest positive value on a log axis; for example, a
            // minimum of 2 becomes 1.8.
            if (isLog && YValueRange.MinValue > 0)
                YValueRange.MinValue = YValueRange.MinValue * 0.90;
        }


      

        /// <summary>
        /// Turns one analysis result into items under the given entity, one item per sample date. A
        /// null result adds nothing. A sample date not yet in the map gets a fresh entry for all
        /// entities. If the entity is not a key of that entry, the method returns and skips all
        /// remaining samples. Only values that are doubles become items and reach func; other
        /// values still create the date entry but add no item. Values are matched to SampleTimes by
        /// index.
        /// </summary>
        private void SetDisplayItems(Action<ScatterSeriesItem, double> func, AnalysisResult result, Entity entity)
        {
            if (result == null)
            {
                return;
            }
            
            var displayName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
            // Default item color is the result variable's series line color; the split path's func
            // replaces it.
            var displayColor = result.VariableViewModel.SeriesLineColor;
            EntityIdentifier entityIdentifier = entity.ToEntityIdentifier();
            var valuesAsObjects = result.ValuesAsObjects.ToList();
            for (int i = 0; i < result.SampleTimes.Count; i++)
            {
                var date = result.SampleTimes[i];
                Dictionary<Entity, List<ScatterSeriesItem>> curveItemsByEntity;
                if (!_dateTimeToentitytoDisplayItemMap.TryGetValue(date, out curveItemsByEntity))
                {
                    curveItemsByEntity = CreateDictionaryEntryForDate();
                    _dateTimeToentitytoDisplayItemMap[date] = curveItemsByEntity;
                }

                List<ScatterSeriesItem> scatterSeriesItems;
                if (!curveItemsByEntity.TryGetValue(entity, out scatterSeriesItems))
                {
                    return;
                }

                var scatterSeriesItem = new ScatterSeriesItem
                {
                    Date = date,
                    Entity = entity,
                    DisplayEntityName = displayName,
                    Color = displayColor,
                    EntityIdentifier = entityIdentifier

                };
                
                if (valuesAsObjects[i] is double)
                {
                    func(scatterSeriesItem, (double)valuesAsObjects[i]);
                    scatterSeriesItems.Add(scatterSeriesItem);  
                }
            }
        }

        /// <summary>
        /// True only when a category was given and it is not the None choice.
        /// </summary>
        private bool IsSplit
        {
            get
            {
                return _splityByCategory != null && ! _splityByCategory.IsNone();
            }
        }

        public string CategoryTitle()
        {
            // Reads the category directly, with no IsSplit check.
            return _splityByCategory.CategoryValueName;
        }

        /// <summary>
        /// Builds one curve for the given date. The curve is named after the Y variable, and it is
        /// colored by range when splitting. Entities with no items at a known date get one
        /// placeholder item, named from their identifier. For a date with no data at all, every
        /// non-null entity gets a NaN placeholder named through the workspace, so the chart still
        /// lists every entity.
        /// </summary>
        public CurveViewModel GetCurve(DateTime currentDate)
        {
            // The curve uses an empty EntityIdentifier because it covers all entities, not one.
            var curveData = new CurveViewModel(new OfmCurveBase(new EntityIdentifier(), _yVariable.VariableName))
            {
                ContainerVariable = _yVariable,
                DefaultColor =  new SolidColorBrush(_yVariable.SeriesLineColor),
                IsColoredByRange = IsSplit,
                DisplayTitle = _yVariable.FullDisplayName,
                CurveItems = new List<ScatterSeriesItem>()
            };

            Dictionary<Entity, List<ScatterSeriesItem>> curveItemsByEntityMap;
            if (_dateTimeToentitytoDisplayItemMap.TryGetValue(currentDate, out curveItemsByEntityMap))
            {
                var curveItems = new List<ScatterSeriesItem>();
                foreach (var item in curveItemsByEntityMap)
                {
                    if (item.Value.Count == 0)
                    {
                        EntityIdentifier entityIdentifier = item.Key.ToEntityIdentifier();
                        curveItems.Add(new ScatterSeriesItem
                        {
                            Entity = item.Key,
                            EntityIdentifier = entityIdentifier,
                            DisplayEntityName = entityIdentifier.DisplayName
                        });
                    }
                    else
                    {
                        // When splitting, these are the stacked segments, all of which carry the
                        // same net YValue.
                        curveItems.AddRange(item.Value);
                    }
                }
                curveData.CurveItems = curveItems;

            }
            else
            {
                var curveItems = new List<ScatterSeriesItem>();                
                foreach (var z in Entities)
                {
                    if(z==null) continue;                    
                    curveItems.Add(new ScatterSeriesItem
                    {
                        Entity = z,
                        DisplayEntityName = OfmServices.WorkspaceFacade.GetEntityDisplayName(z),
                        YValue = double.NaN,
                        EntityIdentifier = z.ToEntityIdentifier()
                    });
                }
                curveData.CurveItems = curveItems;
            }

            return curveData;
        }

        #region Object Cleanup

        /// <summary>
        /// Replaces the collections instead of clearing them, so lists already handed out through
        /// SplitByEntities keep their contents.
        /// </summary>
        public void Dispose()
        {
            //Help Garbage collection for large objects.
            _dateTimeToentitytoDisplayItemMap = new Dictionary<DateTime, Dictionary<Entity, List<ScatterSeriesItem>>>();
            this._entityToSplitByEntitiesDict = new Dictionary<Entity, List<Entity>>();
            this._splitByEntities = new List<Entity>(); 
        }

        #endregion Object Cleanup
    }
}
