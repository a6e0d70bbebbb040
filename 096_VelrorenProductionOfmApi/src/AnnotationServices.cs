using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Every change method checks IsAnnotationReadOnly first and returns -1 for add and update, or
    /// false for delete, without calling the platform.
    /// </summary>
    public sealed class AnnotationServices
    {
        private readonly Workspace _workspace;

        /// <summary>
        /// The workspace is kept, yet every call goes through WorkspaceItem.Platform.ItemAccess.
        /// </summary>
        internal AnnotationServices(Workspace workspace)
        {
            _workspace = workspace;
        }

        #region Methods

        /// <summary>
        /// Retrieve all annotations between two Dates
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="entities"></param>
        /// <returns>Collection of Annotation</returns>
        public IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<Entity> entities)
        {
            // A null entity list is rejected here; an empty list is passed on to the platform
            // unchanged.
            if (entities == null) throw new ArgumentNullException("entities");
            return WorkspaceItem.Platform.ItemAccess.GetAnnotations(startDate, endDate, entities);
        }


        /// <summary>
        /// Same date-range query as the entity overload, but filtered by category type names, and
        /// null is rejected in the same way.
        /// </summary>
        public IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<string> categoryTypeNames)
        {
            if (categoryTypeNames == null) throw new ArgumentNullException("categoryTypeNames");
            return WorkspaceItem.Platform.ItemAccess.GetAnnotations(startDate, endDate, categoryTypeNames);
        }


        /// <summary>
        /// Retrieve Annotation for given annotationId
        /// </summary>
        /// <param name="annotationId">Holds the identification for each annotation</param>
        /// <returns>An Annotation</returns>
        public Annotation GetAnnotation(int annotationId)
        {
            // No read-only check; reads are allowed even when annotations are read-only.
            return WorkspaceItem.Platform.ItemAccess.GetAnnotation(annotationId);
        }

        /// <summary>
        /// Adds an annotation to the specified Entity Name and Entity Category. EntityName and EntityCategory specifies window or well etc. 
        /// The method returns Id for added Annotation and returns 0 for duplicate annotation, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="entityName">Holds the name of entity</param>
        /// <param name="entityCategory">Holds the name of category</param>
        /// <param name="annotationType">Holds the type of annotation</param>
        /// <param name="annotationPriority">Holds the priority of annotation</param>
        /// <param name="annotationStatus">Status of annotation</param>
        /// <param name="comments">ToolTip values of annotation</param>
        /// <param name="entityComment">Comments for entities (window, wells and wellbores)</param>
        /// <param name="briefDescription">Description of annotation</param>
        /// <param name="urlName">Holds the name associated with a URL</param>
        /// <param name="url">Holds the URL</param>
        /// <param name="recipient">Comma  separated windows or well forecast recipients</param>
        /// <param name="userName">Name of user who created the annotation</param>
        /// <param name="startDate">Start date of annotation</param>
        /// <param name="endDate">End date of annotation</param>
        /// <returns>An int indicating the the identification for annotation; -1 is workspace is ReadOnly</returns>
        public int AddAnnotation(string entityName, string entityCategory,
            string annotationType, string annotationPriority, string annotationStatus,
            string comments, string entityComment, string briefDescription, string urlName, string url,
            string recipient, string userName, DateTime startDate, DateTime endDate)
        {
            // Returns -1 for read-only so callers can tell it apart from 0, which the summary uses
            // for a duplicate, and from a positive new id.
            if (IsAnnotationReadOnly())
                return -1;

            return WorkspaceItem.Platform.ItemAccess.AddAnnotation(entityName, entityCategory, annotationType, annotationPriority, annotationStatus, comments,
                entityComment, briefDescription, urlName, url, recipient, userName, startDate, endDate);
        }

        /// <summary>
        /// Updates an annotation. The method returns Id for updated Annotation and returns 0 for duplicate annotation, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotation">Represents an annotation</param>
        /// <param name="entityName">Holds the name of entity</param>
        /// <param name="entityCategory">Holds the name of category</param>
        /// <param name="annotationType">Holds the type of annotation</param>
        /// <param name="annotationPriority">Holds the priority of annotation</param>
        /// <param name="annotationStatus">Status of annotation</param>
        /// <param name="comments">ToolTip values of annotation</param>
        /// <param name="entityComment">Comments for entities (window, wells and wellbores)</param>
        /// <param name="briefDescription">Description of annotation</param>
        /// <param name="urlName">Holds the name associated with a URL</param>
        /// <param name="url">Holds the URL</param>
        /// <param name="recipient">Comma  separated windows or well forecast recipients</param>
        /// <param name="userName">Name of user who updated the annotation</param>
        /// <param name="startDate">Start date of annotation</param>
        /// <param name="endDate">End date of annotation</param>
        /// <returns>An int indicating the the identification for annotation; -1 is workspace is ReadOnly</returns>
        public int UpdateAnnotation(Annotation annotation, string entityName, string entityCategory,
            string annotationType, string annotationPriority, string annotationStatus,
            string comments, string entityComment, string briefDescription, string urlName, string url, string recipient,
            string userName, DateTime startDate, DateTime endDate)
        {
            // Same -1 read-only result as AddAnnotation, checked before any data reaches the
            // platform.
            if (IsAnnotationReadOnly())
                return -1;

            return WorkspaceItem.Platform.ItemAccess.UpdateAnnotation(annotation, entityName, entityCategory, annotationType, annotationPriority, annotationStatus, comments,
                entityComment, briefDescription, urlName, url, recipient, userName, startDate, endDate);
        }

        /// <summary>
        /// Deletes an annotation. The method returns true if delete was successful and false if delete was not successful, it returns false if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotation">Represents an annotation</param>
        /// <returns>To delete an annotation</returns>
        public bool DeleteAnnotation(Annotation annotation)
        {
            // In read-only mode this returns false, the same value as a failed delete, so callers
            // cannot tell the two cases apart.
            if (IsAnnotationReadOnly())
                return false;
            return WorkspaceItem.Platform.ItemAccess.DeleteAnnotation(annotation);
        }

        /// <summary>
        /// Adds an annotation Type. The method returns Id for added AnnotationType and returns 0 for duplicate annotation Type, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="typeName">Name of the Annotation type</param>
        /// <param name="color">Color associated with the annotation type</param>
        /// <returns>AnnotationType</returns>
        public int AddAnnotationType(string typeName, RgbaColor color)
        {
            // Add, update and delete for types, priorities and statuses all share the read-only
            // result convention of AddAnnotation and DeleteAnnotation.
            if (IsAnnotationReadOnly())
                return -1;
            return WorkspaceItem.Platform.ItemAccess.AddAnnotationType(typeName, color);
        }

        /// <summary>
        /// Updates an annotation Type. The method returns Id for updated Annotation Type and returns 0 for duplicate annotation Type , it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotationType">Holds an Annotation Type</param>
        /// <param name="typeName">Name of the Annotation type</param>
        /// <param name="color">Color associated with the annotation type</param>
        /// <returns>AnnotationType</returns>
        public int UpdateAnnotationType(AnnotationType annotationType, string typeName, RgbaColor color)
        {
            if (IsAnnotationReadOnly())
                return -1;
            return WorkspaceItem.Platform.ItemAccess.UpdateAnnotationType(annotationType, typeName, color);
        }

        /// <summary>
        /// Deletes an annotation Type. The method returns true if deletion was successful and false if deletion was not successful, it returns false if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotationType">Holds an Annotation Type</param>
        /// <returns>AnnotationType</returns>
        public bool DeleteAnnotationType(AnnotationType annotationType)
        {
            if (IsAnnotationReadOnly())
                return false;

            return WorkspaceItem.Platform.ItemAccess.DeleteAnnotationType(annotationType);
        }

        /// <summary>
        /// Adds an annotation Priority. The method returns Id for added AnnotationPriority and returns 0 for duplicate annotation Priority, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="priorityName">Name of Annotation Priority</param>
        /// <param name="color">Color associated with Priority</param>
        /// <returns>AnnotationPriority</returns>
        public int AddAnnotationPriority(string priorityName, RgbaColor color)
        {
            if (IsAnnotationReadOnly())
                return -1;
            return WorkspaceItem.Platform.ItemAccess.AddAnnotationPriority(priorityName, color);
        }

        /// <summary>
        /// Updates an annotation Priority.The method returns Id for updated Annotation Priority and returns 0 for duplicate annotation Priority, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotationPriority">Holds an Annotation Priority</param>
        /// <param name="priorityName">Name of Annotation Priority</param>
        /// <param name="color">Color associated with Priority</param>
        /// <returns>AnnotationPriority</returns>
        public int UpdateAnnotationPriority(AnnotationPriority annotationPriority, string priorityName, RgbaColor color)
        {
            if (IsAnnotationReadOnly())
                return -1;
            return WorkspaceItem.Platform.ItemAccess.UpdateAnnotationPriority(annotationPriority, priorityName, color);
        }

        /// <summary>
        /// Deletes an annotation Priority. The method returns true if deletion was successful and false if deletion was not successful, it returns false if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotationPriority">Holds an Annotation Priority</param>
        /// <returns>AnnotationPriority</returns>
        public bool DeleteAnnotationPriority(AnnotationPriority annotationPriority)
        {
            if (IsAnnotationReadOnly())
                return false;
            return WorkspaceItem.Platform.ItemAccess.DeleteAnnotationPriority(annotationPriority);
        }


        /// <summary>
        /// Adds an annotation Status. The method returns Id for added AnnotationStatus and returns 0 for duplicate annotation Status, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="name">Name of Annotation Status</param>
        /// <param name="color">Color associated with Status</param>
        /// <returns>AnnotationStatus</returns>
        public int AddAnnotationStatus(string name, RgbaColor color)
        {
            if (IsAnnotationReadOnly())
                return -1;
            return WorkspaceItem.Platform.ItemAccess.AddAnnotationStatus(name, color);
        }

        /// <summary>
        /// Updates an annotation Status. The method returns Id for updated Annotation Status and returns 0 for duplicate annotation Status, it returns -1 if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotationStatus">Holds an Annotation Status</param>
        /// <param name="name">Name of Annotation Status</param>
        /// <param name="color">Color associated with Status</param>
        /// <returns>AnnotationStatus</returns>
        public int UpdateAnnotationStatus(AnnotationStatus annotationStatus, string name, RgbaColor color)
        {
            if (IsAnnotationReadOnly())
                return -1;
            return WorkspaceItem.Platform.ItemAccess.UpdateAnnotationStatus(annotationStatus, name, color);
        }

        /// <summary>
        /// Deletes an annotation Status. The method returns true if deletion was successful and false if deletion was not successful, it returns false if the workspace is marked as Read Only
        /// </summary>
        /// <param name="annotationStatus">Holds an Annotation Status</param>
        /// <returns>AnnotationStatus</returns>
        public bool DeleteAnnotationStatus(AnnotationStatus annotationStatus)
        {
            if (IsAnnotationReadOnly())
                return false;
            return WorkspaceItem.Platform.ItemAccess.DeleteAnnotationStatus(annotationStatus);
        }

        /// <summary>
        /// Checks if the Annotation values are ReadOnly or not
        /// </summary>
        /// <returns>True if ReadOnly</returns>
        public bool IsAnnotationReadOnly()
        {
            // The read-only state is asked of the platform on each call and not cached, so it can
            // change between two calls in a row.
            return WorkspaceItem.Platform.ItemAccess.IsAnnotationReadOnly();
        }
        #endregion
    }
}
