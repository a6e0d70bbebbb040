/*
 * Declares the annotation service. It reads annotations over a date range, filtered either by
 * entities or by category type names, and adds, updates and deletes them. Types, priorities and
 * statuses each get the same set of calls, and each carries a name and an RgbaColor. Changes to
 * those three lists are announced through collection-changed events, and a read-only flag is
 * exposed beside them.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Velroren.Production.Ofm.Api;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IAnnotationServicesFacade
    {
        /// <summary>
        /// Each of these events passes NotifyCollectionChangedEventArgs, so a handler reads Action,
        /// NewItems and OldItems to learn what changed.
        /// </summary>
        event NotifyCollectionChangedEventHandler AnnotationPriorityCollectionChanged;
        event NotifyCollectionChangedEventHandler AnnotationTypeCollectionChanged;
        event NotifyCollectionChangedEventHandler AnnotationStatusCollectionChanged;
        IEnumerable<Annotation> Annotations { get; }

        /// <summary>
        /// Both overloads take start and end dates first; a call passing a literal null as the
        /// third argument is ambiguous at compile time between them.
        /// </summary>
        IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate,
            IEnumerable<Entity> entities);

        IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate,
            IEnumerable<string> categoryTypeNames);

        Annotation GetAnnotation(int annotationId);

        /// <summary>
        /// The entity, type, priority and status are passed by name as strings rather than as
        /// objects, and the call returns an int.
        /// </summary>
        int AddAnnotation(string entityName, string entityCategory, string annotationType, string annotationPriority,
            string annotationStatus, string comments, string entityComment, string briefDescription, string urlName,
            string url, string recipient, string userName, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Takes the existing Annotation followed by the same fourteen values AddAnnotation takes,
        /// in the same order, so the two signatures mirror each other.
        /// </summary>
        int UpdateAnnotation(Annotation annotation, string entityName, string entityCategory, string annotationType,
            string annotationPriority, string annotationStatus, string comments, string entityComment,
            string briefDescription, string urlName, string url, string recipient, string userName, DateTime startDate,
            DateTime endDate);

        bool DeleteAnnotation(Annotation annotation);

        /// <summary>
        /// Types, priorities and statuses share one shape: a list, a get by int id, add and update
        /// with a name and color returning int, and a delete returning bool.
        /// </summary>
        IEnumerable<AnnotationType> AnnotationTypes { get; }
        AnnotationType GetAnnotationType(int typeId);
        int AddAnnotationType(string name, RgbaColor color);
        int UpdateAnnotationType(AnnotationType annotationType, string name, RgbaColor color);
        bool DeleteAnnotationType(AnnotationType annotationType);

        IEnumerable<AnnotationPriority> AnnotationPriorities { get; }
        AnnotationPriority GetAnnotationPriority(int priorityId);
        int AddAnnotationPriority(string name, RgbaColor color);
        int UpdateAnnotationPriority(AnnotationPriority annotationPriority, string name, RgbaColor color);
        bool DeleteAnnotationPriority(AnnotationPriority annotationPriority);

        IEnumerable<AnnotationStatus> AnnotationStatuses { get; }
        AnnotationStatus GetAnnotationStatus(int statusId);
        int AddAnnotationStatus(string name, RgbaColor color);
        int UpdateAnnotationStatus(AnnotationStatus annotationStatus, string name, RgbaColor color);
        bool DeleteAnnotationStatus(AnnotationStatus annotationStatus);

        bool IsAnnotationReadOnly { get; }
    }
}
