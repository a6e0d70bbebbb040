// Stand-in for the native half of the engine's object fetcher (OFMCalcEngine.CPluginObjectFetcher,
// C++/CLI over the engine's tables, absent; OFMCalcEngine.cs holds the managed half): the members
// 115 and that half call. It builds the API's items from the tables of CPluginManager.Tables, and
// adds and changes annotations there. The engine's other tables (units, multipliers, colours,
// filter archives, annotation types, priorities and statuses) are not in them, so those
// collections are empty and changes to them fail.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;

namespace OFMCalcEngine
{
    public partial class CPluginObjectFetcher
    {
        private static EngineWorkspace Tables
        {
            get { return CPluginManager.Instance().Tables ?? new EngineWorkspace(); }
        }

        private WorkspaceItemId NewId(WorkspaceItemType type)
        {
            return new WorkspaceItemId(_workspaceId, type, _itemAccess.AllocateNewInstanceId(_workspaceId));
        }

        private IEnumerable<string> CategoryNames()
        {
            return Tables.Completions.SelectMany(c => c.CategoryValues.Keys).Distinct();
        }

        internal int CreateManagedCompletions(IAdd<Completion> target)
        {
            uint index = 0;
            foreach (var row in Tables.Completions)
            {
                var completion = new Completion(NewId(WorkspaceItemType.Completion), row.Name, row.Alias, index++, row.X, row.Y,
                    row.BottomDepth, row.CompletionDepth, row.Latitude, row.Longitude);
                completion.WellboreReference = new WorkspaceItemNameReference<Wellbore>(_workspaceId, WorkspaceItemType.Wellbore, row.Wellbore);
                foreach (var value in row.CategoryValues)
                    completion.CategoryValues.AddCategoryValue(value.Key, value.Value);
                target.Add(completion);
            }
            return (int)index;
        }

        internal int CreateManagedCategories(IAdd<Category> target)
        {
            uint index = 0;
            foreach (var name in CategoryNames())
                target.Add(new Category(NewId(WorkspaceItemType.Category), name, index++));
            return (int)index;
        }

        internal int CreateManagedCategoryValues(IAdd<CategoryValue> target)
        {
            uint index = 0;
            foreach (var category in CategoryNames())
            {
                foreach (var name in Tables.Completions.Where(c => c.CategoryValues.ContainsKey(category)).Select(c => c.CategoryValues[category]).Distinct())
                {
                    target.Add(new CategoryValue(NewId(WorkspaceItemType.CategoryValue), name, index++)
                    {
                        categoryReference = new WorkspaceItemNameReference<Category>(_workspaceId, WorkspaceItemType.Category, category)
                    });
                }
            }
            return (int)index;
        }

        internal int CreateManagedVariables(IAdd<Variable> target)
        {
            uint index = 0;
            foreach (var row in Tables.Variables)
                target.Add(new Variable(NewId(WorkspaceItemType.Variable), row.Name, index++, row.Type) { Equation = row.Equation });
            return (int)index;
        }

        internal int CreateManagedWellbores(IAdd<Wellbore> target)
        {
            uint index = 0;
            foreach (var name in Tables.Completions.Select(c => c.Wellbore).Where(w => w != null).Distinct())
                target.Add(new Wellbore(NewId(WorkspaceItemType.Wellbore), name, index++));
            return (int)index;
        }

        internal int CreateManagedFilterArchives(IAdd<FilterArchive> target) { return 0; }

        internal int CreateManagedPatternSets(IAdd<PatternSet> target)
        {
            uint index = 0;
            foreach (var name in Tables.Patterns.Select(p => p.PatternSet).Distinct())
                target.Add(new PatternSet(NewId(WorkspaceItemType.PatternSet), name, index++));
            return (int)index;
        }

