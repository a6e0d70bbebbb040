// Written for this build: the first commit's service factory (112) registers this plug-in manager
// facade for the analyses, but no part holds it. It is written in the dashboard's assembly, the one
// that sees both the host's plug-in manager (OFMCalcEngine, 017) and the charts' caches (101), and
// to which the plug-in API opens the analyses' internals. The members that callers use answer from
// the host's plug-in manager and the workspace's tables; the others, which no part calls, throw
// NotSupportedException. Of the host, the decline-curve engine (fits and forecast updates), the
// gridding, the calculated-variable editors and the type-well table are not rebuilt: updates
// through them fail, and lookups in them find nothing.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.TemplateModels;
using Analysis = Velroren.Production.Ofm.Api.PlugIn.Analysis;
using AnalysisType = Velroren.Production.Ofm.Api.AnalysisType;
using Variable = Velroren.Production.Ofm.Api.Variable;

namespace Velroren.Production.Ofm.Common.Internal
{
    public class PluginManagerFacade : IPluginManagerFacade
    {
        private const int NewTemplateId = 99999;

        // The tree actions, forecast changes and type-well changes that raise the first four come
        // from the host's tree and engines, which are not rebuilt, so they are never raised here.
        public event EventHandler<PluginChangeArguments> PluginChanged;
        public event EventHandler<ForecastIdentifierChangedEventArgs> ForecastIdentifierChanged;
        public event EventHandler<DashboardArguments> ForecastChangedForDashboard;
        public event NotifyCollectionChangedEventHandler TypeWellResultsCollectionChanged;
        public event EventHandler<ForecastTemplateChangedEventArgs> ForecastTemplateChanged;
        public event NotifyCollectionChangedEventHandler TypeWellCommentsCollectionChanged;
        public event PropertyChangedEventHandler TypeWellCommentsNameChanged;
        public event PropertyChangedEventHandler DeclineRateTypeChanged;

        private static CPluginManager Host => CPluginManager.Instance();

        /// <summary>
        /// The open workspace's tables; null while none is open.
        /// </summary>
        private static EngineWorkspace Tables => Host.Tables;

        private static IStatus Status => Host.GetSourcedObject();

        #region Child analyses

        public IList<AnalysisType> AvailableAnalysisTypes()
        {
            return Host.AnalysisTypes.ToList();
        }

        /// <summary>
        /// Creates and initializes an analysis of the type, named in the dashboard's node of the
        /// analysis tree.
        /// </summary>
        public Analysis CreateChildAnalysis(ValueType analysisType, string parentStringGuid)
        {
            var type = (AnalysisType)analysisType;
            var analysis = (Analysis)Activator.CreateInstance(type.Type);
            analysis.StringGuid = Guid.NewGuid().ToString();
            analysis.Name = Host.AddChildAnalysis(parentStringGuid, type.Name);
            ((IAnalysisInternals)analysis).Initialize(Status);
            return analysis;
        }

        public UIElement CreateChildAnalysisView(Analysis analysis)
        {
            return ((IAnalysisInternals)analysis).CreateView(Status).Control as UIElement;
        }

        public bool DeleteChildAnalysis(Analysis analysis, string parentStringGuid)
        {
            return Host.DeleteChildAnalysis(parentStringGuid, analysis.Name);
        }

        public bool RenameChildAnalysis(string oldName, string newName, string parentStringGuid)
        {
            return Host.RenameChildAnalysis(parentStringGuid, oldName, newName);
        }

        public IUiDriver UiDriver()
        {
            return Host.UiDriver;
        }

        #endregion

        #region Caches and settings

        public void AnalysisDataCacheClear()
        {
            AnalysisDataCache.Instance.Clear();
        }

        public void AnalysisPatternCacheClear()
        {
            AnalysisDataCache.Instance.ClearPatterns();
        }

        public void AnalysisForecastCacheClear()
        {
            AnalysisDataCache.Instance.ClearForecasts();
        }

        public void UpdateDashboardCacheVariable(Variable variable, bool isCached)
        {
            if (isCached)
                Host.DashboardCacheVariables.Add(variable.Name);
            else
                Host.DashboardCacheVariables.Remove(variable.Name);
        }

