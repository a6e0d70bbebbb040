using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls.DashboardCacheControl;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common
{
    public class WorkspaceService : IWorkspaceFacade
    {
        private readonly Workspace _workSpace;
        public static Entity _currentFilter;
        public static Entity _currentEntity;
        private const string completionsSelectedPrefix = " Completions Selected";

        private Dictionary<string, Entity> completionDictionary = new Dictionary<string, Entity>();
        private string lastCurrentFilterPath;

        public WorkspaceService(Workspace workspace)
        {
            _workSpace = workspace;
            _currentFilter = null;
            _currentEntity = null;
        }

        public IList<System.Windows.Media.Color> OfmColors
        {
            get
            {
                var colors = new List<System.Windows.Media.Color>();
                foreach (var c in _workSpace.Colors)
                {
                    colors.Add(c.ToColor());
                }

                return colors;
            }
        }

        public bool IsEntityColorReadOnly
        {
            get { return _workSpace.EntityServices.IsEntityColorReadOnly(); }
        }

        public bool UpdateEntityColor(Entity entity, RgbaColor color)
        {
            var result = _workSpace.EntityServices.UpdateEntityColor(entity, color);

            if (result)
            {
                EntityColorChanged?.Invoke(entity, new EventArgs());
            }

            return result;
        }

        public RgbaColor EntityColor(Entity entity)
        {
            return _workSpace.EntityServices.EntityColor(entity);
        }

        public void ClearEntityColorCache()
        {
            _workSpace.EntityServices.ClearEntityColorCache();
        }

        public Workspace GetCurrentWorkspace()
        {
            return _workSpace;
        }

        public Entity GetEntityFromName(Entity currentFilter, string entityName, string categoryName)
        {
            if (_workSpace == null || string.IsNullOrEmpty(categoryName) || string.IsNullOrEmpty(entityName))
            {
                return null;
            }

            Entity rhsEntity;
            Entity lhsEntity = null;
            if (categoryName.Equals("Current", StringComparison.CurrentCultureIgnoreCase))
            {
                lhsEntity = GetCurrentEntity();
            }
            else if (categoryName.Equals("Completion", StringComparison.CurrentCultureIgnoreCase))
            {
                if (currentFilter == null)
                {
                    rhsEntity = null;
                }
                else if (_workSpace.UseAliasAsDisplayName)
                {
                    rhsEntity = currentFilter.Completions.FirstOrDefault(x => x.DisplayName.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity() ??
                                GetCurrentFilterCompletionEntity(currentFilter, entityName);
                }
                else
                {
                    rhsEntity = GetCurrentFilterCompletionEntity(currentFilter, entityName);
                }

                if (rhsEntity != null && currentFilter != null)
                {
                    lhsEntity = rhsEntity.Intersect(currentFilter);
                }
            }
            else if (categoryName.Equals("Wellbore", StringComparison.CurrentCultureIgnoreCase))
            {
                rhsEntity = _workSpace.Wellbores.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (rhsEntity != null && currentFilter != null)
                {
                    lhsEntity = rhsEntity.Intersect(currentFilter);
                }
            }
            else if (categoryName.Equals("FilterArchive", StringComparison.CurrentCultureIgnoreCase))
            {
                rhsEntity = _workSpace.FilterArchives.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (rhsEntity != null && currentFilter != null)
                {
                    lhsEntity = rhsEntity.Intersect(currentFilter);
                }
            }
            else if (categoryName != null && categoryName.StartsWith("Pattern"))
            {
                var actualName = categoryName.Replace("Pattern: ", "");
                rhsEntity = _workSpace.PatternSets[actualName].FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (rhsEntity != null && currentFilter != null)
                {
                    lhsEntity = rhsEntity.Intersect(currentFilter);
                }
            }
            else
            {
                var category = _workSpace.Categories.FirstOrDefault(x => x.Name.Equals(categoryName, StringComparison.CurrentCultureIgnoreCase));
                if (category == null)
                {
                    return null;
                }

                rhsEntity = category.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (rhsEntity != null && currentFilter != null)
                {
                    lhsEntity = rhsEntity.Intersect(currentFilter);
                }
            }

            return lhsEntity;
        }

        private Entity GetCurrentFilterCompletionEntity(Entity currentFilter, string entityName)
        {
            Entity retCompletionEntity;
            if (lastCurrentFilterPath != currentFilter.Path)
            {
                completionDictionary = new Dictionary<string, Entity>();
                foreach (var completion in currentFilter.Completions)
                {
                    var completionEntity = completion.GetEntity();
                    completionDictionary.Add(completionEntity.Name.ToLower(CultureInfo.InvariantCulture), completionEntity);
                }

                lastCurrentFilterPath = currentFilter.Path;
            }

            if (completionDictionary.TryGetValue(entityName.ToLower(CultureInfo.InvariantCulture), out retCompletionEntity))
            {
                return retCompletionEntity;
            }

            return null;
        }

        /// <summary>
        /// Method to find the DisplayName of the entity specified by the caller.
        /// </summary>
        public string GetEntityDisplayName(string entityName, string categoryName)
        {
            Entity completionEntity;
            Entity lhsEntity = null;
            var currentFilter = GetCurrentFilter();
            if (categoryName.Equals("Current", StringComparison.CurrentCultureIgnoreCase))
            {
                lhsEntity = GetCurrentEntity();
            }
            else if (categoryName.Equals("Completion", StringComparison.CurrentCultureIgnoreCase))
            {
                completionEntity = _workSpace.Completions.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (completionEntity != null && currentFilter != null)
                {
                    lhsEntity = completionEntity.Intersect(currentFilter);
                }
            }
            else if (categoryName.Equals("Wellbore", StringComparison.CurrentCultureIgnoreCase))
            {
                completionEntity = _workSpace.Wellbores.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (completionEntity != null && currentFilter != null)
                {
                    lhsEntity = completionEntity.Intersect(currentFilter);
                }
            }
            else if (categoryName.Equals("FilterArchive", StringComparison.CurrentCultureIgnoreCase))
            {
                completionEntity = _workSpace.FilterArchives.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (completionEntity != null && currentFilter != null)
                {
                    lhsEntity = completionEntity.Intersect(currentFilter);
                }
            }
            else if (categoryName != null && categoryName.StartsWith("Pattern"))
            {
                var actualName = categoryName.Replace("Pattern: ", "");
                completionEntity = _workSpace.PatternSets[actualName].FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (completionEntity != null && currentFilter != null)
                {
                    lhsEntity = completionEntity.Intersect(currentFilter);
                }
            }
            else
            {
                var category = _workSpace.Categories.FirstOrDefault(x => x.Name.Equals(categoryName, StringComparison.CurrentCultureIgnoreCase));
                if (category == null)
                {
                    return null;
                }

                completionEntity = category.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.CurrentCultureIgnoreCase))?.GetEntity();
                if (completionEntity != null && currentFilter != null)
                {
                    lhsEntity = completionEntity.Intersect(currentFilter);
                }
            }

            return GetEntityDisplayName(lhsEntity);
        }

        public string GetEntityDisplayName(Entity entity)
        {
            if (entity == null)
            {
                return string.Empty;
            }

            if (entity.Target == null)
            {
                var components = entity.Name.Split('+');

                if (components.Length < 2 || entity.IsPatterns)
                {
                    return entity.Name;
                }

                return completionsSelectedPrefix + " (" + components.Length + ")";
            }

            if (!(entity.Target is Completion))
            {
                return entity.Name;
            }

            Completion target = entity.Completions.FirstOrDefault();

            if (target == null)
            {
                return entity.Name;
            }

            return target.DisplayName;
        }

        public Entity GetCurrentEntity()
        {
            return _currentEntity ?? (_currentEntity = _workSpace?.CurrentEntity);
        }

        public void SetCurrentEntity(Entity entity)
        {
            var uiDriver = OfmServices.PluginManagerFacade.UiDriver();
            if (uiDriver == null || _workSpace == null)
            {
                return;
            }

            uiDriver.SetCurrentEntity(entity);
        }

        public void SetEntitiesToCurrentEntity(List<Entity> entities)
        {
            if (_workSpace == null || entities == null || entities.Count == 0)
            {
                return;
            }

            var entityCount = entities.Count;
            var entity = entityCount == 1 ? entities[0] : entities[0] + entities[1];

            for (int i = 2; i < entityCount; i++)
            {
                entity += entities[i];
            }

            SetCurrentEntity(entity);
        }

        public void AddEntitiesToCurrentEntity(List<Entity> entities)
        {
            if (_workSpace == null || entities == null || entities.Count == 0)
            {
                return;
            }

            var entityCount = entities.Count;
            var entity = entityCount == 1 ? entities[0] : entities[0] + entities[1];

            for (int i = 2; i < entityCount; i++)
            {
                entity += entities[i];
            }

            var curEntity = GetCurrentEntity();
            if (curEntity == null)
            {
                SetCurrentEntity(entity);
                return;
            }

            var newCurrentEntity = curEntity + entity;
            SetCurrentEntity(newCurrentEntity);
        }

        public void AddToCurrentEntity(Entity entity)
        {
            if (_workSpace == null || entity == null)
            {
                return;
            }

            var currentEntity = GetCurrentEntity();
            if (currentEntity == null)
            {
                SetCurrentEntity(entity);
                return;
            }

            var newCurrentEntity = currentEntity + entity;
            SetCurrentEntity(newCurrentEntity);
        }

        public void RemoveEntitiesFromCurrentEntity(List<Entity> entities)
        {
            if (_workSpace == null || entities == null || entities.Count == 0)
            {
                return;
            }

            var entityCount = entities.Count;
            var entity = entityCount == 1 ? entities[0] : entities[0] + entities[1];

            for (int i = 2; i < entityCount; i++)
            {
                entity += entities[i];
            }

            var currentEntity = GetCurrentEntity();
            if (currentEntity == null)
            {
                return;
            }

            var newCurrentEntity = currentEntity - entity;
            SetCurrentEntity(newCurrentEntity);
        }

        public void RemoveFromCurrentEntity(Entity entity)
        {
            if (_workSpace == null || entity == null)
            {
                return;
            }

            var currentEntity = GetCurrentEntity();
            if (currentEntity == null)
            {
                return;
            }

            var newCurrentEntity = currentEntity - entity;
            SetCurrentEntity(newCurrentEntity);
        }

        public event EventHandler EntityColorChanged;

        public void SetCurrentFilter(Entity entity)
        {
            var uiDriver = OfmServices.PluginManagerFacade.UiDriver();
            if (uiDriver == null || _workSpace == null)
            {
                return;
            }

            uiDriver.SetCurrentFilter(entity);
        }

        public void SetEntitiesToCurrentFilter(List<Entity> entities)
        {
            if (_workSpace == null || entities == null || entities.Count == 0)
            {
                return;
            }

            var entityCount = entities.Count;
            var entity = entityCount == 1 ? entities[0] : entities[0] + entities[1];

            for (int i = 2; i < entityCount; i++)
            {
                entity += entities[i];
            }

            SetCurrentFilter(entity);
        }

        public IEnumerable<Entity> GetRelatedEntities(Entity entity, CategoryType categoryType, string categoryName, bool isFiltered = false)
        {
            return _workSpace.EntityServices.FindRelatedEntities(entity, categoryType, categoryName, isFiltered);
        }

        public IEnumerable<Entity> GetEntitiesForCategory(CategoryType categoryType, string categoryName, bool isFiltered = false)
        {
            return _workSpace != null ? GetRelatedEntities(GetCurrentFilter(), categoryType, categoryName, isFiltered) : new List<Entity>();
        }

        /// <summary>
        /// Method to get the Categories as a string.
        /// </summary>
        public IEnumerable<string> GetCategories()
        {
            var categoryList = new List<string>();
            if (_workSpace == null)
            {
                return categoryList;
            }

            categoryList.Add("Completion");
            categoryList.Add("Wellbore");
            categoryList.Add("FilterArchive");
            categoryList.AddRange(_workSpace.PatternSets.Select(patterSet => "Pattern: " + patterSet.Name));
            categoryList.AddRange(_workSpace.Categories.Select(category => category.Name));

            return categoryList;
        }

        /// <summary>
        /// Method to get the CategoryType from the name string
        /// </summary>
        public Api.CategoryType GetCategoryFilterType(string categoryFilterName)
        {
            if (categoryFilterName == "Completion")
            {
                return Api.CategoryType.Completion;
            }

            if (categoryFilterName == "Wellbore")
            {
                return Api.CategoryType.Wellbore;
            }

            if (categoryFilterName.Contains("Pattern: "))
            {
                return Api.CategoryType.Pattern;
            }

            if (categoryFilterName == "FilterArchive")
            {
                return Api.CategoryType.FilterArchive;
            }

            return Api.CategoryType.Category;
        }

        public bool IsEntityPartOfCurrentEntity(Entity entity)
        {
            Entity currentEntity = GetCurrentEntity();

            return entity != null && currentEntity != null && currentEntity.Completions.Any(completion => entity.Completions.Contains(completion));
        }

        /// <summary>
        /// Method to get the Current Filter
        /// </summary>
        public Entity GetCurrentFilter()
        {
            return _currentFilter ?? (_currentFilter = _workSpace?.CurrentFilter);
        }

        public void ClearCurrentFilterCache()
        {
            _currentFilter = null;
            lastCurrentFilterPath = null;
        }

        public void ClearCurrentEntityCache()
        {
            _currentEntity = null;
        }

        /// <summary>
        /// Method to get the Frequency names as a string array.
        /// </summary>
        public IEnumerable<string> GetFrequencyNames()
        {
            var frequencyNames = new List<string>();
            if (_workSpace == null)
            {
                return frequencyNames;
            }

            frequencyNames.Add("Auto");
            frequencyNames.Add("All Rows");
            frequencyNames.Add("Annually");
            frequencyNames.Add("Semiannually");
            frequencyNames.Add("Quarterly");
            frequencyNames.Add("Monthly");
            frequencyNames.Add("Daily");
            frequencyNames.Add("Hourly");
            frequencyNames.Add("Minute");
            frequencyNames.Add("Second");
            return frequencyNames;
        }

        public string GetDefaultFrequency()
        {
            return GetFrequencyNames().FirstOrDefault();
        }

        public ResultTimePeriodLength ResultPeriodLength(string frequencyName)
        {
            switch (GetFrequencyNames().ToList().FindIndex(a => string.Compare(a, frequencyName, StringComparison.Ordinal) == 0))
            {
                case 0:
                    return ResultTimePeriodLength.Years;

                case 1:
                    return ResultTimePeriodLength.All;

                case 2:
                    return ResultTimePeriodLength.Annual;

                case 3:
                    return ResultTimePeriodLength.Semiannual;

                case 4:
                    return ResultTimePeriodLength.Quarter;

                case 5:
                    return ResultTimePeriodLength.Month;

                case 6:
                    return ResultTimePeriodLength.Day;

                case 7:
                    return ResultTimePeriodLength.Hour;

                case 8:
                    return ResultTimePeriodLength.Minute;

                case 9:
                    return ResultTimePeriodLength.Second;

                default:
                    return ResultTimePeriodLength.All;
            }
        }

        public Result<double> GetResult(Entity entity, Variable variable, Multiplier newMultiplier, ResultTimePeriodLength periodLength, Entity parentEntity)
        {
            if (_workSpace == null)
            {
                return null;
            }
            if (entity == null || variable == null)
            {
                return _workSpace.ResultsServices.CreateEmptyResult<double>();
            }

            if (periodLength == ResultTimePeriodLength.Auto ||
                periodLength == ResultTimePeriodLength.All ||
                periodLength == ResultTimePeriodLength.Smart)
            {
                periodLength = ResultTimePeriodLength.Years;
            }

            var resultsContext = new ResultsContext
            {
                Multiplier = newMultiplier,
                PeriodLength = periodLength,
                ParentEntity = parentEntity
            };

            return _workSpace.ResultsServices.EvaluateVariable<double>(entity, variable, resultsContext);
        }
        
        public Tuple<double, double> EvaluateTypeWellStartTimeAndRate(TypeWellIdentifier typeWell)
        {
            TypeWellResult typeWellResult = OfmServices.PluginManagerFacade.GetTypeWellResult(typeWell);
            if (typeWellResult?.Segments == null || typeWellResult.Segments.Count() < 1)
            {
                return new Tuple<double, double>(double.NaN, double.NaN);
            }
            ForecastParameter ParamInitFlowRate = typeWellResult.Segments.ElementAt(0).GetParameter("qi");
            return new Tuple<double, double>(typeWellResult.Segments.ElementAt(0).GetParameter("ti").Value, ParamInitFlowRate.Value);
        }

        /// <param name="startTime"> ti</param>
        public Result EvaluateTypeWell(TypeWellIdentifier typeWell, double startTime, double startRate)
        {
            var typeWellResult = OfmServices.PluginManagerFacade.GetTypeWellResult(typeWell);
            if (typeWellResult == null)
            {
                return _workSpace.ResultsServices.CreateEmptyResult<double>();
            }

            bool isFiltered = !Double.IsNaN(startTime);
            bool isRateFiltered = !Double.IsNaN(startRate);

            var displayOption = OfmServices.PluginManagerFacade.GetDateDisplayOption();
            List<DateTime> typeWellDatePoints = new List<DateTime>();
            List<double> typeWellRates = new List<double>();

            if (typeWellResult.Segments != null)
            {
                foreach (var segment in typeWellResult.Segments)
                {
                    ForecastParameter paramExponent = segment.GetParameter("b");
                    var ParamInitDeclineRate = segment.GetParameter("Di");
                    ForecastParameter ParamInitFlowRate = segment.GetParameter("qi");
                    ForecastParameter ParamStartDate = segment.GetParameter("ti");
                    ForecastParameter ParamEndDate = segment.GetParameter("te");

                    var segIndex = segment.Index;
                    DateTime beginDateTime = DateTime.FromOADate(ParamStartDate.Value);
                    DateTime endDateTime = DateTime.FromOADate(ParamEndDate.Value);
                    if (isFiltered)
                    {
                        if (segIndex == 1)
                        {
                            var diffMonths = ((endDateTime.Year * 12) + endDateTime.Month) -
                                                ((beginDateTime.Year * 12) + beginDateTime.Month);
                            beginDateTime = DateTime.FromOADate(startTime);
                            endDateTime = beginDateTime.AddMonths(diffMonths);
                        }
                        else
                        {
                            var diffMonths = ((endDateTime.Year * 12) + endDateTime.Month) -
                                             ((beginDateTime.Year * 12) + beginDateTime.Month);
                            endDateTime = beginDateTime.AddMonths(diffMonths);
                        }
                    }
                    if (DateTime.DaysInMonth(beginDateTime.Year, beginDateTime.Month) == beginDateTime.Day)
                    {
                        beginDateTime = beginDateTime.AddDays(1);
                    }

                    double flowRate = ParamInitFlowRate.Value;
                    if(isRateFiltered && (segIndex == 1)) {
                        flowRate = startRate;
                    }

                    if (beginDateTime != endDateTime)
                    {
                        int monthIndex = 0;
                        for (var j = beginDateTime; j <= endDateTime; j = j.AddMonths(1))
                        {
                            var daysInMonth = DateTime.DaysInMonth(j.Year, j.Month);
                            var rate = OfmArpsCalculation.ArpsRate(monthIndex, flowRate,
                                ParamInitDeclineRate.Value, paramExponent.Value);
                            monthIndex = monthIndex + 1;

                            typeWellRates.Add(rate);
                            var d = displayOption == 2 ? daysInMonth : (displayOption == 1 ? daysInMonth / 2 : 1);
                            typeWellDatePoints.Add(new DateTime(j.Year, j.Month, d));
                        }
                    }
                }
            }

            return _workSpace.ResultsServices.CreateResult<double>(ResultTimePeriodLength.Month, typeWellDatePoints, typeWellRates);
        }

        public Result EvaluateAdHocVariable(Entity entity, string variable)
        {
            return _workSpace.ResultsServices.EvaluateAdHocVariable(entity, variable);
        }

        public Result EvaluateVariable(Entity entity, Variable variable, ResultsContext resultsContext)
        {
            return _workSpace.ResultsServices.EvaluateVariable(entity, variable, resultsContext);
        }

        public IList<Result> GetResults(IList<Entity> entities, IList<Tuple<Variable, Multiplier, ResultTimePeriodLength, Entity>> variables)
        {
            if (_workSpace == null || entities == null || variables == null)
            {
                return null;
            }

            var variableList = variables.Select(x => x.Item1).ToList();
            var resultsContextList = variables.Select(x => new ResultsContext
            {
                Multiplier = x.Item2,
                PeriodLength = x.Item3,
                ParentEntity = x.Item4
            }).ToList();

            return _workSpace.ResultsServices.EvaluateVariables(entities, variableList, resultsContextList);
        }

        public string DisplayUnitsWithMultiplierName(Variable variable, Multiplier newMultiplier)
        {
            if (_workSpace == null)
            {
                return string.Empty;
            }

            if (variable == null)
            {
                return string.Empty;
            }

            if (newMultiplier == null)
            {
                return variable.DisplayUnitsWithMultiplierName;
            }

            var displayUnitSystem = variable.DisplayUnitSystem == UnitSystem.WorkspaceDefault ? _workSpace.UnitSystem : variable.DisplayUnitSystem;

            string unitName = variable.Unit == null ? string.Empty : displayUnitSystem == UnitSystem.English ? variable.Unit.EnglishName : variable.Unit.MetricName;

            return GetMultiplierDisplayName(newMultiplier) + (unitName.ToLower() == "none" ? string.Empty : unitName);
        }

        public IEnumerable<string> GetMultiplierDisplayNames()
        {
            return _workSpace?.Multipliers.Select(multiplier => multiplier.DisplayName).Distinct().ToList() ?? new List<string>();
        }

        public Multiplier GetMultiplierFromDisplayName(string multiplierDisplayName)
        {
            if (_workSpace == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(multiplierDisplayName))
            {
                return _workSpace.Multipliers.FirstOrDefault(multiplier => multiplier.DisplayName == "1");
            }

            return _workSpace.Multipliers.FirstOrDefault(multiplier => multiplier.DisplayName.Equals(multiplierDisplayName, StringComparison.CurrentCultureIgnoreCase));
        }

        public string GetMultiplierDisplayName(Multiplier multiplier)
        {
            if (_workSpace == null || multiplier == null || multiplier.DisplayName == "1")
            {
                return string.Empty;
            }

            return multiplier.DisplayName;
        }

        public string GetMultiplierKeyName(Multiplier multiplier)
        {
            return multiplier.Name;
        }

        public Multiplier GetMultiplierFromKeyName(string multiplierKeyName)
        {
            if (_workSpace == null || string.IsNullOrEmpty(multiplierKeyName))
            {
                return null;
            }

            return _workSpace.Multipliers.FirstOrDefault(x => x.Name.Equals(multiplierKeyName, StringComparison.CurrentCultureIgnoreCase));
        }

        private Dictionary<string, Variable> VariableDictionary;

        public void BuildVariableDictionary()
        {
            VariableDictionary = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);

            foreach (var v in OfmServices.WorkspaceFacade.GetCurrentWorkspace().Variables)
            {
                VariableDictionary.Add(v.Name, v);
            }
        }

        public IEnumerable<Variable> GetVariables()
        {
            return _workSpace?.Variables.ToList() ?? new List<Variable>();
        }

        public IEnumerable<Variable> GetNumericVariables()
        {
            return _workSpace.Variables
                .Where(x => x.IsNumeric)
                .ToList();
        }

        /// <summary>
        /// returns variable that matches the variableName.  if there isn't one returns the #None global variable.
        /// </summary>
        public Variable GetVariableFromName(string variableName)
        {
            if (VariableDictionary == null) BuildVariableDictionary();

            if (string.IsNullOrWhiteSpace(variableName))
            {
                return OfmServices.WorkspaceFacade.GetNoneVariable();
            }

            if (!VariableDictionary.TryGetValue(variableName, out Variable v))
            {
                return OfmServices.WorkspaceFacade.GetNoneVariable();
            }

            return v;
        }

        public Variable GetDefaultDateVariable()
        {
            return _workSpace?.Variables.GetGlobalDateVariable();
        }

        public Variable GetNoneVariable()
        {
            return _workSpace?.Variables.GetGlobalNoneVariable();
        }

        public void SendToReport(IEnumerable<OfmReportColumn> reportColumns)
        {
            var uiDriver = OfmServices.PluginManagerFacade.UiDriver();
            if (uiDriver == null || _workSpace == null)
            {
                return;
            }

            uiDriver.SendToReport(reportColumns);
        }

        public Point InspectorWindowPosition { get; set; }

        public Canvas GetWellSymbolXaml(Completion completion, int pixelWidth)
        {
            if (_workSpace == null)
            {
                return null;
            }

            if (completion == null)
            {
                return null;
            }
            var wellSymbolColor = System.Windows.Media.Color.FromRgb((byte)completion.SymbolColor.R, (byte)completion.SymbolColor.G, (byte)completion.SymbolColor.B);
            return HandlerWellAnnotation.ConvertWellAnnotationFile(completion.SymbolPath, pixelWidth / 2, wellSymbolColor);
        }

        /// <summary>
        /// to force data to be reloaded from data source.
        /// </summary>
        public void ClearDashboardCache()
        {
            AnalysisDataCache.Instance.Clear();
        }

        /// <summary>
        /// updates the plugin settings
        /// </summary>
        public void UpdateVariableCacheStatus(CacheVariable variable)
        {

            OfmServices.PluginManagerFacade.UpdateDashboardCacheVariable(variable.Variable, variable.IsCached);
            AnalysisDataCache.Instance.ClearIdentifier(variable.VariableName);
        }

        public bool IsForecastReadOnly()
        {
            return OfmServices.PluginManagerFacade.IsForecastReadOnly;
        }
    }
}