        internal int CreateManagedPatterns(IAdd<Pattern> target)
        {
            uint index = 0;
            foreach (var rows in Tables.Patterns.GroupBy(p => new { p.PatternSet, p.Pattern }))
            {
                var pattern = new Pattern(NewId(WorkspaceItemType.Pattern), rows.Key.Pattern, index++);
                pattern.patternSetReference = new WorkspaceItemNameReference<PatternSet>(_workspaceId, WorkspaceItemType.PatternSet, rows.Key.PatternSet);
                foreach (var row in rows)
                    pattern.AddPatternEntry(_workspaceId, row.Completion, row.Date, row.Factor, row.Loss);
                target.Add(pattern);
            }
            return (int)index;
        }

        internal int CreateManagedForecasts(IAdd<Forecast> target)
        {
            foreach (var row in Tables.Forecasts)
            {
                var type = Tables.Completions.Any(c => c.Name == row.Entity) ? ForecastEntityType.Completion : ForecastEntityType.Group;
                target.Add(new Forecast(NewId(WorkspaceItemType.Forecast), row.Name, row.Entity, type, UnitSystem.WorkspaceDefault, row.DcaId)
                {
                    CaseReference = new WorkspaceItemNameReference<ForecastCase>(_workspaceId, WorkspaceItemType.ForecastCase, row.Case),
                    PhaseReference = new WorkspaceItemNameReference<ForecastPhase>(_workspaceId, WorkspaceItemType.ForecastPhase, row.Phase)
                });
            }
            return Tables.Forecasts.Count;
        }

        internal int CreateManagedForecastCases(IAdd<ForecastCase> target)
        {
            var names = Tables.Forecasts.Select(f => f.Case).Distinct().ToList();
            foreach (var name in names)
                target.Add(new ForecastCase(NewId(WorkspaceItemType.ForecastCase), name, null, null));
            return names.Count;
        }

        internal int CreateManagedForecastPhases(IAdd<ForecastPhase> target)
        {
            var names = Tables.Forecasts.Select(f => f.Phase).Distinct().ToList();
            foreach (var name in names)
                target.Add(new ForecastPhase(NewId(WorkspaceItemType.ForecastPhase), name, PhaseType.Unknown, false));
            return names.Count;
        }

        internal int CreateManagedDeviations(IAdd<Deviation> target)
        {
            uint index = 0;
            foreach (var rows in Tables.Deviations.GroupBy(d => d.Wellbore))
            {
                var deviation = new Deviation(NewId(WorkspaceItemType.Deviation), rows.Key, index++);
                foreach (var row in rows)
                    deviation.AddDeviationEntry(row.Md, row.Tvd, row.Xdelt, row.Ydelt);
                target.Add(deviation);
            }
            return (int)index;
        }

        internal int CreateManagedUnits(IAdd<Unit> target) { return 0; }
        internal int CreateManagedMultipliers(IAdd<Multiplier> target) { return 0; }
        internal int CreateManagedColors(IAdd<Color> target) { return 0; }
        internal int CreateManagedAnnotations(IAdd<Annotation> target)
        {
            foreach (var row in Tables.Annotations)
                target.Add(NewAnnotation(row));
            return Tables.Annotations.Count;
        }

        internal int CreateManagedAnnotationTypes(IAdd<AnnotationType> target) { return 0; }
        internal int CreateManagedAnnotationPriorities(IAdd<AnnotationPriority> target) { return 0; }
        internal int CreateManagedAnnotationStatuses(IAdd<AnnotationStatus> target) { return 0; }

