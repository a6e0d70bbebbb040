using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Data;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.PlugIn;

namespace OFMCalcEngine
{
    /// <summary>
    /// Stores a set of events that are fired during the OFM application's lifetime.
    /// </summary>
    public class COfmApplicationEvents : IOfmApplicationEvents, IDisposable
    {
        public COfmApplicationEvents()
        {
        }

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Subclasses override this to add cleanup; the disposing flag is false only when called
        /// from a finalizer, where managed objects must not be touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Once Dispose has run, any finalizer a subclass declares is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This event is raised just before a new workspace is being opened
        /// </summary>
        /// <remarks>
        /// For PIPESIM and GAP users, this event will occur when the OFM workspace window opens, but just before the workspace contents are fully initialized.
        /// 
        /// OFM Analysis implementors: This event is raised just before a new workspace is being opened.
        /// Only a small amount of the workspace has been loaded at this point so for example, it is NOT valid for your subscribing plug in to use any workspace data in this event.
        /// </remarks>>
        public virtual event EventHandler WorkspaceOpening
        {
            add
            {
                // Combine with a null current value just returns the new handler, so the first
                // subscriber needs no special case.
                this.workspaceOpening = ((Delegate)Delegate.Combine(this.workspaceOpening, (Delegate)value) as EventHandler);
            }
            remove
            {
                // Removing the last handler sets the field back to null, which is why every raise
                // method checks for null.
                this.workspaceOpening = ((Delegate)Delegate.Remove(this.workspaceOpening, (Delegate)value) as EventHandler);
            }
        }

        /// <summary>
        /// See the comments of WorkspaceOpening.
        /// </summary>
        public virtual void raise_WorkspaceOpening(object sender, EventArgs e)
        {
            // Copying the field to a local first means a handler removed on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            EventHandler eventHandler = this.workspaceOpening;
            if (null != eventHandler)
            {
                eventHandler(sender, e);
            }
        }

        /// <summary>
        /// This event is raised just the workspace has been opened successfully.
        /// </summary>
        /// <remarks>
        /// For PIPESIM and GAP users, this event will occur a few moments after the OFM workspace windows opens after the workspace contents are fully initialized.
        /// 
        /// OFM Analysis implementors: This event is raised just the workspace has been opened successfully.
        /// The workspace contents are valid and subscribing plugins can begin using workspace data on this event.
        /// </remarks>
        public virtual event EventHandler WorkspaceOpened
        {
            add
            {
                this.workspaceOpened = ((Delegate)Delegate.Combine(this.workspaceOpened, (Delegate)value) as EventHandler);
            }
            remove
            {
                this.workspaceOpened = ((Delegate)Delegate.Remove(this.workspaceOpened, (Delegate)value) as EventHandler);
            }
        }

        /// <summary>
        /// See the comments of WorkspaceOpened.
        /// </summary>
        public virtual void raise_WorkspaceOpened(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.workspaceOpened;
            if (null != eventHandler)
            {
                eventHandler(sender, e);
            }
        }

        /// <summary>
        /// This event is raised just after a workspace is closed.
        /// </summary>
        /// <remarks>
        /// For PIPESIM and GAP users, this event will occur when the OFM workspace window begins closing on GAP exit, or when a GAP log file is opened and the previous workspace is closed.
        /// 
        /// OFM Analysis implementors: This event is raised just after a workspace is closed.
        /// This may occur only on application exit, or may happen in the middle of a session if the user opens and closes workspaces.
        /// Subscribing plugins may use this time to write out changes they have made.
        /// </remarks>
        public virtual event EventHandler WorkspaceClosing
        {
            add
            {
                this.workspaceClosing = ((Delegate)Delegate.Combine(this.workspaceClosing, (Delegate)value) as EventHandler);
            }
            remove
            {
                this.workspaceClosing = ((Delegate)Delegate.Remove(this.workspaceClosing, (Delegate)value) as EventHandler);
            }
        }

        /// <summary>
        /// See the comments of WorkspaceClosing.
        /// </summary>
        public virtual void raise_WorkspaceClosing(object sender, EventArgs e)
        {
            // Handlers run synchronously on the raising thread, in subscription order. An
            // exception from one stops the rest and propagates to the caller.
            EventHandler eventHandler = this.workspaceClosing;
            if (null != eventHandler)
            {
                eventHandler(sender, e);
            }
        }

