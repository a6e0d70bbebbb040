/*
 * Wraps a workspace's annotation store behind a facade. Reads come from workspace lists filtered
 * to usable items, and adds, updates and deletes go to the workspace's annotation services object.
 * Each write for types, priorities and statuses first rejects an empty name, or a name that
 * matches another usable item when case is ignored. It then calls the service, and on a positive
 * id or a true result raises the matching collection-changed event. Plain annotation writes raise
 * no event. The facade holds no data besides the workspace reference, so each list is rebuilt on
 * every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common
{
    public class AnnotationServicesFacade : IAnnotationServicesFacade
    {
        /// <summary>
        /// The only state in the facade; every property and method reads through it at call time,
        /// so results follow the workspace as it is then.
        /// </summary>
        private readonly Workspace _workspace;
        public AnnotationServicesFacade(Workspace workspace)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            _workspace = workspace;
        }

        /// <summary>
        /// These events can only be raised from inside this class, so changes made through the
        /// workspace or its services directly never reach subscribers of this facade.
        /// </summary>
        public event NotifyCollectionChangedEventHandler AnnotationPriorityCollectionChanged;
        public event NotifyCollectionChangedEventHandler AnnotationTypeCollectionChanged;
        public event NotifyCollectionChangedEventHandler AnnotationStatusCollectionChanged;

        /// <summary>
        /// Builds a new list on each read and leaves out items whose CanBeUsed is false; the PLINQ
        /// query is not marked as ordered, so item order may differ from the workspace's order.
        /// </summary>
        public IEnumerable<Annotation> Annotations => _workspace.Annotations.AsParallel().Where(a => a.CanBeUsed).ToList();

        public IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<Entity> entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            // Passes straight through to the service; only the entities argument is checked here,
            // so date order and range are left to the service.
            return AnnotationServices.GetAnnotations(startDate, endDate, entities);
        }

        public IEnumerable<Annotation> GetAnnotations(DateTime startDate, DateTime endDate, IEnumerable<string> categoryTypeNames)
        {
            if (categoryTypeNames == null)
            {
                throw new ArgumentNullException("categoryTypeNames");
            }

            return AnnotationServices.GetAnnotations(startDate, endDate, categoryTypeNames);
        }

        public Annotation GetAnnotation(int annotationId)
        {
            return AnnotationServices.GetAnnotation(annotationId);
        }

        /// <summary>
        /// Does no argument checks of its own; every value goes unchanged to the service, which
        /// supplies the returned id.
        /// </summary>
        public int AddAnnotation(string entityName, string entityCategory, string annotationType, string annotationPriority,
            string annotationStatus, string comments, string entityComment, string briefDescription, string urlName, string url, string recipient,
            string userName, DateTime startDate, DateTime endDate)
        {
            return AnnotationServices.AddAnnotation(entityName, entityCategory, annotationType, annotationPriority, annotationStatus,
                comments, entityComment, briefDescription, urlName, url, recipient,
                userName, startDate, endDate);
        }

        public int UpdateAnnotation(Annotation annotation, string entityName, string entityCategory, string annotationType,
            string annotationPriority, string annotationStatus, string comments, string entityComment, string briefDescription, string urlName, string url, string recipient,
            string userName, DateTime startDate, DateTime endDate)
        {
            if (annotation == null)
            {
                throw new ArgumentNullException("annotation");
            }

            return AnnotationServices.UpdateAnnotation(annotation, entityName, entityCategory, annotationType,
                annotationPriority, annotationStatus, comments, entityComment, briefDescription, urlName, url, recipient, userName, startDate, endDate);
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IAnnotationServicesFacade
        /// reference and not through a variable typed as this class; unlike the type, priority and
        /// status deletes, it raises no event.
        /// </summary>
        bool IAnnotationServicesFacade.DeleteAnnotation(Annotation annotation)
        {
            if (annotation == null)
            {
                throw new ArgumentNullException("annotation");
            }

            return AnnotationServices.DeleteAnnotation(annotation);
        }

        public IEnumerable<AnnotationType> AnnotationTypes => _workspace.AnnotationTypes.AsParallel().Where(a => a.CanBeUsed).ToList();

        public AnnotationType GetAnnotationType(int typeId)
        {
            // Searches the filtered list, so an id that belongs to an item whose CanBeUsed is
            // false gives null, the same as an unknown id.
            return AnnotationTypes.FirstOrDefault(annotationType => annotationType.TypeId == typeId);
        }

        public int AddAnnotationType(string name, RgbaColor color)
        {
            // A null name and an empty name both raise ArgumentNullException here, not
            // ArgumentException.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // The comparison uses the invariant culture and ignores case, so adding "urgent" while
            // "Urgent" exists throws; only usable types are compared.
            if (AnnotationTypes.Any(t => t.TypeName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new InvalidOperationException(
                    $"Annotation type name '{name}' is duplicate with the name of another annotation type");

            }

            int typeId = AnnotationServices.AddAnnotationType(name, color);

            // A typeId of zero or less counts as a failed add and is returned without notifying;
            // the null check skips building event args when nobody is subscribed.
            if (typeId > 0 && AnnotationTypeCollectionChanged != null)
            {
                // The new item is read back through the filtered list, so if it is not usable the
                // event carries a single null item.
                AnnotationType annotationType = GetAnnotationType(typeId);
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                    new List<AnnotationType> { annotationType });
                AnnotationTypeCollectionChanged(this, args);
            }

            return typeId;
        }

        public int UpdateAnnotationType(AnnotationType annotationType, string name, RgbaColor color)
        {
            if (annotationType == null)
            {
                throw new ArgumentNullException("annotationType");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // The type being edited is excluded by id, so renaming "High" to "HIGH" passes, while
            // taking a name held by a different type throws.
            if (AnnotationTypes.Any(t => t.TypeId != annotationType.TypeId && t.TypeName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new InvalidOperationException(
                    $"Annotation type name '{name}' is duplicate with the name of another annotation type");

            }

            int typeId = AnnotationServices.UpdateAnnotationType(annotationType, name, color);

            if (typeId > 0 && AnnotationTypeCollectionChanged != null)
            {
                AnnotationType newAnnotationType = GetAnnotationType(typeId);
                // Replace args take the new item first and the old item second; the old item is
                // the object the caller passed in, not a fresh read.
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newAnnotationType, annotationType);
                AnnotationTypeCollectionChanged(this, args);
            }

            return typeId;
        }

        public bool DeleteAnnotationType(AnnotationType annotationType)
        {
            if (annotationType == null)
            {
                throw new ArgumentNullException("annotationType");
            }

            bool retValue = AnnotationServices.DeleteAnnotationType(annotationType);

            // Remove is announced only when the service reports success, and the event carries the
            // caller's object.
            if (retValue && AnnotationTypeCollectionChanged != null)
            {
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                    new List<AnnotationType> { annotationType });
                AnnotationTypeCollectionChanged(this, args);
            }

            return retValue;
        }

        public IEnumerable<AnnotationPriority> AnnotationPriorities => _workspace.AnnotationPriorities.AsParallel().Where(a => a.CanBeUsed).ToList();

        public AnnotationPriority GetAnnotationPriority(int priorityId)
        {
            return AnnotationPriorities.FirstOrDefault(annotationPriority => annotationPriority.PriorityId == priorityId);
        }

        /// <summary>
        /// Uses the same sequence as AddAnnotationType: name checks, the service call, then an Add
        /// event only for a positive id when there are listeners.
        /// </summary>
        public int AddAnnotationPriority(string name, RgbaColor color)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (AnnotationPriorities.Any(p => p.PriorityName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new InvalidOperationException(
                    $"Annotation priority name '{name}' is duplicate with the name of another annotation priority");

            }

            int priorityId = AnnotationServices.AddAnnotationPriority(name, color);

            if (priorityId > 0 && AnnotationPriorityCollectionChanged != null)
            {
                AnnotationPriority annotationPriority = GetAnnotationPriority(priorityId);
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                    new List<AnnotationPriority> { annotationPriority });
                AnnotationPriorityCollectionChanged(this, args);
            }

            return priorityId;
        }

        public int UpdateAnnotationPriority(AnnotationPriority annotationPriority, string name, RgbaColor color)
        {
            if (annotationPriority == null)
            {
                throw new ArgumentNullException("annotationPriority");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // Uses the same own-id exclusion as the type update, compared on PriorityId.
            if (AnnotationPriorities.Any(p => p.PriorityId != annotationPriority.PriorityId && p.PriorityName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new InvalidOperationException(
                    $"Annotation priority name '{name}' is duplicate with the name of another annotation priority");

            }

            int priorityId = AnnotationServices.UpdateAnnotationPriority(annotationPriority, name, color);

            if (priorityId > 0 && AnnotationPriorityCollectionChanged != null)
            {
                AnnotationPriority newAnnotationPriority = GetAnnotationPriority(priorityId);
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newAnnotationPriority, annotationPriority);
                AnnotationPriorityCollectionChanged(this, args);
            }

            return priorityId;
        }

        public bool DeleteAnnotationPriority(AnnotationPriority annotationPriority)
        {
            if (annotationPriority == null)
            {
                throw new ArgumentNullException("annotationPriority");
            }

            bool retValue = AnnotationServices.DeleteAnnotationPriority(annotationPriority);

            if (retValue && AnnotationPriorityCollectionChanged != null)
            {
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                    new List<AnnotationPriority> { annotationPriority });
                AnnotationPriorityCollectionChanged(this, args);
            }

            return retValue;
        }

        /// <summary>
        /// The service is asked again on each read; nothing is cached.
        /// </summary>
        public bool IsAnnotationReadOnly { get { return AnnotationServices.IsAnnotationReadOnly(); } }

        public IEnumerable<AnnotationStatus> AnnotationStatuses => _workspace.AnnotationStatuses.AsParallel().Where(a => a.CanBeUsed).ToList();

        public AnnotationStatus GetAnnotationStatus(int statusId)
        {
            return AnnotationStatuses.FirstOrDefault(x => x.StatusId == statusId);
        }

        /// <summary>
        /// Uses the same checks and notification rules as the type and priority adds, applied to
        /// statuses.
        /// </summary>
        public int AddAnnotationStatus(string name, RgbaColor color)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (AnnotationStatuses.Any(t => t.StatusName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new InvalidOperationException(
                    $"Annotation status name '{name}' is duplicate with the name of another annotation status");

            }

            int statusId = AnnotationServices.AddAnnotationStatus(name, color);

            if (statusId > 0 && AnnotationStatusCollectionChanged != null)
            {
                AnnotationStatus annotationStatus = GetAnnotationStatus(statusId);
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                    new List<AnnotationStatus> { annotationStatus });
                AnnotationStatusCollectionChanged(this, args);
            }

            return statusId;
        }

        public int UpdateAnnotationStatus(AnnotationStatus annotationStatus, string name, RgbaColor color)
        {
            if (annotationStatus == null)
            {
                // nameof keeps the reported parameter name in step if the parameter is renamed.
                throw new ArgumentNullException(nameof(annotationStatus));
            }

            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (AnnotationStatuses.Any(p => p.StatusId != annotationStatus.StatusId && p.StatusName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new InvalidOperationException(
                    $"Annotation status name '{name}' is duplicate with the name of another annotation status");

            }

            int statusId = AnnotationServices.UpdateAnnotationStatus(annotationStatus, name, color);

            if (statusId > 0 && AnnotationStatusCollectionChanged != null)
            {
                AnnotationStatus newAnnotationStatus = GetAnnotationStatus(statusId);
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newAnnotationStatus, annotationStatus);
                AnnotationStatusCollectionChanged(this, args);
            }

            return statusId;
        }

        public bool DeleteAnnotationStatus(AnnotationStatus annotationStatus)
        {
            if (annotationStatus == null)
            {
                throw new ArgumentNullException(nameof(annotationStatus));
            }

            bool retValue = AnnotationServices.DeleteAnnotationStatus(annotationStatus);

            if (retValue && AnnotationStatusCollectionChanged != null)
            {
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                    new List<AnnotationStatus> { annotationStatus });
                AnnotationStatusCollectionChanged(this, args);
            }

            return retValue;
        }

        /// <summary>
        /// Looked up through the workspace on each use rather than stored in a field.
        /// </summary>
        private AnnotationServices AnnotationServices => _workspace.AnnotationServices;
    }
}
