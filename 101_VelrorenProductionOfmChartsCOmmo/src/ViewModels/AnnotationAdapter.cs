/*
 * Keeps a cached set of the annotations and entities that belong to a chart's service receiver,
 * and refreshes that set when the receiver raises AnnotationRelatedChanged. The constructor
 * subscribes to that event and searches at once. The handler then re-runs the search, or empties
 * the caches when annotations are disabled, and raises AnnotationChanged. AddAnnotation and
 * RemoveAnnotation adjust the cache one item at a time. UpdateFilteredAnnotations publishes the
 * matching view models back to the receiver, and Clear unsubscribes and empties both sets.
 */
using Velroren.Production.Ofm.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Helpers;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    internal class AnnotationAdapter
    {
        #region Field

        /// <summary>
        /// Raised by the change handler only after the caches have been rebuilt or emptied, so
        /// listeners that read RelatedAnnotations see the new state.
        /// </summary>
        public EventHandler AnnotationChanged;

        /// <summary>
        /// Rebuilt as a new set by SearchAnnotation, and changed one item at a time by
        /// AddAnnotation and RemoveAnnotation.
        /// </summary>
        private HashSet<Annotation> _cachedAnnotations = new HashSet<Annotation>();
        /// <summary>
        /// Entities from the last search; an incoming annotation whose Entity is in this set is
        /// cached whatever the category filter says.
        /// </summary>
        private HashSet<Entity> _cachedEntities = new HashSet<Entity>();

        #endregion

        #region Constructor

        public AnnotationAdapter(IAnnotationServiceReceiver serviceReceiver, AnnotationManagerViewModel serviceProvider)
        {
            if (serviceReceiver == null)
            {
                throw new ArgumentNullException(nameof(serviceReceiver));
            }
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }
            ServiceReceiver = serviceReceiver;
            ServiceProvider = serviceProvider;
            // The receiver holds this handler until Clear removes it.
            serviceReceiver.AnnotationRelatedChanged += ServiceReceiverOnAnnotationRelatedChanged;
            SearchAnnotation();
        }

        #endregion

        #region Property

        public AnnotationManagerViewModel ServiceProvider { get; set; }
        public IAnnotationServiceReceiver ServiceReceiver { get; set; }
        /// <summary>
        /// While this is false, AddAnnotation and RemoveAnnotation return early,
        /// UpdateFilteredAnnotations publishes an empty list, and SearchAnnotation empties both
        /// caches.
        /// </summary>
        public bool IsAnnotationEnabled => ServiceReceiver.IsAnnotationsVisible != AnnotationDisplayState.None &&
                                           ServiceReceiver.HasValidDateTimeRange;

        public bool IsAnnotationsVisible => ServiceReceiver.IsAnnotationsVisible == AnnotationDisplayState.Relevant;

        private IAnnotationServicesFacade AnnotationService => OfmServices.AnnotationServicesFacade;

        #endregion

        #region Method

        public void AddAnnotation(Annotation annotation)
        {
            if (!IsAnnotationEnabled)
            {
                return;
            }

            if (annotation == null)
            {
                throw new ArgumentNullException(nameof(annotation));
            }
            if (annotation.Entity == null)
            {//if annotation doesn't bind data, it'll not be shown here, Likes well's annotation
                return;
            }
            if (_cachedEntities.Contains(annotation.Entity))
            {
                _cachedAnnotations.Add(annotation);
                return;
            }
            
            var categoryName = WorkspaceUtilities.GetCategoryName(annotation.Entity);
            // Otherwise the annotation is kept only in category mode, and only when its entity's
            // category is selected; in related-entities mode it is dropped.
            if (!ServiceProvider.ShowRelatedEntities &&
                ServiceProvider.CategoryFilter.SelectedCategories.Contains(categoryName))
            {
                _cachedAnnotations.Add(annotation);
            }
        }

        public void RemoveAnnotation(Annotation annotation)
        {
            if (!IsAnnotationEnabled)
            {
                return;
            }

            if (annotation == null)
            {
                throw new ArgumentNullException(nameof(annotation));
            }

            if (annotation.Entity == null)
            {//if annotation doesn't bind data, it'll not be shown here, Likes well's annotation
                return;
            }
            if (_cachedAnnotations.Contains(annotation))
            {
                _cachedAnnotations.Remove(annotation);
            }
        }

        /// <summary>
        /// Returns true when enabled; when disabled, returns true only if something was cached
        /// before the clear.
        /// </summary>
        public bool SearchAnnotation()
        {
            if (!IsAnnotationEnabled)
            {
                var result = _cachedAnnotations.Any();
                _cachedAnnotations.Clear();
                _cachedEntities.Clear();
                return result;
            }
            IEnumerable<Annotation> annotations;
            var startTime = ServiceReceiver.MinDate;
            var endTime = ServiceReceiver.MaxDate;
            var categories = ServiceProvider.CategoryFilter.SelectedCategories;
            if (ServiceProvider.ShowRelatedEntities)
            {
                var entities = ServiceReceiver.GetRelatedEntities(categories);
                _cachedEntities = new HashSet<Entity>(entities);
                // Entity annotations span from DateTime's default (year 1) to 1 January 9999, so
                // MinDate and MaxDate don't limit them; an empty entity set skips the service
                // call.
                annotations = _cachedEntities.Any() ? AnnotationService.GetAnnotations(new DateTime(), new DateTime(9999, 1, 1), _cachedEntities) : new List<Annotation>();
            }
            else
            {
                
                // In category mode the related entities are requested with an empty category list,
                // and their annotations use the same full span.
                var associatedEntities = ServiceReceiver.GetRelatedEntities(new List<string>());
                _cachedEntities = new HashSet<Entity>(associatedEntities);
                annotations = _cachedEntities.Any() ? AnnotationService.GetAnnotations(new DateTime(), new DateTime(9999, 1, 1), _cachedEntities) : new List<Annotation>();

                // Category annotations instead use the receiver's MinDate to MaxDate window and
                // are merged in by Joins.
                if (categories.Any())
                {
                    var txtAnnotations = AnnotationService.GetAnnotations(startTime, endTime, categories);
                    annotations = Joins(annotations, txtAnnotations);
                }
            }
            _cachedAnnotations = new HashSet<Annotation>(annotations);
            return true;
        }

        public void UpdateFilteredAnnotations(IEnumerable<AnnotationViewModel> filteredAnnotationViewModels)
        {
            if (!IsAnnotationEnabled)
            {
                ServiceReceiver.AssociatedAnnotations = new List<AnnotationViewModel>();
                return;
            }
            // A view model is kept when some cached annotation shares its Model's AnnotationId.
            ServiceReceiver.AssociatedAnnotations = filteredAnnotationViewModels.Where(annotationViewModel => _cachedAnnotations.Any(x => x.AnnotationId == annotationViewModel.Model.AnnotationId)).ToList();
        }

        public IList<Annotation> RelatedAnnotations
        {
            // A fresh copy each call, so callers can't change the cache through it.
            get { return new List<Annotation>(_cachedAnnotations); }
        }

        public void Clear()
        {
            // Unsubscribing first means a later event can't refill the caches that are emptied
            // next.
            ServiceReceiver.AnnotationRelatedChanged -= ServiceReceiverOnAnnotationRelatedChanged;
            _cachedAnnotations.Clear();
            _cachedEntities.Clear();
        }
        #endregion
        private void ServiceReceiverOnAnnotationRelatedChanged(object sender, EventArgs eventArgs)
        {
            if (!ReferenceEquals(sender, ServiceReceiver))
            {
                return;
            }

            if (!IsAnnotationEnabled)
            {
                _cachedAnnotations.Clear();
                _cachedEntities.Clear();
            }
            else
            {
                SearchAnnotation();
            }
            // Raised on both branches, so listeners also learn when annotations are switched off.
            AnnotationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Merges by AnnotationId, the primary copy winning: primary {1, 2} and secondary {2, 3}
        /// give 1 and 2 from primary plus 3. If either list is empty the other is returned as is;
        /// otherwise the primary ids must be distinct, as ToDictionary throws on a repeated key.
        /// </summary>
        private IEnumerable<Annotation> Joins(IEnumerable<Annotation> primaryCollection, IEnumerable<Annotation> secondaryCollection)
        {
            var primaryCollectionData = primaryCollection.ToList();
            var secondaryCollectionData = secondaryCollection.ToList();

            if (!secondaryCollectionData.Any())
            {
                return primaryCollectionData;
            }

            if (!primaryCollectionData.Any())
            {
                return secondaryCollectionData;
            }

            var dictionary = primaryCollectionData.ToDictionary(a => a.AnnotationId, a => a);
            foreach (var item in secondaryCollectionData)
            {
                if (!dictionary.ContainsKey(item.AnnotationId))
                {
                    dictionary.Add(item.AnnotationId, item);
                }
            }
            return dictionary.Values.ToList();
        }

    }

}
