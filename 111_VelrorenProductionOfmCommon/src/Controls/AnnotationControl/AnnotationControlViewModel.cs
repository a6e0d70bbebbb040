using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Controls.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Controls.AnnotationControl
{
    /// <summary>
    /// The view model which connects the AnnotationControl View to the 
    /// underlying business logic and services.
    /// </summary>
    public class AnnotationControlViewModel : ViewModelBase, IDisposable
    {
        #region ICommand Property

        /// <summary>
        /// Gets AddEntitiesCommand property which exposes the view model's command for adding annotations.
        /// </summary>
        public ICommand AddEntitiesCommand { get; }

        /// <summary>
        /// Gets DeleteAnnotationsCommand property which exposes the view model's command for deleting  
        /// an annotation.
        /// </summary>
        public ICommand DeleteAnnotationsCommand { get; }

        /// <summary>
        /// Gets SaveSelectedAnnotationsCommand property which exposes the view model's command for saving  
        /// selected annotations in the annotation list.
        /// </summary>
        public ICommand SaveSelectedAnnotationsCommand { get; }

        /// <summary>
        /// Gets SaveAllAnnotationsCommand property which exposes the view model's command for saving   
        /// all annotations in the annotation list.
        /// </summary>
        public ICommand SaveAllAnnotationsCommand { get; }

        #endregion

        #region Internal Private Properties

        private List<AnnotationType> _annotationTypes;
        private List<AnnotationPriority> _annotationPriorities;
        private List<AnnotationStatus> _annotationStatuses;
        private bool _disposed;

        /// <summary>
        /// Gets WorkspaceService property which retrieves the Workspace service.
        /// </summary>
        private IWorkspaceFacade WorkspaceService
        {
            get
            {
                return OfmServices.WorkspaceFacade;
            }
        }

        #endregion

        #region Internal Properties
        internal readonly ObservableCollection<AnnotationViewModel> _annotationViewModels = new ObservableCollection<AnnotationViewModel>();

        #endregion

        #region Private Members

        private int _rowId = 1;

        private EntitySelectorViewModel _entitySelectorViewModel;

        private bool _allMembersSelected;

        private bool _hasSelection;

        private bool _isFilterRecordVisible;

        private bool _isColumnEditorVisible;

        private bool _isAddButtonEnabled = true;

        private int _entityCount = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AnnotationControlViewModel class.
        /// </summary>
        public AnnotationControlViewModel()
        {
            if (WorkspaceService != null)
            {
                //Clear entities and filter from the workspace service
                WorkspaceService.ClearCurrentEntityCache();
                WorkspaceService.ClearCurrentFilterCache();

                // Update annotation type, status and priority
                UpdateAnnotationCollection();

                // Only the "Current" category starts out selected, so HandleCurrentEntityChanged
                // adds or refreshes the current-entity row until the user picks other categories.
                _entitySelectorViewModel = new EntitySelectorViewModel(true) { SelectedCategories = new List<Tuple<string, CategoryType>> { Tuple.Create("Current", CategoryType.Current) } };

                //Add an annotation for the current entity when the annotation control is loaded.
                AddAnnotationForCurrentEntity();

                // The read-only check lives inside AddAnnotation rather than here, so in read-only
                // mode this command still walks the categories and sets EntityCount, but adds no
                // rows.
                AddEntitiesCommand = new RelayCommand((x) =>
                {
                    // The defaults are the type and priority with the lowest id, not the first by
                    // name, even though the lists themselves are sorted by name.
                    var at = _annotationTypes.OrderBy((x1) => { return x1.TypeId; }).FirstOrDefault();
                    var ap = _annotationPriorities.OrderBy((x1) => { return x1.PriorityId; }).FirstOrDefault();
                    // The status is not checked for null below. AddAnnotation leaves the status
                    // name empty when an empty status list gives no status.
                    var a_s = _annotationStatuses.OrderBy((x1) => { return x1.StatusId; }).FirstOrDefault();

                    var entities = EntitySelectorViewModel.SelectedEntities;
                    var categories = EntitySelectorViewModel.SelectedCategories;

                    // If there are no types or priorities, nothing is added, which matches the
                    // ArgumentNullException checks in AddAnnotation.
                    if (entities == null || categories == null || at == null || ap == null)
                        return;

                    // This makes a copy, so the category members added below never change the
                    // selector's own SelectedEntities.
                    var entityIdentifiers = entities.ToList();

                    // Add annotation for members of categories
                    foreach (var category in categories)
                    {
                        // Non-Current categories expand into all of their member entities, so one
                        // chosen group adds one row per member.
                        if (category.Item2 != CategoryType.Current)
                        {
                            var entityItems = WorkspaceService.GetEntitiesForCategory(category.Item2, category.Item1, true).ToList();
                            entityIdentifiers.AddRange(entityItems.Select((x1) => { return x1.ToOfmEntityIdentifier(); }));
                        }
                        else
                        {
                            // For the Current category only the category names are filled in, and
                            // EntityName stays unset. Such an identifier reaches AddAnnotation
                            // only if IsCurrentEntity is false for it, and then the entity-name
                            // check throws.
                            var identifier = new OfmEntityIdentifier();
                            identifier.CategoryValueName = category.Item1;
                            identifier.CategoryTypeName = category.Item2.ToString();

                            entityIdentifiers.Add(identifier);
                        }

                    }

                    foreach (var entityIdentifier in entityIdentifiers)
                    {
                        // Current-entity identifiers go through AddAnnotationForCurrentEntity so
                        // the row is marked IsCurrentEntity and UpdateCurrentAnnotation can find
                        // it later. Picking it again while a row already exists adds a second
                        // marked row.
                        if (entityIdentifier.IsCurrentEntity)
                        {
                            AddAnnotationForCurrentEntity();
                        }
                        else
                        {
                            // New rows start with empty text and a zero-length period at the
                            // current local time. This passes the start/end checks because
                            // startDate equals endDate.
                            AddAnnotation(entityIdentifier.EntityName, entityIdentifier.CategoryValueName, at, ap, a_s, string.Empty, string.Empty, string.Empty, string.Empty, null, null, DateTime.Now, DateTime.Now, false);
                        }
                    }

                    // This is the number of identifiers collected, duplicates included, not the
                    // number of rows actually added.
                    EntityCount = entityIdentifiers.Count;
                });

                DeleteAnnotationsCommand = new RelayCommand((x) =>
                {
                    HandleDeleteAnnotation();
                });

                SaveSelectedAnnotationsCommand = new RelayCommand((x) =>
                {
                    HandleSaveAnnotation(true);
                });

                SaveAllAnnotationsCommand = new RelayCommand((x) =>
                {
                    HandleSaveAnnotation(false);
                });

            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Handles the DeleteAnnotation Request from the view
        /// </summary>
        public void HandleDeleteAnnotation()
        {
            // Read-only mode turns the delete request into a silent no-op, which matches CanDelete
            // returning false.
            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
            {
                return;
            }

            var selectedAnnotations = AnnotationViewModels.Where(s => s.IsSelected).ToList();
            if (!selectedAnnotations.Any())
                return;

            // A failure stops the loop partway through. Rows already removed stay removed and the
            // rest stay selected.
            try
            {
                foreach (var annotation in selectedAnnotations)
                {
                    DeleteAnnotation(annotation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("Failed to delete selected annotation(s).\nError: {0}.", ex.Message),
                    "Delete annotation(s)", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Handles the SaveAnnotation Request from the view.
        /// </summary>
        /// <param name="selectedOnly">If true only selected annotations are saved.  
        /// If false all annotations are saved.</param>
        public void HandleSaveAnnotation(bool selectedOnly)
        {
            // Read-only mode also blocks saving, even though SaveAnnontation itself does not check
            // it.
            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
            {
                return;
            }

            // ToList takes a snapshot, so clearing IsSelected inside the loop does not change
            // which rows are saved.
            var annotationList = selectedOnly ? AnnotationViewModels.Where(s => s.IsSelected).ToList() : AnnotationViewModels.ToList();
            if (!annotationList.Any())
                return;

            try
            {
                // Rows are sent to the service one at a time. If one call throws, the earlier rows
                // are already saved and deselected, and only the error box is shown.
                foreach (var annotation in annotationList)
                {
                    SaveAnnontation(annotation);
                    // A saved row stays in the list but is deselected, so running "save selected"
                    // again will not send it twice.
                    annotation.IsSelected = false;
                }

                // The count is of rows attempted. This line is reached only if every row saved
                // without an exception.
                MessageBox.Show(string.Concat(annotationList.Count," annotations have been successfully saved."), 
                    "Save annotation(s)", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("Failed to save selected annotation(s).\nError: {0}.", ex.Message),
                    "Save annotation(s)", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// This exposes a public implementation of Dispose pattern for this view model,
        /// which allows the framework to dispose us when our View is being turned-down.
        /// </summary>
        public void Dispose()
        {
            // Dispose only clears lists and detaches handlers, so a second call returns early
            // without doing anything.
            if (_disposed)
                return;

            // The row handlers are detached before the collection is cleared, because after Clear
            // the rows can no longer be reached to unsubscribe them.
            AnnotationViewModelsClear();

            _annotationTypes?.Clear();
            _annotationPriorities?.Clear();
            _annotationStatuses?.Clear();

            _disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles the CurrentEntityChanged event.
        /// </summary>
        public void HandleCurrentEntityChanged()
        {
            // A current-entity row is added only while the "Current" category is still selected.
            // If it is not selected, an existing current row is still refreshed or removed below.
            if (IsCurrentEntitySelected())
            {
                if (!AnnotationViewModels.Any(x => x.IsCurrentEntity))
                    AddAnnotationForCurrentEntity();
            }
            // This runs even right after a row is added. It replaces that row with a fresh one, so
            // the row gets a new RowId.
            UpdateAnnotationForCurrentEntity();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets EntitySelectorViewModel property.
        /// </summary>
        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get { return _entitySelectorViewModel; }
            set
            {
                _entitySelectorViewModel = value;
                OnPropertyChanged(nameof(EntitySelectorViewModel));
            }
        }

        /// <summary>
        /// Gets or sets EntityCount property.
        /// </summary>
        public int EntityCount
        {
            get { return _entityCount; }
            set
            {
                _entityCount = value;
                OnPropertyChanged(nameof(EntityCount));
            }
        }

        /// <summary>
        /// Gets the collection of AnnotationViewModel representing the annotations.
        /// </summary>
        public ObservableCollection<AnnotationViewModel> AnnotationViewModels
        {
            get
            {
                return _annotationViewModels;
            }
        }

        /// <summary>
        /// Returns true if all members are selected. Else return false.
        /// </summary>
        public bool AllMembersSelected
        {
            get { return _allMembersSelected; }
            set
            {
                // Setting this pushes the value to every row. Selecting rows one at a time does
                // not update this flag.
                _allMembersSelected = value;

                //Select/Deselect all annotations
                foreach (var annotationViewModel in AnnotationViewModels)
                {
                    annotationViewModel.IsSelected = value;
                }
                OnPropertyChanged(nameof(AllMembersSelected));
            }
        }

        /// <summary>
        /// Gets a value indicating if any annotation is selected in the annotation table.
        /// </summary>
        public bool HasSelection
        {
            get { return _hasSelection; }
            set
            {
                // HasSelection drives both CanDelete and CanSave, so their bindings have to be
                // told to re-read whenever it changes.
                Set(ref _hasSelection, value);
                OnPropertyChanged(nameof(CanDelete));
                OnPropertyChanged(nameof(CanSave));
            }
        }

        /// <summary>
        /// Gets a value indicating whether any annotation can be deleted.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                {
                    return false;
                }

                return HasSelection;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any annotation can be saved.
        /// </summary>
        public bool CanSave
        {
            get
            {
                if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                {
                    return false;
                }

                return HasSelection;
            }
        }

        /// <summary>
        /// Gets a value indicating whether all annotations can be saved.
        /// </summary>
        public bool CanSaveAll
        {
            get
            {
                if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                {
                    return false;
                }
                // Because this depends on the row count, every add or delete raises a change for
                // CanSaveAll.
                return AnnotationViewModels.Any();
            }
        }

        /// <summary>
        /// Gets AnnotationService property which retrieves the Annotation Services.
        /// </summary>
        private IAnnotationServicesFacade AnnotationService
        {
            get
            {
                return OfmServices.AnnotationServicesFacade;
            }
        }

        /// <summary>
        /// Gets and Increments the _rowId which is an auto incremented
        /// row id used by the annotation view model.
        /// </summary>
        private int NextRowId
        {
            get
            {
                // This is a post-increment, so it returns 1, then 2, and so on. Row ids go up for
                // each row built, including replacement rows, and are never reused after a delete.
                return _rowId++;
            }
        }

        /// <summary>
        /// Returns true if color coding is enabled otherwise returns false.
        /// </summary>
        public bool IsColorCodingEnabled
        {
            get
            {
                // ColoredProperty has a private setter that is never assigned in this class, so
                // this value depends only on that property.
                return !string.IsNullOrEmpty(ColoredProperty);
            }
        }

        /// <summary>
        /// Gets the name of the colored column.
        /// </summary>
        public string ColoredProperty { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the filter row of the annotation control
        /// is visible.
        /// </summary>
        public bool IsFilterRecordVisible
        {
            get { return _isFilterRecordVisible; }
            set
            {
                _isFilterRecordVisible = value;
                OnPropertyChanged(nameof(IsFilterRecordVisible));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the field chooser within the annotation control
        /// is visible.
        /// </summary>
        public bool IsColumnEditorVisible
        {
            get { return _isColumnEditorVisible; }
            set
            {
                _isColumnEditorVisible = value;
                OnPropertyChanged(nameof(IsColumnEditorVisible));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Add button 
        /// is enabled.
        /// </summary>
        public bool IsAddButtonEnabled
        {
            get
            {
                // Read-only mode always wins over the stored flag, but the setter still stores the
                // flag, so the stored value comes back once read-only mode is turned off.
                if (AnnotationService.IsAnnotationReadOnly)
                {
                    // If annotations should be read-only, then the add-button should also always be disabled.
                    return false;
                }
                return _isAddButtonEnabled; }
            set
            {
                if (_isAddButtonEnabled == value)
                    return;
                _isAddButtonEnabled = value;
                OnPropertyChanged(nameof(IsAddButtonEnabled));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a new AnnotationViewModel for the given annotation parameters.
        /// </summary>
        /// <param name="entityName">The entity name for which annotation is to be added.</param>
        /// <param name="categoryName">The category for which annotation is to be added.</param>
        /// <param name="annotationType">The type of the entity.</param>
        /// <param name="annotationPriority">The priority of the entity to be annotated.</param>
        /// <param name="annotationStatus">The status of the entity to be annotated.</param>
        /// <param name="comments">The comments associated with the annotation.</param>
        /// <param name="entityComments">The entity comments associated with the annotation.</param>
        /// <param name="briefDescription">The brief description associated with the annotation.</param>
        /// <param name="recipient">The recipient of the annotation.</param>
        /// <param name="urlName">The URL name</param>
        /// <param name="url">The URL</param>
        /// <param name="startDate">The start date of the annotation.</param>
        /// <param name="endDate">The end date of the annotation.</param>
        /// <param name="isCurrentEntity">true if this annotation view model is the current entity</param>
        public void AddAnnotation(string entityName, string categoryName, AnnotationType annotationType, AnnotationPriority annotationPriority,
            AnnotationStatus annotationStatus, string comments, string entityComments, string briefDescription,string recipient, string urlName, string url, DateTime startDate, DateTime endDate, bool isCurrentEntity)
        {
            // Read-only mode makes this a silent no-op that comes before the argument checks, so
            // even invalid arguments do not throw then.
            if (AnnotationService.IsAnnotationReadOnly)
            {
                return;
            }

            // Null and empty strings are both rejected, and both throw ArgumentNullException.
            if (string.IsNullOrEmpty(entityName))
                throw new ArgumentNullException(nameof(entityName));
            if (string.IsNullOrEmpty(categoryName))
                throw new ArgumentNullException(nameof(categoryName));
            if (annotationType == null)
                throw new ArgumentNullException(nameof(annotationType));
            if (annotationPriority == null)
                throw new ArgumentNullException(nameof(annotationPriority));
            // startDate may equal endDate, as the default rows do. Only an end that falls before
            // the start is rejected.
            if (startDate > endDate)
                throw new ArgumentOutOfRangeException(nameof(startDate));
            // These sentinel values are rejected for startDate. For endDate only MinValue is
            // refused, so MaxValue is allowed as an open end.
            if (startDate == DateTime.MinValue || startDate == DateTime.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(startDate));
            if (endDate == DateTime.MinValue)
                throw new ArgumentOutOfRangeException(nameof(endDate));
            // URL fields are normalised to empty strings, while the other text fields are passed
            // on as given, including null.
            if(null == urlName)
                urlName = string.Empty;
            if (url == null)
                url = string.Empty;

            //Get the current user name.
            var userName = System.Environment.UserName;

            var annotationViewModel = new AnnotationViewModel
            {
                EntityName = entityName,
                EntityCategory = categoryName,
                AnnotationTypeName = annotationType.TypeName,
                AnnotationPriorityName = annotationPriority.PriorityName,
                AnnotationStatusName = annotationStatus?.StatusName,
                Comment = comments,
                EntityComment = entityComments,
                BriefDescription = briefDescription,
                Recipient = recipient,
                UrlName = urlName,
                Url = url,
                UserName = userName,
                StartDate = startDate,
                EndDate = endDate,
                RowId = NextRowId,
                AnnotationTypes =  _annotationTypes,
                AnnotationPriorities = _annotationPriorities,
                AnnotationStatuses = _annotationStatuses,
                IsCurrentEntity = isCurrentEntity
            };

            // New rows go to the top of the list, so the newest added shows first.
            AnnotationViewModels.Insert(0,annotationViewModel);

            OnPropertyChanged(nameof(CanSaveAll));
        }

        /// <summary>
        /// Updates an AnnotationViewModel for the given annotation parameters.
        /// </summary>
        /// <param name="entityName">The entity name for which annotation is to be added.</param>
        /// <param name="categoryName">The category for which annotation is to be added.</param>
        /// <param name="annotationType">The type of the entity.</param>
        /// <param name="annotationPriority">The priority of the entity to be annotated.</param>
        /// <param name="annotationStatus">The status of the entity to be annotated.</param>
        /// <param name="comments">The comments associated with the annotation.</param>
        /// <param name="entityComments">The entity comments associated with the annotation.</param>
        /// <param name="briefDescription">The brief description associated with the annotation.</param>
        /// <param name="recipient">The recipient of the annotation.</param>
        /// <param name="urlName">The URL name</param>
        /// <param name="url">The URL</param>
        /// <param name="startDate">The start date of the annotation.</param>
        /// <param name="endDate">The end date of the annotation.</param>
        public void UpdateCurrentAnnotation(string entityName, string categoryName, AnnotationType annotationType, AnnotationPriority annotationPriority,
            AnnotationStatus annotationStatus, string comments, string entityComments, string briefDescription, string recipient, string urlName, string url, DateTime startDate, DateTime endDate)
        {
            if (AnnotationService.IsAnnotationReadOnly)
            {
                return;
            }

            if (string.IsNullOrEmpty(entityName))
                throw new ArgumentNullException(nameof(entityName));
            if (string.IsNullOrEmpty(categoryName))
                throw new ArgumentNullException(nameof(categoryName));
            if (annotationType == null)
                throw new ArgumentNullException(nameof(annotationType));
            if (annotationPriority == null)
                throw new ArgumentNullException(nameof(annotationPriority));
            if (startDate > endDate)
                throw new ArgumentOutOfRangeException(nameof(startDate));
            if (startDate == DateTime.MinValue || startDate == DateTime.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(startDate));
            if (endDate == DateTime.MinValue)
                throw new ArgumentOutOfRangeException(nameof(endDate));
            if (null == urlName)
                urlName = string.Empty;
            if (url == null)
                url = string.Empty;

            //Get the current user name.
            var userName = System.Environment.UserName;

            //Get the index of the current annotation
            for (int loop = 0; loop < AnnotationViewModels.Count; loop++)
            {
                if (AnnotationViewModels[loop].IsCurrentEntity)
                {
                    AnnotationViewModel annotationViewModel = new AnnotationViewModel
                    {
                        EntityName = entityName,
                        EntityCategory = categoryName,
                        AnnotationTypeName = annotationType.TypeName,
                        AnnotationPriorityName = annotationPriority.PriorityName,
                        AnnotationStatusName = annotationStatus?.StatusName,
                        Comment = comments,
                        EntityComment = entityComments,
                        BriefDescription = briefDescription,
                        Recipient = recipient,
                        UrlName = urlName,
                        Url = url,
                        UserName = userName,
                        StartDate = startDate,
                        EndDate = endDate,
                        RowId = NextRowId,
                        AnnotationTypes = _annotationTypes,
                        AnnotationPriorities = _annotationPriorities,
                        AnnotationStatuses = _annotationStatuses,
                        IsCurrentEntity = true
                    };
                    // The whole row object is replaced, not edited. Any edits and selection on the
                    // old row are lost, and it gets a new RowId.
                    AnnotationViewModels[loop] = annotationViewModel;
                }
            }
        }

        /// <summary>
        /// Deletes an AnnotationViewModel from the annotation list
        /// </summary>
        /// <param name="annotationViewModel">For the specified AnnotationViewModel.</param>
        public void DeleteAnnotation(AnnotationViewModel annotationViewModel)
        {
            if (AnnotationService.IsAnnotationReadOnly)
            {
                return;
            }

            if (annotationViewModel == null)
                throw new ArgumentNullException(nameof(annotationViewModel));
            var index = AnnotationViewModels.IndexOf(annotationViewModel);
            // A row that is not in the list is ignored instead of causing an error.
            if (index >= 0)
                AnnotationViewModels.RemoveAt(index);

            OnPropertyChanged(nameof(CanSaveAll));
        }

        /// <summary>
        /// Saves an AnnotationViewModel from the annotation list.
        /// </summary>
        /// <param name="annotationViewModel">For the specified AnnotationViewModel.</param>
        public void SaveAnnontation(AnnotationViewModel annotationViewModel)
        {
            // This writes straight to the service and skips the read-only check, which only the
            // Handle* callers do. The argument order differs from the row layout: Url comes before
            // Recipient here.
            AnnotationService.AddAnnotation(annotationViewModel.EntityName, annotationViewModel.EntityCategory,
                annotationViewModel.AnnotationTypeName, annotationViewModel.AnnotationPriorityName,
                annotationViewModel.AnnotationStatusName, annotationViewModel.Comment, annotationViewModel.EntityComment, annotationViewModel.BriefDescription, annotationViewModel.UrlName, annotationViewModel.Url, annotationViewModel.Recipient,
                annotationViewModel.UserName, annotationViewModel.StartDate , annotationViewModel.EndDate);
        }

        /// <summary>
        /// Updates the collection of Annotation Types, Annotation Status 
        /// and Annotation Priorities from the system.
        /// </summary>
        public void UpdateAnnotationCollection()
        {
            // The three lists are copied from the service each time, so the rows already made keep
            // the older copies.
            UpdateAnnotationTypes();
            UpdateAnnotationPriorities();
            UpdateAnnotationStatuses();        
        }

        /// <summary>
        /// Gets the available annotation types.
        /// </summary>
        public IEnumerable<AnnotationType> AnnotationTypes
        {
            get
            {
                // This always returns a sequence, even before the lists are loaded, so bindings
                // never see null.
                return _annotationTypes ?? new List<AnnotationType>();
            }
        }

        /// <summary>
        /// Gets the available annotation priorities.
        /// </summary>
        public IEnumerable<AnnotationPriority> AnnotationPriorities
        {
            get
            {
                return _annotationPriorities ?? new List<AnnotationPriority>();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the collection of annotations types.
        /// </summary>
        private void UpdateAnnotationTypes()
        {
            _annotationTypes = AnnotationService.AnnotationTypes != null
                ? new List<AnnotationType>(AnnotationService.AnnotationTypes)
                : new List<AnnotationType>();

            // The list is sorted by name without regard to case, to show the entries in that
            // order. The defaults for new rows are still picked by TypeId.
            _annotationTypes.Sort(
                (t1, t2) => string.Compare(t1.TypeName, t2.TypeName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Updates the collection of annotation priorities.
        /// </summary>
        private void UpdateAnnotationPriorities()
        {
            _annotationPriorities = AnnotationService.AnnotationPriorities != null
                ? new List<AnnotationPriority>(AnnotationService.AnnotationPriorities)
                : new List<AnnotationPriority>();

            _annotationPriorities.Sort(
                (p1, p2) => string.Compare(p1.PriorityName, p2.PriorityName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Updates the collection of annotation statuses.
        /// </summary>
        private void UpdateAnnotationStatuses()
        {
            _annotationStatuses = AnnotationService.AnnotationStatuses != null
                ? new List<AnnotationStatus>(AnnotationService.AnnotationStatuses)
                : new List<AnnotationStatus>();

            _annotationStatuses.Sort(
                (p1, p2) => string.Compare(p1.StatusName, p2.StatusName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Clear the entities AnnotationViewModels
        /// </summary>
        private void AnnotationViewModelsClear()
        {
            foreach (var annotationViewModel in _annotationViewModels)
            {
                annotationViewModel.PropertyChanged -= AnnotationViewModelOnPropertyChanged;
            }

            _annotationViewModels.Clear();
        }

        /// <summary>
        /// Handles the AnnotationView PropertyChange event.
        /// </summary>
        /// <param name="sender">The annotation view model that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void AnnotationViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Add the annotation for the current entity
        /// </summary>
        private void AddAnnotationForCurrentEntity()
        {
            //Get the current selected entity
            var currentEntity = WorkspaceService.GetCurrentEntity();
            if (currentEntity != null)
            {
                // A current entity whose Target is null is treated as no entity, and no row is
                // added for it.
                if (currentEntity.Target == null)
                    return;

                //Create annotation for the current Entity.
                var at = _annotationTypes.OrderBy((x) => { return x.TypeId; }).FirstOrDefault();
                var ap = _annotationPriorities.OrderBy((x) => { return x.PriorityId; }).FirstOrDefault();
                // Unlike the add command, the default status here is the first by name, not the
                // lowest id. A null status leaves the row's status name empty.
                var a_s = _annotationStatuses.OrderBy((x) => { return x.StatusName; }).FirstOrDefault();
                var entityIdentifier = currentEntity.ToOfmEntityIdentifier();
                AddAnnotation(entityIdentifier.EntityName, entityIdentifier.CategoryValueName, at, ap, 
                    a_s, string.Empty, string.Empty, string.Empty,string.Empty, null, null, DateTime.Now, DateTime.Now, true);
            }
        }

        /// <summary>
        /// Update the annotation for the current entity
        /// </summary>
        private void UpdateAnnotationForCurrentEntity()
        {
            //Get the current selected entity
            var currentEntity = WorkspaceService.GetCurrentEntity();

            if (currentEntity != null)
            {
                // A null Target returns early here, so the current row is kept. Only a null
                // current entity removes it.
                if (currentEntity.Target == null)
                    return;

                //Create annotation for the current Entity.
                var at = _annotationTypes.OrderBy((x) => { return x.TypeId; }).FirstOrDefault();
                var ap = _annotationPriorities.OrderBy((x) => { return x.PriorityId; }).FirstOrDefault();
                // The status is chosen by name here as well, to match
                // AddAnnotationForCurrentEntity.
                var a_s = _annotationStatuses.OrderBy((x) => { return x.StatusName; }).FirstOrDefault();
                var entityIdentifier = currentEntity.ToOfmEntityIdentifier();
                UpdateCurrentAnnotation(entityIdentifier.EntityName, entityIdentifier.CategoryValueName, at, ap,
                    a_s, string.Empty, string.Empty, string.Empty, string.Empty, null, null, DateTime.Now, DateTime.Now);
            }
            else
            {
                //Removed the current entity annotation
                var annotationsToRemove = AnnotationViewModels.Where(s => s.IsCurrentEntity).ToList();
                foreach (var annotationViewModel in annotationsToRemove)
                {
                    if (annotationViewModel.IsCurrentEntity)
                    {
                        // In read-only mode DeleteAnnotation does nothing, so a stale
                        // current-entity row can stay in the list.
                        DeleteAnnotation(annotationViewModel);
                    }
                }
            }

        }

        /// <summary>
        /// Return true if User have selected current entity in 
        /// EntitySelector control otherwise return false.
        /// </summary>
        private bool IsCurrentEntitySelected()
        {
            // This assumes SelectedCategories is not null. It is set in the constructor, but the
            // setter can swap in a selector whose SelectedCategories is null.
            return EntitySelectorViewModel.SelectedCategories.Any(x => x.Item2 == CategoryType.Current);
        }

        #endregion
    }
}