        public int GetDateDisplayOption()
        {
            return Host.DateDisplayOption;
        }

        public int SetDeclineRateType(DeclineRateFormat declineRateType)
        {
            Host.DeclineRateType = declineRateType;
            DeclineRateTypeChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Host.DeclineRateType)));
            return (int)declineRateType;
        }

        public DeclineRateFormat GetDeclineRateType()
        {
            return Host.DeclineRateType;
        }

        /// <summary>
        /// The host's editors are not rebuilt: the text comes back as given.
        /// </summary>
        public string AddEditCalculatedVariableText(string strEquation)
        {
            return strEquation;
        }

        public string AddEditVariableCondition(string strEquation)
        {
            return strEquation;
        }

        /// <summary>
        /// Calculated text is worked by the host's calculation engine, which is not rebuilt: none
        /// is found.
        /// </summary>
        public string FindCalculatedVariableText(string strEquation)
        {
            return null;
        }

        public ContourGridResult GetContourGrid(ContourGridSetup contourGridSetup, DateTime date)
        {
            throw new NotSupportedException("The host's gridding engine is not available.");
        }

        #endregion

        #region Forecasts

        public bool IsForecastReadOnly => Tables == null;

        public string GetCurrentCase()
        {
            return Tables?.CurrentCase;
        }

        /// <summary>
        /// The host's choice of rate and cumulative variables per case and phase is not held:
        /// none is found.
        /// </summary>
        public IList<string> GetDcaVariables(string forecastCase, string phase, bool bShowDialog)
        {
            return null;
        }

        /// <summary>
        /// The workspace's forecast of the identifier's entity, case and phase; null when none.
        /// </summary>
        private static EngineForecast Forecast(ForecastIdentifier identifier)
        {
            return Tables?.Forecasts.FirstOrDefault(f => f.Entity == identifier.Entity?.Name && f.Case == identifier.CaseName && f.Phase == identifier.PhaseName);
        }

        /// <summary>
        /// The forecast's monthly rates as a chart curve: its dates (OLE Automation dates) on X and
        /// as the dates, its rates on Y.
        /// </summary>
        private static Dictionary<string, List<double>> Curve(EngineForecast forecast, string name)
        {
            var curves = new Dictionary<string, List<double>>();
            if (forecast == null)
                return curves;
            var dates = forecast.Rates.Select((rate, month) => forecast.Start.AddMonths(month).ToOADate()).ToList();
            curves[name + "_X"] = dates;
            curves[name + "_Y"] = forecast.Rates.ToList();
            curves[name + "_Date"] = dates;
            return curves;
        }

        /// <summary>
        /// The chart engine is the host's; it holds no state here, so it is ready once a workspace is
        /// open.
        /// </summary>
        public bool FcstInitChartEngine(ForecastIdentifier indentifier)
        {
            return Tables != null;
        }

        public bool FcstCloseChartEngine(ForecastIdentifier indentifier)
        {
            return true;
        }

        public bool FcstGetXAxisType(ForecastIdentifier indentifier, out string xAxisType)
        {
            xAxisType = "DateTime";
            return true;
        }

        /// <summary>
        /// The working forecast is the saved one, as no update reaches the decline-curve engine.
        /// </summary>
        public bool FcstGetWkResults(ForecastIdentifier indentifier, bool isLog, out Dictionary<string, string> chartAtts,
            out Dictionary<string, List<double>> curveDictionary, out List<bool> isSelectedList,
            out Dictionary<string, ForecastResultParameters> parameterDictionary, out IForecastPlan forecastPlan)
        {
            var forecast = Forecast(indentifier);
            chartAtts = new Dictionary<string, string> { { "xAxisType", "DateTime" } };
            curveDictionary = Curve(forecast, "wkFcst");
            isSelectedList = new List<bool>();
            parameterDictionary = new Dictionary<string, ForecastResultParameters>();
            forecastPlan = null;
            return forecast != null;
        }

        /// <summary>
        /// The saved forecast (the workspace's Arps forecast) and the template named by the
        /// identifier; the method's name, null when there is no forecast.
        /// </summary>
        public string FcstGetDbResults(ForecastIdentifier indentifier, out Dictionary<string, List<double>> curveDictionary,
            out Dictionary<string, ForecastResultParameters> parameterDictionary, out string templateName)
        {
            var forecast = Forecast(indentifier);
            curveDictionary = Curve(forecast, "dbFcst");
            parameterDictionary = new Dictionary<string, ForecastResultParameters>();
            templateName = indentifier.TemplateName;
            return forecast == null ? null : "Arps";
        }

        /// <summary>
        /// The history is evaluated by the host's calculation engine, which is not rebuilt.
        /// </summary>
        public bool FcstGetHistorical(ForecastIdentifier indentifier, out Dictionary<string, List<double>> curveDictionary,
            out DataFilterType dataFilterType, out double confidenceLevel, out Variable variableFilter)
        {
            curveDictionary = new Dictionary<string, List<double>>();
            dataFilterType = default(DataFilterType);
            confidenceLevel = 0;
            variableFilter = null;
            return false;
        }

        public bool FcstUnconventionalPntSel(ForecastIdentifier indentifier, int nHistPnts, out List<bool> isSelectedList)
        {
            isSelectedList = new List<bool>();
            return false;
        }

        /// <summary>
        /// The working forecast is the saved one, so saving it succeeds when there is one.
        /// </summary>
        public bool FcstSaveForecast(ForecastIdentifier indentifier)
        {
            return Forecast(indentifier) != null;
        }

        public bool FcstForceSavedUpdate(ForecastIdentifier indentifier)
        {
            return Forecast(indentifier) != null;
        }

        // The decline-curve engine that works these updates is not rebuilt: each one fails.
        public bool FcstUpdateForecastPlan(ForecastIdentifier indentifier, ForecastPlan forecastPlan) { return false; }
        public bool FcstUpdateForecastRatioPlan(ForecastIdentifier indentifier, RatioForecastPlan forecastPlan) { return false; }
        public bool FcstUpdateBvalue(ForecastIdentifier indentifier, int scheduleIndex, double b) { return false; }
        public bool FcstUpdateDi(ForecastIdentifier indentifier, int scheduleIndex, double di) { return false; }
        public bool FcstUpdateQi(ForecastIdentifier indentifier, int scheduleIndex, double qi) { return false; }
        public bool FcstUpdatePointSelection(ForecastIdentifier indentifier, List<bool> excludedPoints) { return false; }
        public bool FcstUpdateEndDate(ForecastIdentifier indentifier, double forecastPeriod) { return false; }
        public bool FcstUpdateEndRate(ForecastIdentifier indentifier, double forecastRateLimit) { return false; }
        public bool FcstUpdateYAxis(ForecastIdentifier indentifier, bool isLog) { return false; }
        public bool FcstResetParameters(ForecastIdentifier indentifier) { return false; }

        /// <summary>
        /// The workspace's forecast table takes only the host engine's forecasts, not one worked out
        /// in the charts.
        /// </summary>
        public bool SaveForecast(ForecastIdentifier indentifier, ForecastResult result)
        {
            return false;
        }

        /// <summary>
        /// The API's default segment for the schedule at that place (0 the first).
        /// </summary>
        public ArpsSegmentDefinition GetDefaultSchedule(int index)
        {
            return new ArpsSegmentDefinition(index + 1);
        }

        #endregion

        #region Templates

        /// <summary>
        /// A copy of the template, keeping its place in the order (which Clone leaves out).
        /// </summary>
        private static ForecastTemplate Copy(ForecastTemplate template)
        {
            var copy = template.Clone();
            copy.OrderIndex = template.OrderIndex;
            return copy;
        }

        /// <summary>
        /// The stored template of the model: by id, or by name for a new one.
        /// </summary>
        private static int TemplateIndex(ForecastTemplate model)
        {
            return Tables.Templates.FindIndex(t => model.TemplateId == NewTemplateId ? t.TemplateName == model.TemplateName : t.TemplateId == model.TemplateId);
        }

        public bool ReadTemplatesFromDb(out List<ForecastTemplate> forecastTemplates)
        {
            forecastTemplates = Tables?.Templates.Select(Copy).ToList() ?? new List<ForecastTemplate>();
            return Tables != null;
        }

        /// <summary>
        /// Stores a copy of the template in place of its stored one, whose id it takes; a template
        /// not stored yet is added and given the next id.
        /// </summary>
        public bool SaveTemplateToDb(ForecastTemplate forecastModel)
        {
            if (Tables == null)
                return false;
            int index = TemplateIndex(forecastModel);
            if (index < 0)
            {
                forecastModel.TemplateId = Tables.Templates.Select(t => t.TemplateId).DefaultIfEmpty(0).Max() + 1;
                Tables.Templates.Add(Copy(forecastModel));
                OnTemplateChanged(NotifyCollectionChangedAction.Add, null, forecastModel.TemplateName);
            }
            else
            {
                var oldName = Tables.Templates[index].TemplateName;
                forecastModel.TemplateId = Tables.Templates[index].TemplateId;
                Tables.Templates[index] = Copy(forecastModel);
                OnTemplateChanged(NotifyCollectionChangedAction.Replace, oldName, forecastModel.TemplateName);
            }
            return true;
        }

        public bool RenameTemplateToDb(ForecastTemplate forecastModel, string oldName, string newName)
        {
            var stored = Tables?.Templates.FirstOrDefault(t => t.TemplateName == oldName);
            if (stored == null || Tables.Templates.Any(t => t.TemplateName == newName))
                return false;
            stored.TemplateName = newName;
            OnTemplateChanged(NotifyCollectionChangedAction.Replace, oldName, newName);
            return true;
        }

        public bool DeleteTemplateFromDb(ForecastTemplate forecastModel)
        {
            int index = Tables == null ? -1 : TemplateIndex(forecastModel);
            if (index < 0)
                return false;
            Tables.Templates.RemoveAt(index);
            OnTemplateChanged(NotifyCollectionChangedAction.Remove, forecastModel.TemplateName, null);
            return true;
        }

        public bool UpdateTemplatesOrder(IEnumerable<TemplateOrder> defaults)
        {
            if (Tables == null)
                return false;
            foreach (var order in defaults)
            {
                foreach (var template in Tables.Templates.Where(t => t.TemplateName == order.TemplateName))
                    template.OrderIndex = order.OrderIndex;
            }
            return true;
        }

        public IEnumerable<CaseTemplate> GetDefaultTemplates()
        {
            return Tables?.DefaultTemplates.Select(t => new CaseTemplate { CaseName = t.CaseName, DefaultTemplateName = t.DefaultTemplateName }).ToList()
                   ?? new List<CaseTemplate>();
        }

        /// <summary>
        /// Sets the case's default template.
        /// </summary>
        public bool UpdateDefaultTemplate(CaseTemplate caseTemplate)
        {
            if (Tables == null)
                return false;
            Tables.DefaultTemplates.RemoveAll(t => t.CaseName == caseTemplate.CaseName);
            Tables.DefaultTemplates.Add(new CaseTemplate { CaseName = caseTemplate.CaseName, DefaultTemplateName = caseTemplate.DefaultTemplateName });
            return true;
        }

        private void OnTemplateChanged(NotifyCollectionChangedAction action, string oldName, string newName)
        {
            ForecastTemplateChanged?.Invoke(this, new ForecastTemplateChangedEventArgs(action, oldName, newName));
        }

        #endregion

        #region Type wells

        // The workspace's type-well table is not held: none is found, and changes fail.
        public IEnumerable<TypeWellResult> GetTypeWellResults(bool includeEntities) { return new List<TypeWellResult>(); }
        public TypeWellResult GetTypeWellResult(TypeWellIdentifier identifier) { return null; }
        public IEnumerable<TypeWellResult> GetTypeWellResults(string name, string version) { return new List<TypeWellResult>(); }
        public bool TypeWellExists(TypeWellIdentifier identifier) { return false; }
        public bool SaveTypeWellResult(TypeWellResult result) { return false; }
        public bool UpdateTypeWellResult(TypeWellResult newResult, TypeWellIdentifier oldIdentifier) { return false; }
        public bool AddTypeWellResult(TypeWellResult typeWellResult) { return false; }
        public bool DeleteTypeWellResult(TypeWellIdentifier identifier) { return false; }

        public List<ArpsSegmentDefinition> GetTypeWellSchedules(TypeWellIdentifier indentifier, int nSchedules, bool applyNormFac, Entity entity)
        {
            return new List<ArpsSegmentDefinition>();
        }

        public IEnumerable<string> GetTypeWellCommentItems(string commentName)
        {
            List<string> items = null;
            Tables?.TypeWellCommentItems.TryGetValue(commentName, out items);
            return items?.ToList() ?? new List<string>();
        }

        public bool AddTypeWellCommentItem(string commentName, string itemValue)
        {
            if (Tables == null || GetTypeWellCommentItems(commentName).Contains(itemValue))
                return false;
            if (!Tables.TypeWellCommentItems.ContainsKey(commentName))
                Tables.TypeWellCommentItems[commentName] = new List<string>();
            Tables.TypeWellCommentItems[commentName].Add(itemValue);
            TypeWellCommentsCollectionChanged?.Invoke(commentName, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemValue));
            return true;
        }

        public bool DeleteTypeWellCommentItem(string commentName, string itemValue)
        {
            List<string> items = null;
            if (Tables?.TypeWellCommentItems.TryGetValue(commentName, out items) != true || !items.Remove(itemValue))
                return false;
            TypeWellCommentsCollectionChanged?.Invoke(commentName, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemValue));
            return true;
        }

        /// <summary>
        /// The comment's display name; its own name until one is set.
        /// </summary>
        public string GetTypeWellCommentDisplayName(string name)
        {
            string displayName = null;
            Tables?.TypeWellCommentDisplayNames.TryGetValue(name, out displayName);
            return displayName ?? name;
        }

        public bool UpdateTypeWellCommentDisplayName(string name, string displayName)
        {
            if (Tables == null)
                return false;
            Tables.TypeWellCommentDisplayNames[name] = displayName;
            TypeWellCommentsNameChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            return true;
        }

        #endregion

        #region Members no part calls

        public void UpdateTemplateChart(ForecastIdentifier identifier) { throw NotCalled(); }
        public List<ForecastIdentifier> GetDashboardForecasts(string dashboardGuid) { throw NotCalled(); }
        public void FireAnalysisRenameFromTree(string oldChildName, string newChildName, string dashboardGuid) { throw NotCalled(); }
        public void FireAnalysisDeleteFromTree(string childName, string dashboardGuid) { throw NotCalled(); }
        public void FireAnalysisCopyFromTree(string childName, string dashboardGuid) { throw NotCalled(); }
        public void FireAnalysisMaximizeFromTree(string childName, string dashboardGuid) { throw NotCalled(); }
        public void FireAnalysisCopyAnalysisImage(string dashboardGuid, string fileName) { throw NotCalled(); }
        public void FireAnalysisPrintAnalysis(string dashboardGuid) { throw NotCalled(); }
        public bool GetUnconventionalForecastDefaults(ForecastIdentifier indentifier, out ForecastPlan forecastPlan) { throw NotCalled(); }
        public bool FcstUpdateForecastIdentifier(ForecastIdentifier indentifier) { throw NotCalled(); }
        public bool UpdateForecastFromMouse(ForecastIdentifier indentifier, Point startPoint, Point midPoint, Point endPoint, bool isMovingCurve) { throw NotCalled(); }
        public bool FcstUpdateStartRatio(ForecastIdentifier indentifier, double value) { throw NotCalled(); }
        public bool FcstUpdateEndRatio(ForecastIdentifier indentifier, double value) { throw NotCalled(); }
        public bool FcstUpdateMethodFit(ForecastIdentifier indentifier, string value) { throw NotCalled(); }

        private static Exception NotCalled()
        {
            return new NotSupportedException("No part of the charts calls this member of the plug-in manager.");
        }

        #endregion
    }
}
