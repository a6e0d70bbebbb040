/*
 * Gathers the calls a plugin host offers to views. It raises notification events for plugin,
 * forecast and type-well changes. It creates, renames and deletes child analyses under a parent
 * string GUID, and fires tree and dashboard commands by name. It also clears caches, builds
 * contour grids, keeps type-well results and comment lists, and stores forecast templates in the
 * database. An Fcst family drives a forecast's chart engine, fetches its curves and parameters,
 * and pushes edits such as the plan, Arps parameters, point selection, end date or rate, and axis
 * scale.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.TemplateModels;
using Analysis = Velroren.Production.Ofm.Api.PlugIn.Analysis;
using AnalysisType = Velroren.Production.Ofm.Api.AnalysisType;
using Variable = Velroren.Production.Ofm.Api.Variable;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IPluginManagerFacade
    {
        event EventHandler<PluginChangeArguments> PluginChanged;
        event EventHandler<ForecastTemplateChangedEventArgs> ForecastTemplateChanged;
        event EventHandler<ForecastIdentifierChangedEventArgs> ForecastIdentifierChanged;
        event EventHandler<DashboardArguments> ForecastChangedForDashboard;
        /// <summary>
        /// These two pass NotifyCollectionChangedEventArgs, while the two
        /// PropertyChangedEventHandler events below pass only a PropertyName.
        /// </summary>
        event NotifyCollectionChangedEventHandler TypeWellResultsCollectionChanged;
        event NotifyCollectionChangedEventHandler TypeWellCommentsCollectionChanged;
        event PropertyChangedEventHandler TypeWellCommentsNameChanged;
        event PropertyChangedEventHandler DeclineRateTypeChanged;
        void UpdateTemplateChart(ForecastIdentifier identifier);
        List<ForecastIdentifier> GetDashboardForecasts(string dashboardGuid);
        bool DeleteChildAnalysis(Analysis analysis, string parentStringGuid);
        bool RenameChildAnalysis(string oldName, string newName, string parentStringGuid);
        UIElement CreateChildAnalysisView(Analysis analysis);
        IList<AnalysisType> AvailableAnalysisTypes();
        /// <summary>
        /// analysisType is typed System.ValueType, so an AnalysisType value is boxed when passed
        /// and any other struct also compiles.
        /// </summary>
        Analysis CreateChildAnalysis(ValueType analysisType, string parentStringGuid);
        /// <summary>
        /// The three equation calls take an equation string and return a string.
        /// </summary>
        string AddEditCalculatedVariableText(string strEquation);
        string FindCalculatedVariableText(string strEquation);
        string AddEditVariableCondition(string strEquation);
        IUiDriver UiDriver();
        /// <summary>
        /// Each Fire call names the child analysis, or the image file, by string together with the
        /// dashboard GUID.
        /// </summary>
        void FireAnalysisRenameFromTree(string oldChildName, string newChildName, string dashboardGuid);
        void FireAnalysisDeleteFromTree(string childName, string dashboardGuid);
        void FireAnalysisCopyFromTree(string childName, string dashboardGuid);
        void FireAnalysisMaximizeFromTree(string childName, string dashboardGuid);
        void FireAnalysisCopyAnalysisImage(string dashboardGuid, string fileName);
        void FireAnalysisPrintAnalysis(string dashboardGuid);
        /// <summary>
        /// Data, pattern and forecast caches are cleared by separate calls.
        /// </summary>
        void AnalysisDataCacheClear();
        void AnalysisPatternCacheClear();
        void AnalysisForecastCacheClear();
        /// <summary>
        /// isCached sets the variable's cached state on the dashboard.
        /// </summary>
        void UpdateDashboardCacheVariable(Variable variable, bool isCached);
        /// <summary>
        /// Builds a grid from a setup for one date and returns it as a ContourGridResult.
        /// </summary>
        ContourGridResult GetContourGrid(ContourGridSetup contourGridSetup, DateTime date);
        IList<string> GetDcaVariables(string forecastCase, string phase, bool bShowDialog);
        string GetCurrentCase();
        bool SaveForecast(ForecastIdentifier indentifier, ForecastResult result);
        /// <summary>
        /// Returns a bool and gives the plan through an out parameter, in the try-pattern style
        /// used by most Fcst calls below.
        /// </summary>
        bool GetUnconventionalForecastDefaults(ForecastIdentifier indentifier, out ForecastPlan forecastPlan);
        /// <summary>
        /// Type-well results are read all at once, with or without entities, or by a name and
        /// version string pair.
        /// </summary>
        IEnumerable<TypeWellResult> GetTypeWellResults(bool includeEntities);
        TypeWellResult GetTypeWellResult(TypeWellIdentifier identifier);
        IEnumerable<TypeWellResult> GetTypeWellResults(string name, string version);
        bool TypeWellExists(TypeWellIdentifier identifier);
        bool SaveTypeWellResult(TypeWellResult result);
        /// <summary>
        /// Takes the old identifier apart from the new result, so an update can change the
        /// identifier itself.
        /// </summary>
        bool UpdateTypeWellResult(TypeWellResult newResult, TypeWellIdentifier oldIdentifier);
        bool AddTypeWellResult(TypeWellResult typeWellResult);
        bool DeleteTypeWellResult(TypeWellIdentifier identifier);
        /// <summary>
        /// Comment lists are keyed by comment name; items are plain strings, and each name also has
        /// a separate display name.
        /// </summary>
        bool AddTypeWellCommentItem(string commentName, string itemValue);
        bool DeleteTypeWellCommentItem(string commentName, string itemValue);
        IEnumerable<string> GetTypeWellCommentItems(string commentName);
        bool UpdateTypeWellCommentDisplayName(string name, string displayName);
        string GetTypeWellCommentDisplayName(string name);
        bool IsForecastReadOnly { get; }

        /// <summary>
        /// Returns the date display option as a bare int.
        /// </summary>
        int GetDateDisplayOption();
        /// <summary>
        /// Templates are read as one list through an out parameter; rename takes both the old and
        /// the new names.
        /// </summary>
        bool ReadTemplatesFromDb(out List<ForecastTemplate> forecastTemplates);
        bool RenameTemplateToDb(ForecastTemplate forecastModel, string oldName, string newName);
        bool SaveTemplateToDb(ForecastTemplate forecastModel);
        bool DeleteTemplateFromDb(ForecastTemplate forecastModel);
        /// <summary>
        /// The Fcst members are keyed by a ForecastIdentifier, and every one except
        /// FcstGetDbResults returns a bool.
        /// </summary>
        bool FcstInitChartEngine(ForecastIdentifier indentifier);
        bool FcstUpdateForecastIdentifier(ForecastIdentifier indentifier);
        bool FcstCloseChartEngine(ForecastIdentifier indentifier);

        /// <summary>
        /// isLog is the only input beyond the identifier; chart attributes, curves by name, point
        /// selection flags, parameters by name and the plan all come back through out parameters.
        /// </summary>
        bool FcstGetWkResults(ForecastIdentifier indentifier, bool isLog, out Dictionary<string, string> chartAtts,
            out Dictionary<string, List<double>> curveDictionary, out List<bool> isSelectedList,
            out Dictionary<string, ForecastResultParameters> parameterDictionary, out IForecastPlan forecastPlan);

        /// <summary>
        /// Returns a string and gives curves, parameters and the template name through out
        /// parameters.
        /// </summary>
        string FcstGetDbResults(ForecastIdentifier indentifier, out Dictionary<string, List<double>> curveDictionary,
            out Dictionary<string, ForecastResultParameters> parameterDictionary, out string templateName);

        /// <summary>
        /// nHistPnts is the count of historical points the selection considers, and the per-point
        /// flags come back in isSelectedList.
        /// </summary>
        bool FcstUnconventionalPntSel(ForecastIdentifier indentifier, int nHistPnts,
            out List<bool> isSelectedList);
        /// <summary>
        /// Besides the curves, returns the data filter type, a confidence level and a filter
        /// variable.
        /// </summary>
        bool FcstGetHistorical(ForecastIdentifier indentifier, out Dictionary<string, List<double>> curveDictionary,
            out DataFilterType dataFilterType, out double confidenceLevel, out Variable variableFilter);

        bool FcstSaveForecast(ForecastIdentifier indentifier);
        bool FcstForceSavedUpdate(ForecastIdentifier indentifier);
        bool FcstUpdateForecastPlan(ForecastIdentifier indentifier, ForecastPlan forecastPlan);
        bool FcstUpdateForecastRatioPlan(ForecastIdentifier indentifier, RatioForecastPlan forecastPlan);
        /// <summary>
        /// These three set one Arps parameter, b, di or qi, on the schedule at scheduleIndex.
        /// </summary>
        bool FcstUpdateBvalue(ForecastIdentifier indentifier, int scheduleIndex, double b);
        bool FcstUpdateDi(ForecastIdentifier indentifier, int scheduleIndex, double di);
        bool FcstUpdateQi(ForecastIdentifier indentifier, int scheduleIndex, double qi);

        /// <summary>
        /// Takes three WPF Points from a mouse gesture, plus a flag saying whether the whole curve
        /// is moving.
        /// </summary>
        bool UpdateForecastFromMouse(ForecastIdentifier indentifier, Point startPoint, Point midPoint, Point endPoint,
            bool isMovingCurve);

        bool FcstUpdatePointSelection(ForecastIdentifier indentifier, List<bool> excludedPoints);
        bool FcstUpdateEndDate(ForecastIdentifier indentifier, double forecastPeriod);
        bool FcstUpdateEndRate(ForecastIdentifier indentifier, double forecastRateLimit);
        bool FcstUpdateYAxis(ForecastIdentifier indentifier, bool isLog);
        /// <summary>
        /// Schedules are ArpsSegmentDefinition values: one default by index, or nSchedules from a
        /// type well for an entity, with applyNormFac as a flag.
        /// </summary>
        ArpsSegmentDefinition GetDefaultSchedule(int index);
        List<ArpsSegmentDefinition> GetTypeWellSchedules(TypeWellIdentifier indentifier, int nSchedules, bool applyNormFac, Entity entity);
        bool FcstUpdateStartRatio(ForecastIdentifier indentifier, double value);
        bool FcstUpdateEndRatio(ForecastIdentifier indentifier, double value);

        bool FcstResetParameters(ForecastIdentifier indentifier);
        /// <summary>
        /// Default templates are read, updated one CaseTemplate at a time, and reordered through a
        /// list of TemplateOrder.
        /// </summary>
        IEnumerable<CaseTemplate> GetDefaultTemplates();
        bool UpdateDefaultTemplate(CaseTemplate caseTemplate);
        bool UpdateTemplatesOrder(IEnumerable<TemplateOrder> defaults);
        bool FcstGetXAxisType(ForecastIdentifier indentifier, out string xAxisType);

        bool FcstUpdateMethodFit(ForecastIdentifier indentifier, string value);
        /// <summary>
        /// The setter returns an int; changes are announced by the DeclineRateTypeChanged event
        /// above.
        /// </summary>
        int SetDeclineRateType(DeclineRateFormat declineRateType);
        DeclineRateFormat GetDeclineRateType();
    }
}