        /// <summary>
        /// This event is raised just before a new workspace is reopening (im publisher) 
        /// 
        /// </summary>
        /// <remarks>
        /// For PIPESIM and GAP users, this event will occur when the OFM workspace window opens, but just before the workspace contents are fully initialized.
        /// 
        /// OFM Analysis implementors: This event is raised just before a new workspace is reopening (im publisher)  .
        /// Only a small amount of the workspace has been loaded at this point so for example, it is NOT valid for your subscribing plug in to use any workspace data in this event.
        /// </remarks>
        public virtual event EventHandler WorkspaceReopening
        {
            add
            {
                this.workspaceReopening = ((Delegate)Delegate.Combine(this.workspaceReopening, (Delegate)value) as EventHandler);
            }
            remove
            {
                this.workspaceReopening = ((Delegate)Delegate.Remove(this.workspaceReopening, (Delegate)value) as EventHandler);
            }
        }

        /// <summary>
        /// See the comments of WorkspaceReopening.
        /// </summary>
        public virtual void raise_WorkspaceReopening(object sender, EventArgs e)
        {
            // Reopening handlers run before the workspace data is loaded, so they must not read
            // workspace contents.
            EventHandler eventHandler = this.workspaceReopening;
            if (null != eventHandler)
            {
                eventHandler(sender, e);
            }
        }

        /// <summary>
        /// This event is raised just the workspace has been reopened successfully (im publisher)
        /// 
        /// </summary>
        /// <remarks>
        /// For PIPESIM and GAP users, this event will occur a few moments after the OFM workspace windows opens after the workspace contents are fully initialized.
        /// 
        /// OFM Analysis implementors: This event is raised just the workspace has been reopened successfully (im publisher).
        /// The workspace contents are valid and subscribing plugins can begin using workspace data on this event.
        /// </remarks>
        public virtual event EventHandler WorkspaceReopened
        {
            add
            {
                this.workspaceReopened = ((Delegate)Delegate.Combine(this.workspaceReopened, (Delegate)value) as EventHandler);
            }
            remove
            {
                this.workspaceReopened = ((Delegate)Delegate.Remove(this.workspaceReopened, (Delegate)value) as EventHandler);
            }
        }

        /// <summary>
        /// See the comments of WorkspaceReopened.
        /// </summary>
        public virtual void raise_WorkspaceReopened(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.workspaceReopened;
            if (null != eventHandler)
            {
                eventHandler(sender, e);
            }
        }

        /// <summary>
        /// This event must be raised if open workspace failed to complete
        /// 
        /// </summary>
        /// <remarks>
        /// For PIPESIM and GAP users, this event will occur if for any reason the OFM workspace fails to open after the beginning call to WorkspaceOpened.  The variables in the OfmWorkspaceOpenFailureArgs class will have the details of the exception which caused the failure.  This error usually results in an exit with GAP users.  The PIPESIM/OFM Server will continue running the user session after logging the error.
        /// 
        /// OFM Analysis Users: This event must be raised if open workspace failed to complete</remarks>>
        public virtual event EventHandler WorkspaceOpenFailure
        {
            add
            {
                this.workspaceOpenFailure = ((Delegate)Delegate.Combine(this.workspaceOpenFailure, (Delegate)value) as EventHandler);
            }
            remove
            {
                this.workspaceOpenFailure = ((Delegate)Delegate.Remove(this.workspaceOpenFailure, (Delegate)value) as EventHandler);
            }
        }

        /// <summary>
        /// See comments of WorkspaceOpenFailure.
        /// 
        /// </summary>
        public virtual void raise_WorkspaceOpenFailure(object sender, EventArgs e)
        {
            // Failure details travel in the EventArgs passed in, so subscribers must cast e to
            // read them; the event itself is typed as a plain EventHandler.
            EventHandler eventHandler = this.workspaceOpenFailure;
            if (null != eventHandler)
            {
                eventHandler(sender, e);
            }
        }
        private EventHandler workspaceOpening;

        private EventHandler workspaceOpened;

        private EventHandler workspaceClosing;

        private EventHandler workspaceReopening;

        private EventHandler workspaceReopened;

        private EventHandler workspaceOpenFailure;
    }
    /// <summary>
    /// This class provides access to the loaded entity table entities.
    /// </summary>
    public partial class CPluginObjectFetcher : IDisposable
    {
        internal CPluginObjectFetcher(ushort workspaceId, IPlatformItemAccess itemAccess)
        {
            // Every entity ID this fetcher creates is tagged with this workspace, so a fetcher
            // must not be reused after switching workspaces.
            this._workspaceId = workspaceId;
            this._itemAccess = itemAccess;
        }
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Indicates whether the entity color scale can be manipulated by the OFM Analysis plugin.
        /// </summary>
        /// <remarks>
        /// PIPESIM/GAP: The entity color scale editor cannot be used with non-FDP datasets.
        /// 
        /// OFM Analysis implementors: If your OFM Analysis plugin is using FDP datasets, manipulating the entity color scale generally leads to unpredictable results. 
        /// </remarks>
        public bool IsEntityColorReadOnly()
        {
            // Colour is read-only whenever this definition table is shared; there is no
            // modifiable-shared case as there is for annotations.
            return Module1.IsDefinedTableShared(25);
        }

