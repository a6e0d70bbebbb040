/*
 * Gives views access to the current workspace. Its current entity and filter can be set, added to
 * or removed from. It serves variables, categories and related entities, and evaluates variables,
 * ad hoc expressions and type wells into results. It also maps frequency and multiplier names to
 * values, keeps entity colors with a change event, clears cached entity, filter, color and
 * dashboard data, and draws a completion's well symbol as a WPF Canvas.
 */
#region 

using System;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Controls.DashboardCacheControl;
using Velroren.Production.Ofm.Common.Models;
using RgbaColor = Velroren.Production.Ofm.Api.RgbaColor;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IWorkspaceFacade
    {
        /// <summary>
        /// A plain EventHandler, so its signature names no entity; UpdateEntityColor is the
        /// matching setter.
        /// </summary>
        event EventHandler EntityColorChanged;

        Workspace GetCurrentWorkspace();
        string GetEntityDisplayName(Entity entity);
        /// <summary>
        /// OfmColors are WPF media colors, while the entity color calls below use the Api RgbaColor
        /// aliased in the usings.
        /// </summary>
        IList<System.Windows.Media.Color> OfmColors { get; }
        /// <summary>
        /// Overload that takes entity and category names instead of an Entity.
        /// </summary>
        string GetEntityDisplayName(string entityName, string categoryName);
        Entity GetCurrentEntity();
        Variable GetNoneVariable();
        Variable GetDefaultDateVariable();
        IEnumerable<Variable> GetVariables();
        IEnumerable<Variable> GetNumericVariables();
        bool IsEntityPartOfCurrentEntity(Entity entity);
        /// <summary>
        /// The current entity has Set, Add and Remove forms for both a single Entity and a List of
        /// entities.
        /// </summary>
        void SetCurrentEntity(Entity entity);
        void SetEntitiesToCurrentEntity(List<Entity> entities);
        void AddEntitiesToCurrentEntity(List<Entity> entities);
        void RemoveEntitiesFromCurrentEntity(List<Entity> entities);
        void AddToCurrentEntity(Entity entity);
        void RemoveFromCurrentEntity(Entity entity);
        void SetCurrentFilter(Entity entity);
        void SetEntitiesToCurrentFilter(List<Entity> entities);
        IEnumerable<string> GetCategories();
        Variable GetVariableFromName(string variableName);
        Entity GetEntityFromName(Entity currentFilter, string entityName, string categoryName);
        /// <summary>
        /// Takes a multiplier, a period length and a parent entity per call; GetResults below
        /// bundles the same three with each variable in a Tuple for many entities at once.
        /// </summary>
        Result<double> GetResult(Entity entity, Variable variable, Multiplier newMultiplier,
            ResultTimePeriodLength periodLength, Entity parentEntity);
        Result EvaluateAdHocVariable(Entity entity, string variable);
        Result EvaluateVariable(Entity entity, Variable variable, ResultsContext resultsContext);
        /// <summary>
        /// Returns a start time and a start rate as a Tuple of doubles, matching the last two
        /// arguments of EvaluateTypeWell.
        /// </summary>
        Tuple<double, double> EvaluateTypeWellStartTimeAndRate(TypeWellIdentifier typeWell);
        Result EvaluateTypeWell(TypeWellIdentifier typeWell, double startTime, double startRate);
        IList<Result> GetResults(IList<Entity> entities, IList<Tuple<Variable, Multiplier, ResultTimePeriodLength, Entity>> variables);
        string DisplayUnitsWithMultiplierName(Variable variable, Multiplier newMultiplier);
        /// <summary>
        /// isFiltered defaults to false here and in the next method; C# takes a default value from
        /// the type the call is made through, so an implementation's own default is ignored when
        /// called via this interface.
        /// </summary>
        IEnumerable<Entity> GetRelatedEntities(Entity entity, CategoryType categoryType, string categoryName,
            bool isFiltered = false);
        IEnumerable<Entity> GetEntitiesForCategory(CategoryType categoryType, string categoryName, bool isFiltered = false);
        CategoryType GetCategoryFilterType(string categoryFilterName);
        bool UpdateEntityColor(Entity entity, RgbaColor color);
     
        bool IsEntityColorReadOnly { get; }
        RgbaColor EntityColor(Entity entity);
        Entity GetCurrentFilter();
        void ClearEntityColorCache();
        void ClearCurrentFilterCache();
        void ClearCurrentEntityCache();
        IEnumerable<string> GetFrequencyNames();
        string GetDefaultFrequency();
        /// <summary>
        /// Converts a frequency name into a ResultTimePeriodLength.
        /// </summary>
        ResultTimePeriodLength ResultPeriodLength(string frequencyName);
        /// <summary>
        /// Multipliers have two string forms, a display name and a key name, each with converters
        /// in both directions.
        /// </summary>
        IEnumerable<string> GetMultiplierDisplayNames();
        Multiplier GetMultiplierFromDisplayName(string multiplierDisplayName);
        string GetMultiplierDisplayName(Multiplier multiplier);
        string GetMultiplierKeyName(Multiplier multiplier);
        Multiplier GetMultiplierFromKeyName(string multiplierKeyName);
        void SendToReport(IEnumerable<OfmReportColumn> reportColumns);
        /// <summary>
        /// A settable WPF Point that holds the inspector window position.
        /// </summary>
        Point InspectorWindowPosition { get; set; }


        /// <summary>
        /// Uses the fully qualified WPF Canvas; pixelWidth is the symbol's width as an int.
        /// </summary>
        System.Windows.Controls.Canvas GetWellSymbolXaml(Completion completion, int pixelWidth);

        // serializable cache support
        void ClearDashboardCache();
        /// <summary>
        /// Takes a CacheVariable, whereas IPluginManagerFacade.UpdateDashboardCacheVariable takes a
        /// Variable and a bool.
        /// </summary>
        void UpdateVariableCacheStatus(CacheVariable variable);

        /// <summary>
        /// A method here, while IPluginManagerFacade declares IsForecastReadOnly as a property.
        /// </summary>
        bool IsForecastReadOnly();
    }
}