        /// <summary>
        /// Adds the names of the entity's completions: those it was narrowed to, else those of its
        /// target (a wellbore, a category value, a completion or a pattern).
        /// </summary>
        internal void GetCompletionsForEntity(EntityContextInformation entity, IAdd<string> target)
        {
            if (entity == null)
                return;
            IEnumerable<string> names = entity.entityCompletionNames;
            if (names == null)
            {
                var rows = Tables.Completions.AsEnumerable();
                switch (entity.entityTargetType)
                {
                    case WorkspaceItemType.Wellbore:
                        rows = rows.Where(c => c.Wellbore == entity.entityTargetName);
                        break;
                    case WorkspaceItemType.CategoryValue:
                        rows = rows.Where(c => c.CategoryValues.TryGetValue(entity.entityTargetParentName ?? "", out var value) && value == entity.entityTargetName);
                        break;
                    case WorkspaceItemType.Completion:
                        rows = rows.Where(c => c.Name == entity.entityTargetName);
                        break;
                    case WorkspaceItemType.Pattern:
                        var entries = Tables.Patterns.Where(p => p.PatternSet == entity.entityTargetParentName && p.Pattern == entity.entityTargetName);
                        rows = rows.Where(c => entries.Any(p => p.Completion == c.Name));
                        break;
                    default:
                        rows = Enumerable.Empty<EngineCompletion>();
                        break;
                }
                names = rows.Select(c => c.Name);
            }
            foreach (var name in names.ToList())
                target.Add(name);
        }

        /// <summary>
        /// The entity of one engine completion record (COfmEntity holds its row in the tables).
        /// </summary>
        internal static unsafe Entity GetManagedEntity(ushort workspaceId, COfmEntity* pEntity)
        {
            var itemAccess = WorkspaceItem.Platform.ItemAccess;
            string name = Tables.Completions[pEntity->Completion].Name;
            var completion = (Completion)itemAccess.GetItemByName(workspaceId, WorkspaceItemType.Completion, name);
            var id = new WorkspaceItemId(workspaceId, WorkspaceItemType.Entity, itemAccess.AllocateNewInstanceId(workspaceId));
            return new Entity(id, name, completion);
        }

        internal static unsafe IEnumerable<Completion> ManagedCompletionsForOfmEntity(ushort workspaceId, CCompletionItems* pItems)
        {
            var itemAccess = WorkspaceItem.Platform.ItemAccess;
            var completions = new List<Completion>();
            for (int i = 0; i < pItems->Count; i++)
                completions.Add((Completion)itemAccess.GetItemByName(workspaceId, WorkspaceItemType.Completion, Tables.Completions[pItems->Rows[i]].Name));
            return completions;
        }

        /// <summary>
        /// Adds the annotations of that id (none is -1), else those of the entity name (all for an
        /// empty one) and category (any for an empty one) that overlap the dates.
        /// </summary>
        private void LoadManagedAnnotations(IList<Annotation> list, string filterName, string category, int annotationId, DateTime startDate, DateTime endDate)
        {
            foreach (var row in Tables.Annotations.Where(a => annotationId >= 0 ? a.Id == annotationId
                         : (filterName == "" || a.EntityName == filterName) && (string.IsNullOrEmpty(category) || a.EntityCategory == category)
                           && a.StartDate <= endDate && a.EndDate >= startDate))
                list.Add(NewAnnotation(row));
        }

        /// <summary>
        /// The API's item of one annotation record, named by its id.
        /// </summary>
        private Annotation NewAnnotation(EngineAnnotation row)
        {
            return new Annotation(NewId(WorkspaceItemType.Annotation), row.Id.ToString(CultureInfo.InvariantCulture), row.Id, row.EntityName, row.EntityCategory,
                row.Comments, row.EntityComments, row.BriefDescription, row.UrlName, row.Url, row.Recipient, row.UserName, row.StartDate, row.EndDate,
                row.CreatedDate, row.ModifiedDate)
            {
                AnnotationTypeReference = new WorkspaceItemNameReference<AnnotationType>(_workspaceId, WorkspaceItemType.AnnotationType, row.Type),
                AnnotationPriorityReference = new WorkspaceItemNameReference<AnnotationPriority>(_workspaceId, WorkspaceItemType.AnnotationPriority, row.Priority),
                AnnotationStatusReference = new WorkspaceItemNameReference<AnnotationStatus>(_workspaceId, WorkspaceItemType.AnnotationStatus, row.Status)
            };
        }