        /// <summary>
        /// Indicates whether annotations can be manipulated by the OFM Analysis plugin.
        /// </summary>
        /// <remarks>
        /// PIPESIM/GAP: Annotations cannot be used with RMS datasets.
        /// 
        /// OFM Analysis implementors: Make sure that annotations can be manipulated before deleting an existing annotation, adding a new annotation, or modifying the properties of an annotation that already exists in the workspace.
        /// </remarks>
        public bool IsAnnotationReadOnly()
        {
            // Read-only only when the table is shared and that shared copy cannot be modified. An
            // unshared table is always editable.
            return Module1.IsDefinedTableShared(23) && !Module1.IsDefinedTableSharedModifiable(23);
        }
        
        /// <summary>
        /// Return annotation list for given filter. 
        /// </summary>
        /// <remarks>
        /// The start and end dates will be used if the current annotation category type is Dated.
        /// Typically this is called with the category types returned by either GetCurrentCategoryType or GetAvailableCategories.
        /// </remarks>
        public IList<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<string> categoryTypeNames)
        {
            IList<Annotation> list = new List<Annotation>();

            // Only a range whose start is strictly before its end is searched. Equal or reversed
            // dates return an empty list without touching the workspace, even for category types
            // where dates are ignored.
            if (startDate.CompareTo(endDate) < 0)
            {
                // Every category's matches are appended to the same list, so an annotation that
                // shows up under two names is returned twice. An empty sequence gives an empty
                // list.
                foreach (String name in categoryTypeNames)
                {
                    // The filter name is left empty here so the query is scoped by category alone;
                    // the entity overload does the reverse.
                    string filterName = "";
                    string category = name;
                    LoadManagedAnnotations(list, filterName, category, -1/*all*/, startDate, endDate);
                }
            }

            return list;
        }

