/*
 * Keeps one list of annotation rows in step with the chart adapters that display them. Each
 * registered receiver is wrapped in an AnnotationAdapter. When an adapter reports a change, or the
 * category filter changes, every adapter is asked to search again, and if any result differs the
 * rows are rebuilt into one list without duplicates, ordered by start date. Row view models are
 * cached by annotation id so they survive rebuilds, and the manager listens to each row in the
 * list for date and selection changes. Type, priority and status lists come from the annotation
 * service, are sorted and are handed to every row; adding, editing and deleting go through that
 * service unless it reports read-only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class AnnotationManagerViewModel : ViewModelBase, ISupportCommanding, IDisposable, IAnnotationServiceProvider, Velroren.Production.Ofm.Common.Dashboard.IServiceProvider
    {
        /// <summary>
        /// Public flag that is true while RebuildViewModelList runs; UpdateFilteredAnnotations
        /// checks it so adapters are not sent a half-built list.
        /// </summary>
        public bool AnnotationsInRebuild;
        public ICommand SingleSelectAnnotationCommand { get; }

        /// <summary>
        /// Holds the selection logic used by the two selection commands; it works on the
        /// AnnotationViewModels collection passed to it on each call.
        /// </summary>
        private readonly SelectionViewModel<AnnotationViewModel> _selectionViewModel = new SelectionViewModel<AnnotationViewModel>();

        public ICommand MultipleSelectAnnotationsCommand { get; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Read from OfmServices on every access, so the null check in the constructor and in
        /// Dispose sees whatever facade is registered at that moment.
        /// </summary>
        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        public AnnotationManagerViewModel(AnnotationFilterModel model)
        {
            // The filter view model is created first because AllCommentsVisible, CategoryFilter
            // and the filter model subscription all depend on it.
            FilterViewModel = new AnnotationFilterViewModel(model);

            AllMembersVisible = true;
            AllCommentsVisible = AllCommentsVisible;

            // Without a workspace facade construction stops here: CategoryFilter, the commands and
            // CommandStrip stay null and no service events are subscribed.
            if (WorkspaceService == null)
            {
                return;
            }

            CategoryFilter = new CategoryFilterListViewModel(WorkspaceService.GetCategories(), FilterViewModel.SelectedCategories);
            FilterCategoriesCommand = new RelayCommand(i =>
            {
                FilterCategories();
            });
            SingleSelectAnnotationCommand = new RelayCommand(SingleSelectAnnotation);
            MultipleSelectAnnotationsCommand = new RelayCommand(MultipleSelectAnnotations);

            // Loads the lookup lists and searches every adapter before the command strip is built;
            // no adapters are registered yet, so only the lookup lists are filled here.
            UpdateAnnotationCollection();
            CommandStrip = new AnnotationManagerCommandStripViewModel(this);

            AnnotationService.AnnotationTypeCollectionChanged += AnnotationTypeCollectionChanged;
            AnnotationService.AnnotationPriorityCollectionChanged += AnnotationPriorityCollectionChanged;
            AnnotationService.AnnotationStatusCollectionChanged += AnnotationStatusCollectionChanged;

            WorkspaceService.EntityColorChanged += WorkspaceServiceOnEntityColorChanged;

            // Gives every row already present the current comment visibility; later rows get it
            // from RebuildViewModelList or the filter model's ShowComment change.
            foreach (var each in AnnotationViewModels)
            {
                each.ShowComment = AllCommentsVisible;
            }
        }


        /// <summary>
        /// Unsubscribes from the services, the filter model and every row, then empties the
        /// adapter, row and lookup lists; a second call returns at once because IsDisposed is set
        /// at the end.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            if (AnnotationService != null)
            {
                AnnotationService.AnnotationTypeCollectionChanged -= AnnotationTypeCollectionChanged;
                AnnotationService.AnnotationPriorityCollectionChanged -= AnnotationPriorityCollectionChanged;
                AnnotationService.AnnotationStatusCollectionChanged -= AnnotationStatusCollectionChanged;
            }

            if (WorkspaceService != null)
            {
                WorkspaceService.EntityColorChanged -= WorkspaceServiceOnEntityColorChanged;
            }


            if(filterViewModelBackingField != null)
                filterViewModelBackingField.Model.PropertyChanged -= FilterViewModelBackingFieldOnPropertyChanged;

            // The adapters are only dropped from the list here; their AnnotationChanged handlers
            // are not removed and Clear is not called on them, unlike in
            // RemoveAnnotationServiceReceiver.
            AnnotationAdapters.Clear();
            AnnotationViewModelsClear();

            _annotationTypes?.Clear();
            _annotationPriorities?.Clear();
            _annotationStatuses?.Clear();

            IsDisposed = true;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reloads the sorted priority list and gives the new list to every row; on a Replace only
        /// the first new item is passed on, so each row can refresh the priority it shows.
        /// </summary>
        private void AnnotationPriorityCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAnnotationPriorities();

            foreach (var each in _annotationViewModels)
            {
                each.AnnotationPriorities = _annotationPriorities;

                if (e.Action == NotifyCollectionChangedAction.Replace)
                {
                    var priority = (AnnotationPriority)e.NewItems[0];
                    each.UpdateAnnotationPriority(priority);
                }
            }
        }

        /// <summary>
        /// Same pattern as the priority handler: a fresh sorted type list goes to every row, and
        /// for a Replace the first replacement type is pushed into each row.
        /// </summary>
        private void AnnotationTypeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAnnotationTypes();

            foreach (var each in _annotationViewModels)
            {
                each.AnnotationTypes = _annotationTypes;

                if (e.Action == NotifyCollectionChangedAction.Replace)
                {
                    var type = (AnnotationType)e.NewItems[0];
                    each.UpdateAnnotationType(type);
                }
            }
        }

        /// <summary>
        /// Same pattern for statuses: every row gets the reloaded list, and a Replace event passes
        /// its first new status to each row.
        /// </summary>
        private void AnnotationStatusCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAnnotationStatuses();

            foreach (var each in _annotationViewModels)
            {
                each.AnnotationStatuses = _annotationStatuses;

                if (e.Action == NotifyCollectionChangedAction.Replace)
                {
                    var statuses = (AnnotationStatus)e.NewItems[0];
                    each.UpdateAnnotationStatus(statuses);
                }
            }
        }

        /// <summary>
        /// Recolors only when rows are colored by EntityName, because only that coloring depends on
        /// the entity's color; rows whose model has no entity or a different entity are skipped.
        /// </summary>
        private void WorkspaceServiceOnEntityColorChanged(object sender, EventArgs eventArgs)
        {
            var entity = sender as Entity;

            if (entity == null || !"EntityName".Equals(ColoredProperty))
            {
                return;
            }

            foreach (var family in _annotationViewModels.Where(vw => vw.Model != null && vw.Model.Entity == entity))
            {
                family.UpdateColor();
            }
        }

        /// <summary>
        /// Runs when any adapter raises AnnotationChanged. The rows are rebuilt from the adapters'
        /// current results first; if the sending adapter is enabled, a fresh search follows and may
        /// rebuild again.
        /// </summary>
        protected virtual void AnnotationChanged(object sender, EventArgs eventArgs)
        {
            UpdateVisibility();

            RebuildViewModelList();

            var annotationAdapter = sender as AnnotationAdapter;
            if (annotationAdapter != null && annotationAdapter.IsAnnotationEnabled)
            {
                UpdateAnnotationCollection();
            }

            // The add button is enabled while at least one registered adapter has annotations
            // enabled; IsAddButtonEnabled still returns false when the service is read-only.
            IsAddButtonEnabled = AnnotationAdapters.Any(x => x.IsAnnotationEnabled);
        }

        public ICommand FilterCategoriesCommand { get; }

        /// <summary>
        /// Pass-through to the filter view model; no search is started from here.
        /// </summary>
        public string RowFilterString
        {
            get { return FilterViewModel.FilterString; }
            set
            {
                FilterViewModel.FilterString = value;
            }
        }

        public CategoryFilterListViewModel CategoryFilter
        {
            get { return _categoryFilterListViewModel; }
            set
            {
                _categoryFilterListViewModel = value;
                OnPropertyChanged("CategoryFilter");
            }
        }

        public ObservableCollection<AnnotationViewModel> AnnotationViewModels => _annotationViewModels;

        /// <summary>
        /// A real change is stored on the filter and raises a change notice, then the search is run
        /// again because the related-entity filter changes what the adapters return.
        /// </summary>
        public bool ShowRelatedEntities
        {
            get { return FilterViewModel.IsFilteredByRelatedEntities; }

            set
            {
                if (FilterViewModel.IsFilteredByRelatedEntities != value)
                {
                    FilterViewModel.IsFilteredByRelatedEntities = value;
                    OnPropertyChanged("ShowRelatedEntities");

                    UpdateAnnotationCollection();
                }
            }
        }

        /// <summary>
        /// Sets IsVisible on every current row to the same value; rows created later are not
        /// affected by this value.
        /// </summary>
        public bool AllMembersVisible
        {
            get { return _allMembersVisible; }
            set
            {
                Set(ref _allMembersVisible, value);

                foreach (var each in AnnotationViewModels)
                {
                    each.IsVisible = value;
                }
            }
        }

        /// <summary>
        /// Stored on the filter view model rather than here, so the filter model's ShowComment
        /// change handler is what spreads it to the rows.
        /// </summary>
        public bool AllCommentsVisible
        {
            get { return FilterViewModel.ShowComment; }
            set { FilterViewModel.ShowComment = value; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            // The change notice is raised even when the value is unchanged, so listeners hear
            // about every assignment.
            set
            {
                if (_isVisible != value)
                {
                    Set(ref _isVisible, value);
                }
                OnPropertyChanged("IsVisible");
            }
        }

        public virtual bool HasSelection
        {
            get
            {
                return _hasSelection;
            }
            // CanDelete depends on _hasSelection, so a notice for it is raised on every assignment
            // as well.
            set
            {
                Set(ref _hasSelection, value);

                OnPropertyChanged("CanDelete");
            }
        }

        /// <summary>
        /// False whenever the annotation service is read-only, whatever is selected.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                {
                    return false;
                }
                return _hasSelection;
            }
        }

        protected IAnnotationServicesFacade AnnotationService => OfmServices.AnnotationServicesFacade;

        /// <summary>
        /// Returns one more than the highest RowId in the list, or 1 for a null or empty list; for
        /// rows numbered 3, 7 and 5 it returns 8.
        /// </summary>
        protected int NextRowId(IList<AnnotationViewModel> list)
        {
            return (list == null || list.Count == 0 ? 0 : list.Max(x => x.RowId)) + 1;
        }

        /// <summary>
        /// Color coding counts as on whenever a property name is stored; ClearColor sets it back to
        /// null.
        /// </summary>
        public bool IsColorCodingEnabled => !string.IsNullOrEmpty(ColoredProperty);

        public string ColoredProperty { get; private set; }

        public bool IsFilterRecordVisible
        {
            get
            {
                return _isFilterRecordVisible;
            }
            set
            {
                _isFilterRecordVisible = value;
                OnPropertyChanged("IsFilterRecordVisible");
            }
        }

        public bool IsColumnEditorVisible
        {
            get
            {
                return _isColumnEditorVisible;
            }
            set
            {
                _isColumnEditorVisible = value;
                OnPropertyChanged("IsColumnEditorVisible");
            }
        }

        /// <summary>
        /// Registers a receiver by wrapping it in an adapter. Null throws; receivers that name a
        /// different provider, and receivers that are already registered, are silently ignored.
        /// </summary>
        public void AddAnnotationServiceReceiver(IAnnotationServiceReceiver receiver)
        {
            if (receiver == null)
            {
                throw new ArgumentNullException("receiver");
            }

            // Receivers should only be added if they are under the same Annotation Manager as the service provider.
            if (receiver.AnnotationServiceProvider != this)
            {
                return;
            }

            if (AnnotationAdapters.Any(d => d.ServiceReceiver == receiver))
            {
                return;
            }

            var serviceAdapter = new AnnotationAdapter(receiver, this);
            AnnotationAdapters.Add(serviceAdapter);

            serviceAdapter.AnnotationChanged += AnnotationChanged;

            // A new enabled adapter needs a search so its annotations show up; after that
            // visibility is recomputed and the current rows are pushed to every adapter.
            if (serviceAdapter.IsAnnotationEnabled)
            {
                UpdateAnnotationCollection();
            }

            UpdateVisibility();
            UpdateAnnotations();
        }

        /// <summary>
        /// Unregisters a receiver: the adapter is removed, unsubscribed and cleared. Unknown
        /// receivers are ignored, and null throws.
        /// </summary>
        public void RemoveAnnotationServiceReceiver(IAnnotationServiceReceiver receiver)
        {
            if (receiver == null)
            {
                throw new ArgumentNullException("receiver");
            }

            var serviceAdapter = AnnotationAdapters.FirstOrDefault(d => d.ServiceReceiver == receiver);
            if (serviceAdapter == null)
            {
                return;
            }

            AnnotationAdapters.Remove(serviceAdapter);

            serviceAdapter.AnnotationChanged -= AnnotationChanged;
            serviceAdapter.Clear();

            // A rebuild is needed only if the removed adapter was showing annotations; otherwise
            // its annotations were not part of what is on screen.
            if (serviceAdapter.IsAnnotationsVisible)
            {
                RebuildViewModelList();
            }

            UpdateVisibility();
        }

        /// <summary>
        /// Read-only mode forces false at read time; the setter stores the value and raises a
        /// notice only on a real change.
        /// </summary>
        public bool IsAddButtonEnabled
        {
            get
            {
                if (AnnotationService.IsAnnotationReadOnly)
                {
                    return false;
                }
                return _isAddButtonEnabled;
            }
            set
            {
                if (_isAddButtonEnabled == value)
                {
                    return;
                }
                _isAddButtonEnabled = value;
                OnPropertyChanged("IsAddButtonEnabled");
            }
        }

        public bool IsAddEnabled
        {
            get { return _isAddEnabled; }
            set { Set(ref _isAddEnabled, value); }
        }

        /// <summary>
        /// In read-only mode this returns silently before any argument check. Otherwise entity and
        /// category names must be non-empty, startDate must not be after endDate and must not be
        /// DateTime.MinValue or MaxValue, and endDate must not be MinValue.
        /// </summary>
        public void AddAnnotation(string entityName, string categoryName, AnnotationType annotationType, AnnotationPriority annotationPriority, AnnotationStatus annotationStatus, string comments, string entityComments, string briefDescription, string urlName, string url, string recipient, DateTime startDate, DateTime endDate)
        {
            if (AnnotationService.IsAnnotationReadOnly)
            {
                return;
            }

            if (string.IsNullOrEmpty(entityName))
            {
                throw new ArgumentNullException("entityName");
            }

            if (string.IsNullOrEmpty(categoryName))
            {
                throw new ArgumentNullException("categoryName");
            }

            if (startDate > endDate)
            {
                throw new ArgumentOutOfRangeException("startDate");
            }

            if (startDate == DateTime.MinValue || startDate == DateTime.MaxValue)
            {
                throw new ArgumentOutOfRangeException("startDate");
            }

            if (endDate == DateTime.MinValue)
            {
                throw new ArgumentOutOfRangeException("endDate");
            }

            // A null URL name or URL is stored as an empty string; other text arguments are passed
            // on as given.
            if (urlName == null)
            {
                urlName = string.Empty;
            }

            if (url == null)
            {
                url = string.Empty;
            }

            string userName = Environment.UserName;
            // The current Windows user name is recorded on the annotation; null type, priority or
            // status objects are passed as null names.
            var annotationId = AnnotationService.AddAnnotation(entityName, categoryName, annotationType?.TypeName, annotationPriority?.PriorityName, annotationStatus?.StatusName, comments, entityComments, briefDescription, urlName, url, recipient, userName, startDate, endDate);

            // The annotation is read back by the returned id, and only when it exists is it handed
            // to the adapters and given a row.
            var newAnnotation = AnnotationService.GetAnnotation(annotationId);
            if (newAnnotation != null)
            {
                foreach (var plotAdapter in AnnotationAdapters)
                {
                    plotAdapter.AddAnnotation(newAnnotation);
                }

                // The new row is numbered one above the current highest RowId and gets the same
                // lookup lists and coloring as rows built in a rebuild.
                var newViewModel = new AnnotationViewModel(newAnnotation)
                {
                    RowId = NextRowId(AnnotationViewModels),
                    AnnotationTypes = _annotationTypes,
                    AnnotationPriorities = _annotationPriorities, 
                    AnnotationStatuses = _annotationStatuses
                };

                if (IsColorCodingEnabled)
                {
                    newViewModel.ApplyColor(ColoredProperty);
                }

                newViewModel.PropertyChanged += AnnotationViewModelOnPropertyChanged;
                // Inserted at the top rather than in start-date order, and stored in the id cache
                // so the next rebuild reuses this row instead of creating another.
                AnnotationViewModels.Insert(0, newViewModel);
                avmDictionary[newAnnotation.AnnotationId] = newViewModel;
            }

            IsAddEnabled = false;
        }

        /// <summary>
        /// Builds a fresh set of rows for one receiver, numbered 1, 2, 3 in start-date order. They
        /// are not cached, not subscribed and not added to AnnotationViewModels. An unknown
        /// receiver gets an empty list.
        /// </summary>
        public IList<IAnnotationModel> GetAnnotations(IServiceReceiver serviceReceiver)
        {
            var serviceAdapter = AnnotationAdapters.FirstOrDefault(x => x.ServiceReceiver == serviceReceiver);
            if (serviceAdapter == null) return new List<IAnnotationModel>();

            var result = new List<IAnnotationModel>();
            var rowId = 1;

            foreach (var annotation in serviceAdapter.RelatedAnnotations.OrderBy(x => x.StartDate))
            {
                var viewModel = new AnnotationViewModel(annotation)
                {
                    RowId = rowId,
                    AnnotationTypes = _annotationTypes,
                    AnnotationStatuses = _annotationStatuses,
                    AnnotationPriorities = _annotationPriorities
                };

                viewModel.ApplyColor(ColoredProperty);

                rowId++;
                result.Add(viewModel);
            }

            return result;
        }

        /// <summary>
        /// Read-only mode returns silently; null throws. A row that is not in the collection is
        /// ignored; otherwise the annotation is removed from every adapter, deleted through the
        /// service and then its row is dropped.
        /// </summary>
        public void DeleteAnnotation(AnnotationViewModel annotationViewModel)
        {
            if (AnnotationService.IsAnnotationReadOnly)
            {
                return;
            }

            if (annotationViewModel == null)
            {
                throw new ArgumentNullException("annotationViewModel");
            }

            var annotationIndex = AnnotationViewModels.IndexOf(annotationViewModel);
            if (annotationIndex >= 0)
            {
                var annotation = annotationViewModel.Model;
                foreach (var plotAdapter in AnnotationAdapters)
                {
                    plotAdapter.RemoveAnnotation(annotation);
                }

                AnnotationService.DeleteAnnotation(annotation);
                AnnotationViewModels.RemoveAt(annotationIndex);
            }
        }

        /// <summary>
        /// Writes back every row flagged ModelUpdated. Entity names whose UpdateModel returned
        /// false are collected in a set, so each name appears once, then joined with a line break
        /// before each name.
        /// </summary>
        public void SaveUpdatedAnnotations()
        {
            if (AnnotationService.IsAnnotationReadOnly)
            {
                return;
            }
            var violations = new HashSet<string>();
            foreach (var annotation in AnnotationViewModels.Where(a => a.ModelUpdated))
            {
                var status = annotation.UpdateModel();
                if (status == false)
                {
                    violations.Add(annotation.EntityName);
                }
            }

            if (!violations.Any()) return;
            var sb = new StringBuilder();
            foreach (var violation in violations)
            {
                sb.AppendLine();
                sb.Append(violation);
            }
        }

        /// <summary>
        /// Reloads the three lookup lists, copies the chosen categories onto the filter, and asks
        /// every adapter to search again. Every adapter is asked, even after one has reported a
        /// change, and rows are rebuilt only if at least one did.
        /// </summary>
        public virtual void UpdateAnnotationCollection()
        {
            UpdateAnnotationTypes();
            UpdateAnnotationPriorities();
            UpdateAnnotationStatuses();
            
            var annotationsChanged = false;

            FilterViewModel.SelectedCategories = CategoryFilter.SelectedCategories;
            foreach (var plotAdapter in AnnotationAdapters)
            {
                // if the contents are the same do not fire the event
                if (plotAdapter.SearchAnnotation())
                {
                    annotationsChanged = true;
                }
            }

            if (annotationsChanged)
            {
                RebuildViewModelList();
            }
        }

        /// <summary>
        /// Skipped during a rebuild. The input is turned into a list once, so every adapter
        /// receives the same list.
        /// </summary>
        public void UpdateFilteredAnnotations(IEnumerable<AnnotationViewModel> filteredAnnotations)
        {
            if (AnnotationsInRebuild)
            {
                return;
            }
            
            var filtered = filteredAnnotations.ToList();
            foreach (var plotAdapter in AnnotationAdapters)
            {
                plotAdapter.UpdateFilteredAnnotations(filtered);
            }
        }

        /// <summary>
        /// Null or empty names throw and unsupported names are ignored. A supported name becomes
        /// ColoredProperty, which rows created later also use, and is applied to every current row.
        /// </summary>
        public void ApplyColor(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            if (!IsColorCodingSupported(propertyName))
            {
                return;
            }

            ColoredProperty = propertyName;

            foreach (var viewModel in _annotationViewModels)
            {
                viewModel.ApplyColor(propertyName);
            }
        }

        /// <summary>
        /// Does nothing unless coloring is on and the name is supported. The name is not compared
        /// with ColoredProperty, so any supported name clears the current coloring.
        /// </summary>
        public void ClearColor(string propertyName)
        {
            if (!IsColorCodingEnabled || !IsColorCodingSupported(propertyName))
            {
                return;
            }

            ColoredProperty = null;

            foreach (var viewModel in _annotationViewModels)
            {
                viewModel.ClearColor();
            }
        }

        public bool IsColorCodingSupported(string propertyName)
        {
            return AnnotationViewModel.IsColorCodingSupported(propertyName);
        }

        /// <summary>
        /// Before the first reload these return a new empty list instead of null.
        /// </summary>
        public IEnumerable<AnnotationType> AnnotationTypes
        {
            get { return _annotationTypes ?? new List<AnnotationType>(); }
        }

        public IEnumerable<AnnotationPriority> AnnotationPriorities
        {
            get { return _annotationPriorities ?? new List<AnnotationPriority>(); }
        }

        public IEnumerable<AnnotationStatus> AnnotationStatuses
        {
            get { return _annotationStatuses ?? new List<AnnotationStatus>(); }
        }

        /// <summary>
        /// Copies the service's types into a new list, or uses an empty list when the service has
        /// none, then sorts by name ignoring case with invariant culture, so "beta" and "Alpha"
        /// become Alpha then beta.
        /// </summary>
        protected void UpdateAnnotationTypes()
        {
            _annotationTypes = AnnotationService.AnnotationTypes != null ? new List<AnnotationType>(AnnotationService.AnnotationTypes) : new List<AnnotationType>();
            _annotationTypes.Sort((t1, t2) => string.Compare(t1.TypeName, t2.TypeName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Same copy-and-sort as for types, keyed on PriorityName.
        /// </summary>
        protected void UpdateAnnotationPriorities()
        {
            _annotationPriorities = AnnotationService.AnnotationPriorities != null ? new List<AnnotationPriority>(AnnotationService.AnnotationPriorities) : new List<AnnotationPriority>();
            _annotationPriorities.Sort((p1, p2) => string.Compare(p1.PriorityName, p2.PriorityName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Same copy-and-sort as for types, keyed on StatusName.
        /// </summary>
        protected void UpdateAnnotationStatuses()
        {
            _annotationStatuses = AnnotationService.AnnotationStatuses != null ? new List<AnnotationStatus>(AnnotationService.AnnotationStatuses) : new List<AnnotationStatus>();
            _annotationStatuses.Sort((t1, t2) => string.Compare(t1.StatusName, t2.StatusName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// The command parameter must be a List of AnnotationViewModel; only its first item, or
        /// null when it is empty, is treated as the selection.
        /// </summary>
        private void SingleSelectAnnotation(object selectedAnnotation)
        {
            var selected = ((List<AnnotationViewModel>)selectedAnnotation).FirstOrDefault();
            _selectionViewModel.HandleSingleSelection(selected, AnnotationViewModels);
        }

        /// <summary>
        /// The command parameter must be a List of AnnotationViewModel; the whole list is passed on
        /// as the selection.
        /// </summary>
        private void MultipleSelectAnnotations(object selectedAnnotation)
        {
            var selected = (List<AnnotationViewModel>) selectedAnnotation;
            _selectionViewModel.HandleMultipleSelections(selected, AnnotationViewModels);
        }

        /// <summary>
        /// Rebuilds the rows from every adapter's current results. Annotations are merged by
        /// AnnotationId, so if adapter A returns ids 1 and 2 and adapter B returns 2 and 3, the set
        /// holds 1, 2 and 3, and for id 2 A's object is kept.
        /// </summary>
        private void RebuildViewModelList()
        {
            AnnotationsInRebuild = true;

            // support the case where more than one service returns the same annotation id
            var annotations = new HashSet<Annotation>();
            foreach (var serviceAdapter in AnnotationAdapters)
            {
                foreach (var annotation in serviceAdapter.RelatedAnnotations)
                {
                    var alreadyThere = annotations.FirstOrDefault(x => x.AnnotationId == annotation.AnnotationId);
                    if (alreadyThere == null)
                    {
                        annotations.Add(annotation);
                    }
                }
            }

            // Starts from a copy of every current row; each row still wanted is crossed off, and
            // whatever remains is removed at the end.
            var viewModelsToRemove = _annotationViewModels.ToList();

            ResetRowId();
            // The parallel query is sorted by StartDate, so new rows are appended in start-date
            // order; rows already in the collection keep their position.
            foreach (var annotation in annotations.AsParallel().WithDegreeOfParallelism(4).OrderBy(p => p.StartDate))
            {
                AnnotationViewModel annotationViewModel;
                // The id cache means an annotation that drops out and comes back gets its earlier
                // row, with its selection and edits, instead of a new one.
                if (!avmDictionary.TryGetValue(annotation.AnnotationId, out annotationViewModel))
                {
                    annotationViewModel = new AnnotationViewModel(annotation)
                    {
                        RowId = NextRowId(AnnotationViewModels), 
                        AnnotationTypes = _annotationTypes, 
                        AnnotationPriorities = _annotationPriorities,
                        AnnotationStatuses = _annotationStatuses,
                        ShowComment = AllCommentsVisible
                    };

                    if (IsColorCodingEnabled)
                    {
                        annotationViewModel.ApplyColor(ColoredProperty);
                    }

                    avmDictionary.Add(annotation.AnnotationId, annotationViewModel);
                }

                if (!_annotationViewModels.Contains(annotationViewModel))
                {
                    AnnotationViewModelsAdd(annotationViewModel);
                }
                else
                {
                    viewModelsToRemove.Remove(annotationViewModel);
                }
            }

            // delete the entities that are no longer needed
            foreach (var annotationViewModelToRemove in viewModelsToRemove)
            {
                AnnotationViewModelsRemove(annotationViewModelToRemove);
            }

            // This flag is cleared only when the rebuild runs to its end.
            AnnotationsInRebuild = false;
        }

        /// <summary>
        /// Sends the full row list to every adapter and recomputes HasSelection, which also raises
        /// a notice for CanDelete.
        /// </summary>
        public void UpdateAnnotations()
        {
            UpdateFilteredAnnotations(_annotationViewModels);
            HasSelection = _annotationViewModels.Any(item => item.IsSelected);
        }

        /// <summary>
        /// Adding and removing rows goes through these helpers so that the manager is subscribed to
        /// a row exactly while the row is in the collection.
        /// </summary>
        protected void AnnotationViewModelsAdd(AnnotationViewModel annotationViewModel)
        {
            annotationViewModel.PropertyChanged += AnnotationViewModelOnPropertyChanged;
            _annotationViewModels.Add(annotationViewModel);
        }

        protected void AnnotationViewModelsRemove(AnnotationViewModel annotationViewModel)
        {
            annotationViewModel.PropertyChanged -= AnnotationViewModelOnPropertyChanged;
            _annotationViewModels.Remove(annotationViewModel);
        }

        /// <summary>
        /// Unsubscribes from each row before clearing, to match AnnotationViewModelsAdd.
        /// </summary>
        protected void AnnotationViewModelsClear()
        {
            foreach (var annotationViewModel in _annotationViewModels)
            {
                annotationViewModel.PropertyChanged -= AnnotationViewModelOnPropertyChanged;
            }
            _annotationViewModels.Clear();
        }

        /// <summary>
        /// Changes to StartDate and EndDate are both reported as one DateChanged notice. An
        /// IsSelected change records the sender as the last selected row even when it was
        /// deselected, then raises IsSelected on the manager.
        /// </summary>
        private void AnnotationViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StartDate")
            {
                OnPropertyChanged("DateChanged");
            }
            if (e.PropertyName == "EndDate")
            {
                OnPropertyChanged("DateChanged");
            }
            if (e.PropertyName == "IsSelected")
            {
                LastSelectedAnnotationViewModel = sender as AnnotationViewModel;
                OnPropertyChanged("IsSelected");
            }
        }

        public AnnotationViewModel LastSelectedAnnotationViewModel { get; set; }


        /// <summary>
        /// Sets _rowId back to 1; NextRowId does not read this field, it works from the rows' own
        /// RowId values.
        /// </summary>
        protected void ResetRowId()
        {
            _rowId = 1;
        }

        private void FilterCategories()
        {
            UpdateAnnotationCollection();
        }

        /// <summary>
        /// The manager is visible while any adapter is showing annotations.
        /// </summary>
        private void UpdateVisibility()
        {
            IsVisible = AnnotationAdapters.Any(a => a.IsAnnotationsVisible);
        }

        public ICommandStrip CommandStrip { get; protected set; }

        public AnnotationFilterViewModel FilterViewModel
        {
            get => filterViewModelBackingField;
            // Moves the ShowComment subscription from the old filter's model to the new one, so
            // only one filter model drives row comment visibility at a time.
            set
            {
                if (filterViewModelBackingField != null)
                {
                    filterViewModelBackingField.Model.PropertyChanged -= FilterViewModelBackingFieldOnPropertyChanged;
                }

                filterViewModelBackingField = value;

                if (filterViewModelBackingField != null)
                {
                    filterViewModelBackingField.Model.PropertyChanged += FilterViewModelBackingFieldOnPropertyChanged;
                }

                OnPropertyChanged("FilterViewModel");
            }
        }

        /// <summary>
        /// Only ShowComment changes matter here; the value is read back through AllCommentsVisible
        /// and given to every current row.
        /// </summary>
        private void FilterViewModelBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowComment")
            {
                foreach (var annotationViewModel in AnnotationViewModels)
                {
                    annotationViewModel.ShowComment = AllCommentsVisible;
                }
            }
        }

        private AnnotationFilterViewModel filterViewModelBackingField;
        private List<AnnotationType> _annotationTypes;
        private List<AnnotationPriority> _annotationPriorities;
        private List<AnnotationStatus> _annotationStatuses;
        private CategoryFilterListViewModel _categoryFilterListViewModel;
        private bool _allMembersVisible;
        private bool _isVisible;
        protected bool _hasSelection;
        private bool _isFilterRecordVisible;
        private bool _isColumnEditorVisible;
        private bool _isAddButtonEnabled;
        private bool _isAddEnabled;

        /// <summary>
        /// One adapter for each registered receiver, added and removed only by the receiver methods
        /// and cleared in Dispose.
        /// </summary>
        internal readonly List<AnnotationAdapter> AnnotationAdapters = new List<AnnotationAdapter>();
        internal readonly ObservableCollection<AnnotationViewModel> _annotationViewModels = new ItemViewModelCollection<AnnotationViewModel>();
        private int _rowId = 1;

        /// <summary>
        /// Maps AnnotationId to its row. Rebuilds and AddAnnotation add entries here, and it keeps
        /// rows across rebuilds.
        /// </summary>
        private readonly Dictionary<int, AnnotationViewModel> avmDictionary = new Dictionary<int, AnnotationViewModel>();
    }
}
