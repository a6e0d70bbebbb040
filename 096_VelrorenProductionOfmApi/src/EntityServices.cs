/*
 * Gives a workspace's callers entity navigation and entity colour lookup. NavigableEntities takes
 * the workspace's current filter, category type and category name and passes them to
 * FindRelatedEntities, which finds the wellbores, category values, patterns or filter archives
 * whose completions overlap a given entity. Colour reads go through a per-instance cache keyed by
 * entity path, filled on a miss from the platform item access. UpdateEntityColor drops the whole
 * cache before writing, so the next read fetches values again. The owning Workspace is fixed at
 * construction, and every query reads its state at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Class provides entity navigation services
    /// </summary>
    public sealed class EntityServices
    {
        private readonly Workspace _workspace;
        /// <summary>
        /// Maps entity Path to its resolved colour. It only fills in EntityColor and is emptied by
        /// ClearEntityColorCache, which UpdateEntityColor calls on every write that passes the
        /// initial checks.
        /// </summary>
        private Dictionary<string, RgbaColor> EntityColorDictionary = new Dictionary<string, RgbaColor>();

        internal EntityServices(Workspace workspace)
        {
            _workspace = workspace;
        }

        private Workspace Workspace
        {
            get { return _workspace; }
        }

        /// <summary>
        /// Each call reads the workspace's current filter and category, so the result follows the
        /// latest selection. The filtered argument is true, so overlapping groups come back reduced
        /// to their intersection.
        /// </summary>
        public IEnumerable<Entity> NavigableEntities()
        {
            var currentFilter = Workspace.CurrentFilter;
            var currentCategoryType = Workspace.CurrentCategoryType;
            var currentCategoryName = Workspace.CurrentCategoryName;
            return FindRelatedEntities(currentFilter, currentCategoryType, currentCategoryName, true);
        }

        /// <summary>
        /// Returns an empty list for a null entity, an unknown category type, an unmatched category
        /// or pattern set name, or an entity with no completions. For each candidate group it
        /// computes Intersect with the given entity and keeps the group only when that result has
        /// at least one completion. filtered picks the intersected entity (true) or the whole group
        /// (false).
        /// </summary>
        public IEnumerable<Entity> FindRelatedEntities(Entity entity, CategoryType categoryType, string name, bool filtered)
        {
            var relatedEntities = new List<Entity>();

            // If there're no completions there're no related entities
            if (entity == null || !entity.Completions.Any())
            {
                return relatedEntities;
            }

            switch (categoryType)
            {
                // A completion-level request returns each completion of the entity as its own
                // entity. The filtered flag and name play no part here, and the result is a lazy
                // query rather than the list.
                case CategoryType.Completion:
                    return entity.Completions.Select(x => x.GetEntity());
                case CategoryType.Wellbore:
                    {
                        // Each wellbore is turned into an entity and intersected with the given
                        // entity. For example, if wellbore W has completions {A, B, C} and the
                        // entity holds {B, D}, the intersection {B} is non-empty, so W is kept: as
                        // {B} when filtered, as all of W otherwise.
                        relatedEntities.AddRange(
                            Workspace.Wellbores.Select(wellbore => wellbore.GetEntity())
                                .Select(origEntity => new { origEntity, newEntity = origEntity.Intersect(entity) })
                                .Where(a => a.newEntity.Completions.Any())
                                .Select(a => filtered ? a.newEntity : a.origEntity));
                        break;
                    }
                case CategoryType.Category:
                {
                    // Category names match without regard to case under the current culture. The
                    // first match wins, and name selects which category's values are searched.
                    var category = Workspace.Categories.FirstOrDefault(x => x.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase));
                    if (category == null)
                    {
                        return relatedEntities;
                    }
                    relatedEntities.AddRange(category
                        .Select(categoryValue => categoryValue.GetEntity())
                        .Select(origEntity => new { origEntity, newEntity = origEntity.Intersect(entity) })
                        .Where(a => a.newEntity.Completions.Any())
                        .Select(a => filtered ? a.newEntity : a.origEntity));
                    break;
                }
                case CategoryType.PatternSet:
                {
                        // Every "Pattern: " occurrence is removed before the lookup, so "Pattern:
                        // Injectors" is looked up as "Injectors". The name comparison ignores
                        // case.
                        var patternSetName = name.Replace("Pattern: ", "");
                        var patternSet = Workspace.PatternSets.FirstOrDefault(x => x.Name.Equals(patternSetName, StringComparison.CurrentCultureIgnoreCase));
                        if (patternSet == null)
                        {
                            return relatedEntities;
                        }
                        relatedEntities.AddRange(patternSet.Select(pattern => pattern.GetEntity())
                            .Select(patternEntity => new { patternEntity, newEntity = patternEntity.Intersect(entity) })
                            .Where(a => a.newEntity.Completions.Any())
                            .Select(a => filtered ? a.newEntity : a.patternEntity));
                        break;
                }
                case CategoryType.FilterArchive:
                    {
                        relatedEntities.AddRange(
                            Workspace.FilterArchives.Select(filterArchive => filterArchive.GetEntity())
                                .Select(origEntity => new { origEntity, newEntity = origEntity.Intersect(entity) })
                                .Where(a => a.newEntity.Completions.Any())
                                .Select(a => filtered ? a.newEntity : a.origEntity));
                        break;
                    }
            }
            return relatedEntities;
        }

        public Entity CreateCompletionsEntity(IEnumerable<Completion> completions)
        {
            if (completions == null)
            {
                throw new ArgumentNullException("completions");
            }
            // Unlike the collection extension, the id always uses this service's workspace, even
            // when the completions are empty.
            return new Entity(WorkspaceItemId.New(Workspace.WorkspaceId, WorkspaceItemType.Entity), "All Completions", completions);
        }

        /// <summary>
        /// Updates the entity color. 
        /// </summary>
        /// <param name="entity">Entity whose color needs to be updated</param>
        /// <param name="color">RGBA color.</param>
        /// <returns>Returns true if color is set.</returns>
        public bool UpdateEntityColor(Entity entity, RgbaColor color)
        {
            // Returns false without touching the cache or the target when the entity has no target
            // or the platform reports colours as read-only.
            if (entity.target.IsNull || IsEntityColorReadOnly())
            {
                return false;
            }
            // The cache is cleared before the type switch, so it is dropped even when an unhandled
            // item type makes the method return false.
            ClearEntityColorCache();
            IPlatformItemAccess iPlatformItemAccess = WorkspaceItem.Platform.ItemAccess;
            // Each branch sets the colour on the local target object first and then returns
            // whatever the platform write reports. A false result can therefore leave the local
            // colour changed.
            switch (entity.target.ItemType)
            {
                case WorkspaceItemType.Completion:
                    ((Completion)entity.Target).RgbaColor = color;
                    return iPlatformItemAccess.UpdateEntityColor(entity.Target.GetType().Name, entity.Name, color);
                case WorkspaceItemType.Wellbore:
                    ((Wellbore)entity.Target).RgbaColor = color;
                    return iPlatformItemAccess.UpdateEntityColor(entity.Target.GetType().Name, entity.Name, color);
                case WorkspaceItemType.CategoryValue:
                    CategoryValue categoryValue = (CategoryValue)entity.Target;
                    categoryValue.RgbaColor = color;
                    // Category values are keyed by their category's name, not by the runtime type
                    // name the other branches use. EntityColor reads with the same key, so the two
                    // must stay in step.
                    return iPlatformItemAccess.UpdateEntityColor(categoryValue.CategoryName, entity.Name, color);
                case WorkspaceItemType.Pattern:
                    ((Pattern)entity.Target).RgbaColor = color;
                    return iPlatformItemAccess.UpdateEntityColor(entity.Target.GetType().Name, entity.Name, color);
                case WorkspaceItemType.FilterArchive:
                    ((FilterArchive)entity.Target).RgbaColor = color;
                    return iPlatformItemAccess.UpdateEntityColor(entity.Target.GetType().Name, entity.Name, color);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Clears the entity color cache and fetched again.
        /// </summary>
        public void ClearEntityColorCache()
        {
            EntityColorDictionary = new Dictionary<string, RgbaColor>();
        }

        /// <summary>
        /// Gets the color of the entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>RGBA color for specified entity</returns>
        public RgbaColor EntityColor(Entity entity)
        {
            // Return if invalid color to avoid unessarary API calls.
            if (entity == null || entity.target.IsNull)
            {
                var invalidColor = new RgbaColor();
                invalidColor.SetInvalid();
                return invalidColor;
            }
            IPlatformItemAccess iPlatformItemAccess = WorkspaceItem.Platform.ItemAccess;
            // A null entity, an entity without a target, and an unhandled item type all get a
            // fresh colour marked invalid through SetInvalid. The platform is not queried for
            // them.
            switch (entity.target.ItemType)
            {
                case WorkspaceItemType.Completion:
                case WorkspaceItemType.Wellbore:
                case WorkspaceItemType.Pattern:
                case WorkspaceItemType.FilterArchive:
                    {
                        RgbaColor entityColor;
                        if (!EntityColorDictionary.TryGetValue(entity.Path, out entityColor))
                        {
                            var entityColorHex = iPlatformItemAccess.GetEntityRgbaHex(entity.Target.GetType().Name, entity.Name);
                            // An empty hex string from the platform means no stored colour, so
                            // RgbaColorTable supplies one from the type name and entity name.
                            // Either result is cached under the entity path until the next clear.
                            entityColor = entityColorHex.Length == 0 ? RgbaColorTable.GetColor(entity.Target.GetType().Name, entity.Name) : new RgbaColor(entityColorHex);
                            EntityColorDictionary.Add(entity.Path, entityColor);
                        }
                        return entityColor;
                    }
                case WorkspaceItemType.CategoryValue:
                    var categoryValue = (CategoryValue)entity.Target;
                    // The cast has already run when this check executes, so the check only catches
                    // a target that casts to null.
                    if (categoryValue == null)
                    {
                        throw new ArgumentNullException("categoryValue");
                    }
                    {
                        RgbaColor entityColor;
                        if (!EntityColorDictionary.TryGetValue(entity.Path, out entityColor))
                        {
                            var entityColorHex = iPlatformItemAccess.GetEntityRgbaHex(categoryValue.CategoryName, entity.Name);
                            // Here the category name is both the platform key and the colour table
                            // key, matching how UpdateEntityColor writes category value colours.
                            entityColor = entityColorHex.Length == 0 ? RgbaColorTable.GetColor(categoryValue.CategoryName, entity.Name) : new RgbaColor(entityColorHex);
                            EntityColorDictionary.Add(entity.Path, entityColor);
                        }
                        return entityColor;
                    }
                default:
                    var color = new RgbaColor();
                    color.SetInvalid();
                    return color;
            }
        }

        /// <summary>
        /// Identifies if entity color is read only in OFM UI.
        /// </summary>
        /// <returns>True if entity color is readonly.</returns>
        public bool IsEntityColorReadOnly()
        {
            // The read-only state comes from the platform on each call and is not cached.
            return WorkspaceItem.Platform.ItemAccess.IsEntityColorReadOnly();
        }
    }
}
