// Stand-in for the workspace tables the native engine reads from a workspace's database (absent):
// the host fills them and hands them to CPluginManager.OpenWorkspace.
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;

namespace OFMCalcEngine
{
    public class EngineWorkspace
    {
        public string Path;
        public readonly List<EngineCompletion> Completions = new List<EngineCompletion>();
        public readonly List<EngineVariable> Variables = new List<EngineVariable>();

        /// <summary>
        /// Deviation survey stations, in order; a wellbore's survey is its stations.
        /// </summary>
        public readonly List<EngineDeviation> Deviations = new List<EngineDeviation>();

        /// <summary>
        /// Pattern entries; the pattern sets and patterns are the names used here.
        /// </summary>
        public readonly List<EnginePatternEntry> Patterns = new List<EnginePatternEntry>();

        /// <summary>
        /// Forecasts; their cases and phases are the names used here.
        /// </summary>
        public readonly List<EngineForecast> Forecasts = new List<EngineForecast>();

        /// <summary>
        /// Annotations; their types, priorities and statuses are the names used here.
        /// </summary>
        public readonly List<EngineAnnotation> Annotations = new List<EngineAnnotation>();

        /// <summary>
        /// The forecast templates, and each forecast case's default template.
        /// </summary>
        public readonly List<ForecastTemplate> Templates = new List<ForecastTemplate>();
        public readonly List<CaseTemplate> DefaultTemplates = new List<CaseTemplate>();

        /// <summary>
        /// The type wells' comment lists by comment name, and their display names.
        /// </summary>
        public readonly Dictionary<string, List<string>> TypeWellCommentItems = new Dictionary<string, List<string>>();
        public readonly Dictionary<string, string> TypeWellCommentDisplayNames = new Dictionary<string, string>();

        /// <summary>
        /// Names of the completions in the current filter; null passes every completion.
        /// </summary>
        public ICollection<string> Filter;

        /// <summary>
        /// Name of the current completion, null when none is selected.
        /// </summary>
        public string CurrentEntity;

        public string CurrentCategoryName;

        /// <summary>
        /// Name of the current forecast case.
        /// </summary>
        public string CurrentCase;
        public CategoryType CurrentCategoryType = CategoryType.Completion;
    }

    public class EngineCompletion
    {
        public string Name, Alias, Wellbore;
        public double X, Y, BottomDepth, CompletionDepth, Latitude, Longitude;

        /// <summary>
        /// Category name to value name; the workspace's categories are the names used here.
        /// </summary>
        public readonly Dictionary<string, string> CategoryValues = new Dictionary<string, string>();
    }

    public class EngineVariable
    {
        public string Name, Equation;
        public VariableType Type;
    }

    public class EngineDeviation
    {
        public string Wellbore;
        public double Md, Tvd, Xdelt, Ydelt;
    }

    public class EnginePatternEntry
    {
        public string PatternSet, Pattern, Completion;
        public DateTime Date;
        public double Factor, Loss;
    }

    public class EngineForecast
    {
        /// <summary>
        /// Entity is a completion's name, else a group's.
        /// </summary>
        public string Name, Entity, Case, Phase;
        public int DcaId;

        /// <summary>
        /// The forecast's monthly rates from its first month on, as the engine's decline
        /// calculation (not rebuilt here) gives them.
        /// </summary>
        public DateTime Start;
        public readonly List<double> Rates = new List<double>();
    }

    public class EngineAnnotation
    {
        /// <summary>
        /// Id is the record's number in the table, from 1 on.
        /// </summary>
        public int Id;
        public string EntityName, EntityCategory, Type, Priority, Status, Comments, EntityComments, BriefDescription, UrlName, Url, Recipient, UserName;
        public DateTime StartDate, EndDate, CreatedDate, ModifiedDate;
    }
}