        /// <summary>
        /// Return annotation list for given filter. 
        /// </summary>
        /// <remarks>
        /// The start and end dates will be used if the current annotation category type is Dated.
        /// Typically this is called with either the current filter (which returns annotations directly assigned to the current filter) or with the list of networks in a flow unit, system, or branch.
        /// </remarks>
        public IList<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<Entity> entities)
        {
            IList<Annotation> list = new List<Annotation>();

            // The same strict date check as the category overload applies: equal or reversed dates
            // give an empty list.
            if (startDate.CompareTo(endDate) < 0)
            {
                foreach (Entity entity in entities)
                {
                    // Each entity is queried by its own name and the category taken from its
                    // context information, so results are per entity and can repeat across
                    // entities.
                    string filterName = entity.Name;
                    String category = Module1.GetCategoryName(entity.InternalContextInformation);
                    LoadManagedAnnotations(list, filterName, category, -1/*all*/, startDate, endDate);
                }
            }

            return list;
        }

        /// <summary>
        /// Return a specific annotation to be modified.
        /// </summary>
        /// <param name="annotationId">Annotation ID of the annotation record in the ANNJ.stp table.</param>
        /// <returns>Annotation properties for the annotation record with the given ID.</returns>
        public Annotation GetAnnotation(int annotationId)
        {
            IList<Annotation> list = new List<Annotation>();

            string ignore = "";
            // The ID alone selects the record; empty filter and category plus the widest date
            // range keep those arguments from narrowing the search.
            LoadManagedAnnotations(list, ignore, ignore, annotationId, DateTime.MinValue, DateTime.MaxValue);

            // Zero matches or more than one match both yield null, so callers cannot tell "not
            // found" from "ambiguous".
            return list.Count == 1 ? list[0] : null;
        }

        /// <summary>
        /// Delete a single Annotation from the workspace
        /// </summary>
        /// <remarks>
        /// Because the plugin object model does not support having the plugin directly edit workspace tables,
        /// plugins must use this API before directly modifying the annotation table, ANNY.stp.
        /// </remarks>
        internal bool DeleteAnnotation(IRemoveByName target, Annotation annotation)
        {
            // The workspace record is deleted first. The cached objects are only touched after
            // that succeeds, so a failed delete leaves the in-memory copy usable.
            bool ret = Module1.DeleteAnnotationRecord(annotation.AnnotationId);

            // Fix cached in-memory state.
            if (ret && target != null)
            {
                target.Remove(annotation.Name);
                // Clearing CanBeUsed marks objects the caller still holds as stale once their
                // record is gone.
                annotation.CanBeUsed = false;
            }
            return ret;
        }

        /// <summary>
        /// Delete a single AnnotationType from the workspace.
        /// </summary>
        /// <remarks>
        /// Because the plugin object model does not support having the plugin directly edit workspace tables,
        /// plugins must use this API before directly modifying the annotation type table, ANNC.stp.
        /// </remarks>
        internal bool DeleteAnnotationType(IRemoveByName target, AnnotationType annotationType)
        {
            // The first argument selects the table: 0 for types, 1 for priorities, 2 for statuses.
            // It must match the kind of ID passed with it.
            bool ret = Module1.DeleteAnnotationTypePriorityRecord(0/*type*/, annotationType.TypeId);

            // Fix cached in-memory state.
            if (ret)
            {
                // Here target must be non-null whenever the record delete succeeds; only
                // DeleteAnnotation accepts a null target.
                target.Remove(annotationType.Name);
                annotationType.CanBeUsed = false;
            }
            return ret;
        }

        /// <summary>
        /// Delete a single AnnotationPriority from the workspace.
        /// </summary>
        /// <remarks>
        /// Because the plugin object model does not support having the plugin directly edit workspace tables,
        /// plugins must use this API before directly modifying the annotation priority table, ANNP.stp.
        /// </remarks>
        internal bool DeleteAnnotationPriority(IRemoveByName target, AnnotationPriority annotationPriority)
        {
            // Selector 1 routes the ID to the priority table; passing a type or status ID here
            // would delete the wrong kind of record.
            bool ret = Module1.DeleteAnnotationTypePriorityRecord(1/*priority*/, annotationPriority.PriorityId);

            // Fix cached in-memory state.
            if (ret)
            {
                target.Remove(annotationPriority.Name);
                annotationPriority.CanBeUsed = false;
            }
            return ret;
        }

        /// <summary>
        /// Delete a single AnnotationStatus from the workspace.
        /// </summary>
        /// <remarks>
        /// Because the plugin object model does not support having the plugin directly edit workspace tables,
        /// plugins must use this API before directly modifying the annotation status table, ANNS.stp.
        /// </remarks>
        internal bool DeleteAnnotationStatus(IRemoveByName target, AnnotationStatus annotationStatus)
        {
            // Selector 2 routes the ID to the status table.
            bool ret = Module1.DeleteAnnotationTypePriorityRecord(2/*status*/, annotationStatus.StatusId);

            // Fix cached in-memory state.
            if (ret)
            {
                target.Remove(annotationStatus.Name);
                annotationStatus.CanBeUsed = false;
            }
            return ret;
        }

        /// <summary>
        /// Get the entity shown in property editor of all amount types.
        /// </summary>
        /// <remarks>
        /// AmountList and WellListViewModel will be a sub set of the Entity
        /// </remarks>
        unsafe
        public Entity GetCurrentEntity()
        {
            COfmEntity* entity = Module1.GetCurrentEntity(Module1.Entities());
            // No current entity comes back as a null pointer and is passed on as null rather than
            // an empty entity.
            if (null == entity)
            {
                return null;
            }
            return GetManagedEntity(this._workspaceId, entity);
        }

        /// <summary>
        /// Get the current filter
        /// </summary>
        unsafe 
        public Entity GetCurrentFilter()
        {
            CCompletionItems* completionItems = Module1.GetCurrentFilterCompletions(Module1.Entities());
            IEnumerable<Completion> completions = ManagedCompletionsForOfmEntity(this._workspaceId, completionItems);
            // A new instance ID is allocated on every call, so two calls for the same filter
            // return entities with different IDs. Do not compare results by ID.
            WorkspaceItemId entityId = new WorkspaceItemId(this._workspaceId, WorkspaceItemType.Entity, this._itemAccess.AllocateNewInstanceId(this._workspaceId));
            // The name is fixed, so it cannot be used to tell one filter from another.
            const string name = "CurrentFilter";

            return new Entity(entityId, name, completions);
        }

        /// <summary>
        /// Get current category type
        /// </summary>
        unsafe
        public CategoryType GetCurrentCategoryType()
        {
            // Native codes 1 to 4 map to named types. Any other value, including 0 or an unknown
            // code, falls through to None.
            switch ((int)Module1.GetCurrentCategoryType(Module1.Entities()))
            {
            case 1:
                return CategoryType.Completion;
            case 2:
                return CategoryType.Wellbore;
            case 3:
                return CategoryType.PatternSet;
            case 4:
                return CategoryType.Category;
            default:
                return CategoryType.None;
            }
        }

        
        private ushort _workspaceId;
        private IPlatformItemAccess _itemAccess;

    }
}