        public string GetCurrentCategoryName() { return Tables.CurrentCategoryName; }

        public string GetWorkspacePath() { return Tables.Path; }

        public string GetSharedWorkspacePath() { return null; }

        public string GetOfmPath() { return AppDomain.CurrentDomain.BaseDirectory; }

        public string GetPlugInsPath() { return AppDomain.CurrentDomain.BaseDirectory; }

        public WorkspaceSourceType WorkspaceSource(DefinedDataType definedDataType) { return WorkspaceSourceType.My; }

        internal int AddAnnotation(IAdd<Annotation> target, string entityName, string entityCategory, string annotationType, int typeId,
            string annotationPriority, int priorityId, string annotationStatus, int statusId, string comments, string entityComment,
            string briefDescription, string urlName, string url, string recipient, string userName, DateTime startDate, DateTime endDate)
        {
            var row = new EngineAnnotation { Id = Tables.Annotations.Select(a => a.Id).DefaultIfEmpty(0).Max() + 1, CreatedDate = DateTime.Now };
            Tables.Annotations.Add(row);
            SetAnnotation(row, entityName, entityCategory, annotationType, annotationPriority, annotationStatus, comments, entityComment,
                briefDescription, urlName, url, recipient, userName, startDate, endDate);
            target?.Add(NewAnnotation(row));
            return row.Id;
        }

        /// <summary>
        /// Changes the annotation's record and answers its id; -1 when it is not in the table.
        /// </summary>
        public int UpdateAnnotation(Annotation annotation, string entityName, string entityCategory, string annotationType, int typeId,
            string annotationPriority, int priorityId, string annotationStatus, int statusId, string comments, string entityComment,
            string briefDescription, string urlName, string url, string recipient, string userName, DateTime startDate, DateTime endDate)
        {
            var row = Tables.Annotations.FirstOrDefault(a => a.Id == annotation.AnnotationId);
            if (row == null)
                return -1;
            SetAnnotation(row, entityName, entityCategory, annotationType, annotationPriority, annotationStatus, comments, entityComment,
                briefDescription, urlName, url, recipient, userName, startDate, endDate);
            return row.Id;
        }

        private static void SetAnnotation(EngineAnnotation row, string entityName, string entityCategory, string annotationType,
            string annotationPriority, string annotationStatus, string comments, string entityComment, string briefDescription, string urlName,
            string url, string recipient, string userName, DateTime startDate, DateTime endDate)
        {
            row.EntityName = entityName;
            row.EntityCategory = entityCategory;
            row.Type = annotationType;
            row.Priority = annotationPriority;
            row.Status = annotationStatus;
            row.Comments = comments;
            row.EntityComments = entityComment;
            row.BriefDescription = briefDescription;
            row.UrlName = urlName;
            row.Url = url;
            row.Recipient = recipient;
            row.UserName = userName;
            row.StartDate = startDate;
            row.EndDate = endDate;
            row.ModifiedDate = DateTime.Now;
        }

        internal int AddAnnotationType(IAdd<AnnotationType> target, string name, RgbaColor color) { return -1; }
        public int UpdateAnnotationType(AnnotationType annotationType, string name, RgbaColor color) { return -1; }
        internal int AddAnnotationPriority(IAdd<AnnotationPriority> target, string name, RgbaColor color) { return -1; }
        public int UpdateAnnotationPriority(AnnotationPriority annotationPriority, string name, RgbaColor color) { return -1; }
        internal int AddAnnotationStatus(IAdd<AnnotationStatus> target, string name, RgbaColor color) { return -1; }
        public int UpdateAnnotationStatus(AnnotationStatus annotationStatus, string name, RgbaColor color) { return -1; }
        public bool UpdateEntityColor(string categoryName, string name, RgbaColor color) { return false; }
        public string GetEntityRgbaHex(string categoryName, string name) { return null; }
    }
}
