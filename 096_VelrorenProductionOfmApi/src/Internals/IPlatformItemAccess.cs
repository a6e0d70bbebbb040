using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Most members take a ushort workspaceId, so workspace ids lie in 0 to 65535.
    /// </summary>
    internal interface IPlatformItemAccess
    {
        /// <summary>
        /// Allocates a new instance id in the specified Workspace.
        /// </summary>
        /// <param name="workspaceId">
        /// The of the Workspace to allocate under.
        /// </param>
        uint AllocateNewInstanceId(ushort workspaceId);

        /// <summary>
        /// Block counterpart of AllocateNewInstanceId. blockSize is unsigned, so a negative size
        /// cannot be passed.
        /// </summary>
        InstanceIdBlock AllocateNewInstanceIdBlock(ushort workspaceId, uint blockSize);

        /// <summary>
        /// Looks up one workspace by its ushort id, while GetCurrentWorkspace below takes no id at
        /// all.
        /// </summary>
        Workspace GetWorkspaceById(ushort workspaceId);

        Workspace GetCurrentWorkspace();

        /// <summary>
        /// A WorkspaceItemId is enough on its own, unlike the name and path lookups, which also
        /// need a workspace id.
        /// </summary>
        WorkspaceItem GetItemById(WorkspaceItemId id);

        /// <summary>
        /// A name is looked up together with a workspace and an item type, so all three must be
        /// supplied.
        /// </summary>
        WorkspaceItem GetItemByName(ushort workspaceId, WorkspaceItemType itemType, string name);

        /// <summary>
        /// Path lookup is scoped to one workspace, like the name lookup above.
        /// </summary>
        WorkspaceItem GetItemByPath(ushort workspaceId, string path);

        /// <summary>
        /// Returns a collection of the base WorkspaceItem type for the given item type, so callers
        /// cast items to the concrete type they expect.
        /// </summary>
        IWorkspaceItemReadOnlyCollection<WorkspaceItem> GetWorkspaceItemCollection(ushort workspaceId, WorkspaceItemType itemType);
        
        /// <summary>
        /// Gets the completions for the entity passed from any category.
        /// </summary>
        /// <param name="entity">
        /// The entity from any category.
        /// </param>
        IEnumerable<Completion> GetCompletionsForEntity(Entity entity);

        /// <summary>
        /// Gets the current entity for the specified Workspace.
        /// </summary>
        /// <param name="workspaceId">
        /// The ID of the Workspace to retrieve the entity for.
        /// </param>
        /// <returns>
        /// Entity of the current entity selected for the specified Workspace.
        /// </returns>
        Entity GetCurrentEntityForWorkspace(ushort workspaceId);

        /// <summary>
        /// Gets the current filter for the specified Workspace.
        /// </summary>
        /// <param name="workspaceId">
        /// The Id of the Workspace to retrieve the filter for.
        /// </param>
        /// <returns>
        /// The Filter for the specified Workspace.
        /// </returns>
        Entity GetCurrentFilterForWorkspace(ushort workspaceId);
 
        /// <summary>
        /// Gets the current Category Type.
        /// </summary>
        CategoryType CurrentCategoryType(ushort workspaceId);

        /// <summary>
        /// Gets the current category name used by this workspace.
        /// </summary>
        string CurrentCategoryName(ushort workspaceId);

        /// <summary>
        /// Gets the OFM path for the specified Workspace.
        /// </summary>
        /// <param name="workspaceId">
        /// The ID of the Workspace to get the path for.
        /// </param>
        string OfmPath(ushort workspaceId);

        /// <summary>
        /// Gets the path to the plug-ins folder on the native server.
        /// </summary>
        /// <param name="workspaceId">
        /// The ID of the Workspace to get the path of.
        /// </param>
        string PlugInsPath(ushort workspaceId);

        /// <summary>
        /// Gets the path where the workspace folders reside.
        /// </summary>
        /// <param name="workspaceId">
        /// The ID of the workspace to get it's path for.
        /// </param>
        /// <returns>
        /// The path to the workspace folders.
        /// </returns>
        string WorkspacePath(ushort workspaceId);

        /// <summary>
        /// Gets the path where the shared workspace folders reside.
        /// </summary>
        /// <param name="workspaceId">
        /// The ID of the workspace to get the path of.
        /// </param>
        /// <returns>
        /// The path to the shared workspace.
        /// </returns>
        string SharedWorkspacePath(ushort workspaceId);

        /// <summary>
        /// Gets the source type of a workspace, either My or Shared.
        /// </summary>
        /// <param name="workspaceId">
        /// The ID of the workspace for which the source type is desired.
        /// </param>
        /// <param name="definedDataType">
        /// The data type for which the source type is desired.
        /// </param>
        /// <returns>
        /// WorkspaceSourceType.My if the data source for the type is My, 
        /// WorkspaceSourceType.Shared if the data source for the type is Shared.
        /// </returns>
        WorkspaceSourceType WorkspaceSource(ushort workspaceId, DefinedDataType definedDataType);

        /// <summary>
        /// Takes no workspace id, unlike most members here. Pairs with UpdateEntityColor.
        /// </summary>
        bool IsEntityColorReadOnly();

        /// <summary>
        /// Takes no workspace id. Pairs with the annotation add, update and delete methods below.
        /// </summary>
        bool IsAnnotationReadOnly();

        ///<summary>
        /// Get annotations for specified period for entities.
        /// </summary>
        /// <param name="startDate">
        /// The start of the query.
        /// </param>
        /// <param name="endDate">
        /// The end of the query.
        /// </param>
        /// <param name="entities">
        /// The entities to search for that are referenced in the annotation.
        /// </param>
        /// <returns>
        /// The annotations.
        /// </returns>
        IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate,
            IEnumerable<Entity> entities);

        /// <summary>
        /// Get annotations for specified period for category types.
        /// </summary>
        /// <param name="startDate">
        /// The start of the query.
        /// </param>
        /// <param name="endDate">
        /// The end of the query.
        /// </param>
        /// <param name="categoryTypeNames">
        /// The category names to search for that are referenced in the annotation.
        /// </param>
        /// <returns>
        /// The annotations.
        /// </returns>
        IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, 
            IEnumerable<string> categoryTypeNames);

        ///<summary>
        /// Get the Annotation.
        /// </summary>
        /// <param name="annotationId">The id of the annotation to get.</param>
        /// <returns>
        /// The Annotation that matches annotationId.
        /// </returns>
        Annotation GetAnnotation(int annotationId);

        // Annotation - Returns the Annotation Id

        int AddAnnotation(string entityName, string entityCategory, string annotationType, 
            string annotationPriority, string annotationStatus, string comments, string entityComment, 
            string briefDescription, string urlName, string url, string recipient, string userName, 
            DateTime startDate, DateTime endDate);

        /// <summary>
        /// Takes the existing Annotation plus the same full field list as AddAnnotation, and
        /// likewise returns an int.
        /// </summary>
        int UpdateAnnotation(Annotation annotation, string entityName, string entityCategory, string annotationType,
            string annotationPriority, string annotationStatus, string comments, string entityComment,
            string briefDescription, string urlName, string url, string recipient, string userName,
            DateTime startDate, DateTime endDate);

        /// <summary>
        /// Deletes report success as a bool, while adds and updates return an int.
        /// </summary>
        bool DeleteAnnotation(Annotation annotation);

        /// <summary>
        /// Annotation types, priorities and statuses share one shape: a name plus an RgbaColor.
        /// </summary>
        int AddAnnotationType(string name, RgbaColor color);

        int UpdateAnnotationType(AnnotationType annotationType, string name, RgbaColor color);

        bool DeleteAnnotationType(AnnotationType annotationType);

        int AddAnnotationPriority(string name, RgbaColor color);

        int UpdateAnnotationPriority(AnnotationPriority annotationPriority, string name, RgbaColor color);

        bool DeleteAnnotationPriority(AnnotationPriority annotationPriority);

        int AddAnnotationStatus(string name, RgbaColor color);

        int UpdateAnnotationStatus(AnnotationStatus annotationStatus, string name, RgbaColor color);

        bool DeleteAnnotationStatus(AnnotationStatus annotationStatus);

        /// <summary>
        /// Entity colours are keyed by category name and entity name together.
        /// </summary>
        bool UpdateEntityColor(string categoryName, string name, RgbaColor color);

        /// <summary>
        /// Uses the same category name and entity name key as UpdateEntityColor. The colour comes
        /// back as an RGBA hex string.
        /// </summary>
        string GetEntityRgbaHex(string categoryName, string name);

		///<summary>Enter vacation mode.</summary>
		void EnterVacationMode();

		///<summary>Exit vacation mode.</summary>
		void ExitVacationMode();

        /// <summary>
        /// The returned IDisposable is the only handle to the subscription, so it must be kept to
        /// end it. Filter flags are not implicitly combined: a filter without Removed reports
        /// deletions only through Reset.
        /// </summary>
        IDisposable SubscribeToNotifications(Action<Notification> action, SubscriptionFilter filter);

    }
}
