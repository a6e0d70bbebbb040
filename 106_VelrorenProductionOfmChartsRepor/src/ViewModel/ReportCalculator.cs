/*
 * Turns analysis results for a report's entities into series items keyed by entity pair and sample
 * time, then derives value ranges and colored report columns from them. The constructor runs the
 * steps in order. First it fills the static color lookup from the color-by category's entities,
 * then Calculate builds EntitytoReportItemsDict, split by category when one is set. Finally
 * SetRanges scans that dictionary for the X, Y and color-by ranges. GetReportColumns runs later
 * and reads both the dictionary and the color lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
  public class ReportCalculator : ViewModelBase
  {
    private readonly DimensionsViewModel dimensions;
    private readonly IWorkspaceFacade workspaceService;

    public ReportCalculator(ReportEntityContainerViewModel gridColumnContainer, IWorkspaceFacade workspaceService, bool isLocked, AnalysisResults results)
    {
      this.workspaceService = workspaceService;

      VariableColumn = gridColumnContainer.ContainerVariable;
      dimensions = gridColumnContainer.DimensionsViewModel;

      PopulateColorByDictionaries();

      Calculate(gridColumnContainer.GetCurrentEntities(isLocked), gridColumnContainer.SplitByCategory, results);

      SetRanges();
    }

    /// <summary>
    /// Set to true in SetRanges as soon as any item has a non-NaN X value; while false, the X range
    /// is replaced by a NaN range.
    /// </summary>
    private bool HasValidXRange { get; set; }
    private bool HasValidYRange { get; set; }

    public ReportVariableViewModel VariableColumn
    {
      get { return GetValue<ReportVariableViewModel>("VariableColumn"); }
      set { SetValue(value, "VariableColumn"); }
    }
    
    
    /// <summary>
    /// Outer key is the entity pair; the inner dictionary holds one item per sample time for that
    /// pair. Calculate replaces the whole dictionary before filling it.
    /// </summary>
    private Dictionary<EntityPair, Dictionary<DateTime, ReportSeriesItem>> EntitytoReportItemsDict
      = new Dictionary<EntityPair, Dictionary<DateTime, ReportSeriesItem>>();

    private List<DateTime> dateRangeBackingField;
    private RangeDouble xValueRangeBackingField;
    private RangeDouble yValueRangeBackingField;

    public RangeDouble XValueRange
    {
      get { return xValueRangeBackingField; }
      private set { Set(ref xValueRangeBackingField, value); }
    }

    public RangeDouble YValueRange
    {
      get { return yValueRangeBackingField; }
      private set { Set(ref yValueRangeBackingField, value); }
    }

    public List<DateTime> DateRange
    {
      get { return dateRangeBackingField; }
      set
      {
        dateRangeBackingField = value;
        OnPropertyChanged("DateRange");
      }
    }

    /// <summary>
    /// Builds one ReportEntityViewModel per entity pair and distinct parent identifier found in
    /// that pair's items. Each report is colored from the static color lookup when a color-by
    /// category is valid. The set of entities that supplied a color is then published to the
    /// container's DimensionsViewModel.
    /// </summary>
    public IList<ReportEntityViewModel> GetReportColumns(ReportEntityContainerViewModel container)
    {
      var reports = new List<ReportEntityViewModel>();

      var coloredByEntities = new HashSet<Entity>();

      var currentEntity = OfmServices.WorkspaceFacade?.GetCurrentEntity();

      foreach (var dictKey in EntitytoReportItemsDict.Keys)
      {
        // Items are ordered by sample time; this full list is given to every report created for
        // the pair below.
        var entities = EntitytoReportItemsDict[dictKey].OrderBy(k => k.Key).Select(x => x.Value).ToList();
        var entityIdentifiers = EntitytoReportItemsDict[dictKey].Values.Select(x => x.ParentEntity.ToEntityIdentifier()).Distinct();

        foreach (var entityIdentifier in entityIdentifiers)
        {
          var reportModel = new OfmReportEntity(dictKey.EntityIdentifier, entityIdentifier);
          var report = new ReportEntityViewModel(reportModel, container, entities)
          {
            ContainerVariable = container.ContainerVariable,
            ParentViewModel = container
          };
          
          // The identifier is matched first by entity name. Failing that, it is the first
          // identifier with an empty EntityName and a non-null CategoryValueName other than
          // "Current" that occurs in the entity's Path.
          var identifier = container.EntityIdentifierList.OfType<EntityIdentifierViewModel>().FirstOrDefault(x => x.EntityName == dictKey.Entity.Name) 
                           ?? container.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(x => x.EntityName == String.Empty).FirstOrDefault(x => x.CategoryValueName != null && x.CategoryValueName != "Current" && dictKey.Entity.Path.Contains(x.CategoryValueName));
          // Without a matching identifier, the report counts as current only when the pair's
          // entity is the workspace's current entity.
          report.IsCreatedWithCurrentEntity = identifier != null ? identifier.IsCurrentEntity : dictKey.Entity == currentEntity;

          var entityId = dictKey.EntityIdentifier;

          // When the pair was built from the color-by category itself, the entity's own color is
          // used. Otherwise the first related entity of that category, by name, supplies the
          // color.
          if (IsColorByCategoryValid)
          {
            if (entityId.CategoryValueName == dimensions.ColorByCategory.CategoryValueName)
            {
              SetReportColorBasedOnEntity(dictKey.Entity, report, coloredByEntities);
            }
            else
            {
              var entity = OfmServices.WorkspaceFacade.GetRelatedEntities(dictKey.Entity, dimensions.ColorByCategory.CategoryType, dimensions.ColorByCategory.CategoryValueName, false).OrderBy(x => x.Name).FirstOrDefault();
              if (entity != null)
                SetReportColorBasedOnEntity(entity, report, coloredByEntities);
            }
          }


          // A report is flagged as colored whenever coloring is configured, even if no color was
          // found for its entity.
          report.IsColored = IsColorByCategoryValid || dimensions.HasValidColorByRange;
          reports.Add(report);
        }
      }
      // The HashSet keeps each coloring entity once, however many reports it colored.
      container.DimensionsViewModel.ColoredByEntities = coloredByEntities.Select(x => new EntityViewModel(x)).ToList();
      return reports;
    }

    private IEnumerable<Entity> GetEntitiesForCategoryName(EntityIdentifierViewModel identifier)
    {
      // A null identifier, an empty or null CategoryValueName, or the value "None" all produce an
      // empty list without querying the workspace.
      if (String.IsNullOrEmpty(identifier?.CategoryValueName) || identifier.CategoryValueName == "None")
        return new List<Entity>();
      var entities = OfmServices.WorkspaceFacade.GetEntitiesForCategory(identifier.CategoryType, identifier.CategoryValueName, false);
      return entities;
    }

    /// <summary>
    /// Static, so it is shared by every ReportCalculator. Entries are added or overwritten by
    /// entity Target, and none are removed in this class.
    /// </summary>
    private static readonly Dictionary<NamedWorkspaceItem, Tuple<Entity, Color>> EntityToColorDict = new Dictionary<NamedWorkspaceItem, Tuple<Entity, Color>>();
    private IEnumerable<Entity> _colorByEntities = new List<Entity>();

    private void PopulateColorByDictionaries()
    {
      if (dimensions == null)
        return;

      // Only entities of the color-by category get entries, so reports whose entities fall outside
      // it stay uncolored.
      _colorByEntities = GetEntitiesForCategoryName(dimensions.ColorByCategory);

      foreach (var entity in _colorByEntities)
      {
        EntityToColorDict[entity.Target] = new Tuple<Entity, Color>(entity, OfmServices.WorkspaceFacade.EntityColor(entity).ToColor());
      }
    }

    /// <summary>
    /// Does nothing when the entity's Target has no entry in the lookup. ColorByName is set to the
    /// display name of the entity passed in, which may be a related entity rather than the report's
    /// own.
    /// </summary>
    private static void SetReportColorBasedOnEntity(Entity entity, ReportEntityViewModel report, HashSet<Entity> coloredByEntities)
    {
      Tuple<Entity, Color> entityColorPair;
      if (EntityToColorDict.TryGetValue(entity.Target, out entityColorPair))
      {
        report.DimensionColor = new SolidColorBrush(entityColorPair.Item2);
        coloredByEntities.Add(entityColorPair.Item1);
        foreach (var item in report.EntityColumnItems)
        {
          item.ColorByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
        }
      }
    }

    private bool IsColorByCategoryValid
    {
      get { return dimensions != null && dimensions.ColorByCategory != null && dimensions.ColorByCategory.CategoryType != CategoryType.None; }
    }

    /// <summary>
    /// Returns with an empty dictionary when the report variable is invalid. Otherwise each base
    /// entity yields one or more entity pairs, and each pair with a result gets its cleaned series
    /// dictionary.
    /// </summary>
    private void Calculate(IEnumerable<Entity> baseEntities, EntityIdentifierViewModel splitByCategory, AnalysisResults results)
    {
      EntitytoReportItemsDict = new Dictionary<EntityPair, Dictionary<DateTime, ReportSeriesItem>>();
      if (!VariableColumn.VariableViewModel.IsValid())
        return;

      foreach (var startingEntity in baseEntities)
      {
        var pairs = new List<EntityPair>();

        Entity parentEntity;
        // With a split category, each related entity is paired with the base entity, which becomes
        // the parent. Example: base W1 with related C1 and C2 gives pairs (C1, W1) and (C2, W1).
        // Without one, the pair is (W1, null) with no parent.
        if (splitByCategory != null && splitByCategory.CategoryType != CategoryType.None)
        {
          var splitEntities = workspaceService.GetRelatedEntities(startingEntity, splitByCategory.CategoryType, splitByCategory.CategoryValueName, true);
          foreach (var entity in splitEntities)
          {
            pairs.Add(new EntityPair(entity, startingEntity));
          }
          parentEntity = startingEntity;
        }
        else
        {
          pairs.Add(new EntityPair(startingEntity, null));
          parentEntity = null;
        }

        foreach (var pair in pairs)
        {
          var valueResult = results.Find(pair, new ContainerVariableViewModel(VariableColumn.ContainerVariable));
          // Pairs without a value result get no entry, so they produce no report column.
          if (valueResult == null)
            continue;
          // Color-by values are looked up only when the color-by variable is enabled; otherwise
          // items keep their default ColorByValue.
          var colorByResult = dimensions.IsColorByVariableEnabled
            ? results.Find(pair, dimensions.ColorByVariable)
            : null;

          var itemList = PopulateValues(pair, valueResult, colorByResult, parentEntity);
          CleanupValues(itemList);
          EntitytoReportItemsDict[pair] = itemList;
        }
      }
    }

    private Dictionary<DateTime, ReportSeriesItem> PopulateValues(EntityPair entityPair, AnalysisResult valueResult, AnalysisResult colorByResult, Entity parentEntity)
    {
      var dict = new Dictionary<DateTime, ReportSeriesItem>();

      var valueList = valueResult.ValuesAsObjects.ToList();
      // The item's generic type comes from the runtime type of the first value. TypeCode is used
      // only when the value list is empty.
      var valueDataType = valueList.Count > 0 ? valueList.First().GetType() : null;

      var colorByList = colorByResult != null
        ? colorByResult.ValuesAsObjects.ToList()
        : null;

      var isDate = valueResult.VariableViewModel.IsVariableTypeDate;

      var entityName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entityPair.Entity);

      for (int i = 0; i < valueResult.SampleTimes.Count; i++)
      {
        var sample = valueResult.SampleTimes[i];
        ReportSeriesItem item;
        // A repeated sample time reuses the existing item, so the later value overwrites the
        // earlier one.
        if (!dict.TryGetValue(sample, out item))
        {
          if (valueDataType != null)
          {
            if (valueDataType == typeof (DateTime))
            {
              item = new ReportSeriesItem<DateTime>();
            }
            if (valueDataType == typeof (string))
            {
              item = new ReportSeriesItem<string>();
            }
            if (valueDataType == typeof (double))
            {
              item = new ReportSeriesItem<double>();
            }
          }
          else
          {
            switch (valueResult.TypeCode)
            {
              case ResultValueTypeCode.DateTime:
                item = new ReportSeriesItem<DateTime>();
                break;

              case ResultValueTypeCode.String:
                item = new ReportSeriesItem<string>();
                break;

              default:
                item = new ReportSeriesItem<double>();
                // IsDate is set only in this fallback branch, from the variable's date flag.
                item.IsDate = isDate;
                break;
            }
          }
          item.Date = sample;
          item.Entity = entityPair.Entity;
          item.DisplayEntityName = entityName;
          item.ParentEntity = parentEntity;
          dict[sample] = item;
        }
        item.ObjectValue = valueList[i];
        if (colorByResult != null)
        {
          // When both results have equally many samples they are paired by index. Otherwise each
          // sample time is searched in the color-by times. Example: value times [t1, t2, t3]
          // against color-by times [t1, t3] gives t2 no color-by value and t3 the value at index
          // 1.
          if (colorByResult.SampleTimes.Count != valueResult.SampleTimes.Count)
          {
            var colorByIndex = colorByResult.SampleTimes.IndexOf(sample);
            if (colorByIndex >= 0)
            {
              item.ColorByValue = (double) colorByList[colorByIndex];
            }
          }
          else
          {
            item.ColorByValue = (double) colorByList[i];
          }
        }
      }
      return dict;
    }


    /// <summary>
    /// Removes items that carry no usable data. Doubles go when both XValue and the value are NaN.
    /// Strings go when XValue is NaN or equal to 0 and the text is null or empty. DateTimes go when
    /// XValue is NaN or equal to 0 and the value is DateTime.MinValue.
    /// </summary>
    private void CleanupValues(Dictionary<DateTime, ReportSeriesItem> dict)
    {
      // The keys are copied first so entries can be removed while looping.
      foreach (var key in dict.Keys.ToList())
      {
        var item = dict[key];
        if (item.DataType == typeof (double))
        {
          if (Double.IsNaN(item.XValue) && Double.IsNaN((Double) item.ObjectValue))
          {
            dict.Remove(key);
          }
        }
        if (item.DataType == typeof (string))
        {
          if ((Double.IsNaN(item.XValue) && String.IsNullOrEmpty((string) item.ObjectValue)) ||
              (MathUtility.IsEqual(item.XValue, 0) && String.IsNullOrEmpty((string) item.ObjectValue)))
          {
            dict.Remove(key);
          }
        }
        if (item.DataType == typeof (DateTime))
        {
          if ((Double.IsNaN(item.XValue) && (DateTime) item.ObjectValue == DateTime.MinValue) ||
              (MathUtility.IsEqual(item.XValue, 0) && (DateTime) item.ObjectValue == DateTime.MinValue))
          {
            dict.Remove(key);
          }
        }
      }
    }

    /// <summary>
    /// Scans every item of every pair and feeds each non-NaN X value, each non-NaN double value and
    /// each non-NaN color-by value into its range. Ranges with no valid values end as NaN ranges.
    /// The color-by range is written to the dimensions even when empty.
    /// </summary>
    private void SetRanges()
    {
      XValueRange = RangeDouble.DefaultRange;
      YValueRange = RangeDouble.DefaultRange;
      var colorByValueRange = RangeDouble.DefaultRange;

      foreach (var index in EntitytoReportItemsDict)
      {
        foreach (var seriesItem in index.Value.Values)
        {
          if (!Double.IsNaN(seriesItem.XValue))
          {
            HasValidXRange = true;
            // XValueRange and YValueRange are updated in place through SetRange on the instances
            // assigned at the start.
            XValueRange.SetRange(seriesItem.XValue);
          }
          // Only double-typed items contribute to the Y range; string and DateTime values are
          // skipped.
          if (seriesItem.DataType == typeof (double) && !Double.IsNaN((Double) seriesItem.ObjectValue))
          {
            HasValidYRange = true;
            YValueRange.SetRange((Double) seriesItem.ObjectValue);
          }
          // Color-by values count only while the color-by variable is valid.
          if (dimensions.ColorByVariable.IsValid() && !Double.IsNaN(seriesItem.ColorByValue))
          {
            colorByValueRange.SetRange(seriesItem.ColorByValue);
          }
        }
      }
      // always prefer no range instead of undefined double range.
      if (!HasValidXRange)
      {
        XValueRange = new RangeDouble(Double.NaN, Double.NaN);
      }
      if (!HasValidYRange)
      {
        YValueRange = new RangeDouble(Double.NaN, Double.NaN);
      }
      dimensions.ColorByValueRange = colorByValueRange;
    }
  }
}
