/*
 * Drives an annotation grid in a WPF docking UI. It keeps a list of entity and category
 * identifiers, resolves them to workspace entities, fetches those entities' annotations from the
 * annotation service and rebuilds row view models sorted by start date. Relay commands built in
 * the constructor send add, copy, save, delete and selection actions to handlers. The copy, save
 * and delete command handlers stop early when the service reports annotations as read-only, and
 * otherwise act on the rows marked IsSelected. Entity selector view models carry picks both ways:
 * opening one pre-fills it from the identifier list, and confirming one rewrites that list and
 * reloads the annotations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DockManager;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.AnnotationManager.Models;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using OfmTypeExtensions = Velroren.Production.Ofm.Charts.Common.Extensions.OfmTypeExtensions;

namespace Velroren.Production.Ofm.Charts.AnnotationManager.ViewModels
{
    public sealed class AnnotationManagerViewModel : Common.ViewModels.AnnotationManagerViewModel
    {
        public ICommand AddAnnotationCommand { get; private set; }
        public ICommand EditEntitiesCommand { get; private set; }
        public ICommand OpenEditEntitiesCommand { get; private set; }
        public ICommand DeleteAnnotationsCommand { get; private set; }
        public ICommand DeleteFromList { get; private set; }
        public ICommand SaveSelectedAnnotationsCommand { get; private set; }
        public ICommand SaveAllAnnotationsCommand { get; private set; }
        public ICommand CopyAnnotationsCommand { get; private set; }
        public ICommand ClearAllSelectionCommand { get; private set; }
        /// <summary>
        /// Shared by every instance; the static constructor registers the identifier mapping on it
        /// before any instance builds its identifier list from it.
        /// </summary>
        public static readonly OfmViewModelFactory ViewModelFactory;
        private readonly AnnotationManagerModel _model;
        private bool _allMembersSelected;
        private EntitySelectorViewModel _addEntitySelectorViewModel;
        private EntitySelectorViewModel _editEntitySelectorViewModel;
        /// <summary>
        /// Wraps the model's EntityIdentifiers collection; GetSelectedEntities reads it to decide
        /// which entities' annotations are loaded.
        /// </summary>
        private OfmListViewModel _entityIdentifierVmList;
        private int _addEntityCount;
        /// <summary>
        /// Number of distinct entities resolved by the last GetSelectedEntities call, which writes
        /// it through EditEntityCount.
        /// </summary>
        private int _editEntityCount;

        /// <summary>
        /// Read on every access rather than cached, so each call uses whatever facade OfmServices
        /// currently exposes.
        /// </summary>
        private IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        static AnnotationManagerViewModel()
        {

            // Registers EntityIdentifier against EntityIdentifierViewModel, so the factory passed
            // to OfmListViewModel in the constructor can pair identifier models with that view
            // model type.
            ViewModelFactory = new OfmViewModelFactory();
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
        }

        public AnnotationManagerViewModel(AnnotationManagerModel model)
            : base(model.FilterModel)
        {
            _model = model;
            // Must be assigned before UpdateAnnotationCollection below, because
            // GetSelectedEntities returns null on a null list and the first load would then stop
            // before fetching any annotations.
            _entityIdentifierVmList = new OfmListViewModel(ViewModelFactory, model.EntityIdentifiers);
            CommandStrip = new AnnotationManagerCommandStripViewModel(this);
            // The first annotation load runs before the selector view models and commands exist;
            // it only reads the identifier list, filters and services.
            UpdateAnnotationCollection();

            _addEntitySelectorViewModel = new EntitySelectorViewModel(true);
            _editEntitySelectorViewModel = new EntitySelectorViewModel(true);
            IsAddButtonEnabled = true;
            InitializeCommand();

        }

        /// <summary>
        /// Each command ignores its parameter; the edit pair is bound to the edit selector view
        /// model, while the add selector has no command here.
        /// </summary>
        private void InitializeCommand()
        {
            AddAnnotationCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleAddAnnotation());
            EditEntitiesCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleEntitySelection(_editEntitySelectorViewModel));
            OpenEditEntitiesCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleOpenEntitySelection(_editEntitySelectorViewModel));
            DeleteAnnotationsCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleDeleteAnnotation());
            SaveSelectedAnnotationsCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleSaveAnnotation(true));
            SaveAllAnnotationsCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleSaveAnnotation(false));
            DeleteFromList = new Ofm.Common.Utilities.RelayCommand(x => HandleDeleteFromList());
            CopyAnnotationsCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleCopyAnnotations());
            ClearAllSelectionCommand = new Ofm.Common.Utilities.RelayCommand(x => HandleClearAllSelections());
        }

        public bool IsLocked { get; set; }

        private bool _isEditButtonEnabled = true;
        public bool IsEditButtonEnabled
        {
            get
            {
                // The read-only flag wins over the stored value, so the button reports disabled
                // whatever was last set, and no change event is raised when only the flag changes.
                if (AnnotationService.IsAnnotationReadOnly)
                    return false;

                return _isEditButtonEnabled;
            }
            set
            {
                if (_isEditButtonEnabled == value)
                {
                    return;
                }
                _isEditButtonEnabled = value;
                OnPropertyChanged("IsEditButtonEnabled");
            }
        }

        public bool AllMembersSelected
        {
            get { return _allMembersSelected; }
            // Pushes the value onto every current row; rows selected or cleared one by one do not
            // flow back into this flag.
            set
            {
                _allMembersSelected = value;
                foreach (var member in AnnotationViewModels)
                    member.IsSelected = value;
                OnPropertyChanged("AllMembersSelected");

            }
        }

        public EntitySelectorViewModel AddEntitySelectorViewModel
        {
            get { return _addEntitySelectorViewModel; }
            set
            {
                _addEntitySelectorViewModel = value;
                OnPropertyChanged("AddEntitySelectorViewModel");
            }
        }

        public EntitySelectorViewModel EditEntitySelectorViewModel
        {
            get { return _editEntitySelectorViewModel; }
            set
            {
                _editEntitySelectorViewModel = value;
                OnPropertyChanged("EditEntitySelectorViewModel");
            }
        }

        public OfmListViewModel EntityIdentifierList
        {
            get { return _entityIdentifierVmList; }

            set
            {
                _entityIdentifierVmList = value;
                OnPropertyChanged("EntityIdentifierList");
            }
        }

        public override bool HasSelection
        {
            get { return _hasSelection; }
            // Besides its own change, also raises CanDelete and CanSave so buttons bound to them
            // refresh with the selection.
            set
            {
                Set(ref _hasSelection, value, "HasSelection");
                OnPropertyChanged("CanDelete");
                OnPropertyChanged("CanSave");
            }
        }

        public bool CanSave
        {
            get
            {
                if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                    return false;
                return _hasSelection;
            }
        }

        /// <summary>
        /// True only when not read-only and at least one row exists; DeleteAnnotationFromList
        /// raises its change after removing a row.
        /// </summary>
        public bool CanSaveAll
        {
            get
            {
                if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                    return false;
                return AnnotationViewModels.Any();
            }
        }

        /// <summary>
        /// Update members to display taking into account added/removed entities
        /// </summary>
        /// <param name="entityNodes"></param>
        /// <param name="categories"></param>
        public void UpdateEntityIdentifiers(IEnumerable<Common.Models.EntityIdentifier> entityNodes, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            // A null on either side leaves the list untouched instead of treating it as an empty
            // selection that would clear everything.
            if (entityNodes == null || categories == null)
            {
                return;
            }

            // Distinct and both Except calls compare view models by their own equality, so
            // identifiers that compare equal count as one entry.
            var updatedIdentifiers = entityNodes.Select(x => new EntityIdentifierViewModel(x)).Distinct().ToList();
            // Categories picked without any child entity become identifiers with no entity name,
            // which GetSelectedEntities later expands to the category's children.
            updatedIdentifiers.AddRange(categories.Select(ConstructIdentifierFromCategory));

            // Snapshot with ToList so entries can be removed from EntityIdentifierList without
            // enumerating it at the same time.
            var itemsToRemove = EntityIdentifierList.Except(updatedIdentifiers).ToList();
            foreach (var contactVmToRemove in itemsToRemove)
                EntityIdentifierList.Remove(contactVmToRemove);

            // New identifiers go into the model's collection, the same collection the list view
            // model was constructed over.
            var itemsToAdd = updatedIdentifiers.Except(EntityIdentifierList).ToList();
            if (_model != null)
                foreach (var item in itemsToAdd)
                    _model.EntityIdentifiers.Add(item.OfmModel);

            // Change is raised only when something was removed or added; an identical selection
            // triggers no notification.
            if (itemsToRemove.Count > 0 || itemsToAdd.Count > 0)
            {
                OnPropertyChanged("EntityIdentifierList");
            }
        }

        /// <summary>
        /// Create EntityIdentifier from category when the is/are no children selected
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            // The category type enum's name is stored as a string, and the entity name stays
            // empty, which marks the identifier as category-only.
            return new EntityIdentifierViewModel(new EntityIdentifier() { CategoryValueName = category.Item1, CategoryTypeName = category.Item2.ToString() });
        }

        public List<Entity> GetSelectedEntities()
        {
            // Null, not an empty list, tells UpdateAnnotationCollection to skip the reload
            // entirely.
            if (EntityIdentifierList == null)
                return null;

            var selectedEntities = new List<Entity>();

            var currentFilter = WorkspaceService.GetCurrentFilter();
            var currentEntity = WorkspaceService.GetCurrentEntity();

            foreach (var item in EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                // The current-entity marker resolves to whatever the workspace's current entity is
                // now; with no current entity it adds nothing.
                if (item.IsCurrentEntity)
                    // Add current entity
                {
                    if (currentEntity != null)
                        selectedEntities.Add(currentEntity);
                }
                else if (string.IsNullOrEmpty(item.EntityName)) // Category selected, not all contained Entities selected
                {
                    // Category-only identifiers with CategoryType.None add nothing.
                    if (item.CategoryType != CategoryType.None)
                    {
                        // Add all child entities for category, from current filter context
                        var childEntities = WorkspaceService.GetEntitiesForCategory(item.CategoryType, item.CategoryValueName, true).ToList();
                        selectedEntities.AddRange(childEntities);
                    }
                }
                else // Specific entity selected
                {
                    // Resolved by name within the current filter and the identifier's category
                    // value; unresolved names are dropped silently.
                    var checkedEntity = WorkspaceService.GetEntityFromName(currentFilter, item.EntityName, item.CategoryValueName);
                    if (checkedEntity != null)
                        selectedEntities.Add(checkedEntity);
                }
            }

            // The returned list may hold the same entity twice, for example once from a category
            // and once by name, but the count sums each entity once: two such entries plus one
            // other entity give a count of 2.
            EditEntityCount = selectedEntities.Distinct().Count();

            return selectedEntities;
        }

        /// <summary>
        /// Refreshes the type, priority and status lists first, so rows built during the rebuild
        /// get the current lookup lists.
        /// </summary>
        public override void UpdateAnnotationCollection()
        {
            UpdateAnnotationTypes();
            UpdateAnnotationPriorities();
            UpdateAnnotationStatuses();
            var selectedEntities = GetSelectedEntities();

            if (selectedEntities == null)
            {
                return;
            }

            // Copies the category filter's selection into the filter view model before the
            // annotation query, which reads CategoryFilter.SelectedCategories.
            FilterViewModel.SelectedCategories = CategoryFilter.SelectedCategories;
            var annotations = UpdateAnnotations(selectedEntities);
            RebuildViewModelList(annotations);
        }

        private void RebuildViewModelList(IEnumerable<Api.Annotation> annotations)
        {

            // Flag stays set while rows are cleared and re-added; it is reset at the end of the
            // method.
            AnnotationsInRebuild = true;

            AnnotationViewModelsClear();
            // Row ids restart with each rebuild, so NextRowId numbers the new rows from the start
            // again.
            ResetRowId();

            // convert the annotation elements to annotation viewmodel
            foreach (var item in annotations.AsParallel()
                .WithDegreeOfParallelism(4)
                .OrderBy(p => p.StartDate))
            {
                var annotationViewModel = new AnnotationViewModel(item)
                {
                    RowId = NextRowId(AnnotationViewModels),
                    AnnotationTypes = AnnotationTypes,
                    AnnotationPriorities = AnnotationPriorities,
                    AnnotationStatuses = AnnotationStatuses
                };

                // Color is applied once per row at build time using the current ColoredProperty.
                if (IsColorCodingEnabled)
                    annotationViewModel.ApplyColor(ColoredProperty);

                AnnotationViewModelsAdd(annotationViewModel);
            }

            AnnotationsInRebuild = false;
        }

        /// <summary>
        /// Empty override, so annotation change events cause no work in this view model.
        /// </summary>
        protected override void AnnotationChanged(object sender, EventArgs eventArgs)
        {
        }

        /**
         *  Event Handler
         *********************************************************************/
        private void HandleEntitySelection(EntitySelectorViewModel viewModel)
        {
            // Identifier list is updated before reloading, because the reload reads that list to
            // resolve entities.
            UpdateEntityIdentifiers(viewModel.SelectedEntities, viewModel.SelectedCategories);
            UpdateAnnotationCollection();
        }

        private void HandleOpenEntitySelection(EntitySelectorViewModel viewModel)
        {
            // Clears the selector first so the selections assigned below replace its earlier state
            // instead of adding to it.
            viewModel.ClearSelection();

            // Identifiers without an entity name are category-only, and the current-entity marker
            // falls in this group.
            var uiEntities = EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();

            var checkedEntities = EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(uiEntities).ToList();

            // The current-entity marker is passed back as a category named "Current" with its
            // category type; other category identifiers keep their own value name.
            viewModel.SelectedCategories = uiEntities.Select(xm => xm.IsCurrentEntity ? Tuple.Create("Current", xm.CategoryType) : Tuple.Create(xm.CategoryValueName, xm.CategoryType)).ToList();
            viewModel.SelectedEntities = checkedEntities.Select(xt => xt.EntityIdentifier).ToList();
        }

        #region Commmand related code

        public void HandleAddAnnotation()
        {
            var currentEntity = WorkspaceService.GetCurrentEntity();
            if (currentEntity == null)
                return;

            // An entity without a Target gets an error dialog instead of an annotation; no current
            // entity at all returns silently.
            if (currentEntity.Target == null)
            {
                MessageBox.Show("Error: current entity is not a defined entity.\n", "Add annotation", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            try
            {
                // Defaults are the type, priority and status with the lowest id; an empty service
                // list yields null for that value.
                var defaultType = OfmServices.AnnotationServicesFacade.AnnotationTypes.OrderBy(x => x.TypeId).FirstOrDefault();
                var defaultPriority =
                    OfmServices.AnnotationServicesFacade.AnnotationPriorities.OrderBy(x => x.PriorityId).FirstOrDefault();
                var defaultStatus = OfmServices.AnnotationServicesFacade.AnnotationStatuses.OrderBy(x => x.StatusId).FirstOrDefault();

                var currentEntityIdentifier = currentEntity.ToEntityIdentifier();

                // Start and end both take the current time, and all text fields start empty.
                AddAnnotation(currentEntityIdentifier.EntityName, currentEntityIdentifier.CategoryValueName, defaultType, defaultPriority,
                    defaultStatus, string.Empty, string.Empty, string.Empty, null, null, string.Empty, DateTime.Now, DateTime.Now);

                // Marks the first row as selected; an exception anywhere in this block is shown in
                // a dialog instead of propagating.
                AnnotationViewModels[0].IsSelected = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to add annotation to current entity.\nError: {0}.", ex.Message), "Add annotation", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }


        public void HandleCopyAnnotations()
        {

            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                return;

            // Selection is captured once with ToList, so the loop works on a fixed set of rows.
            var selectedAnnotationViewModels = AnnotationViewModels.Where(s => s.IsSelected).ToList();
            if (!selectedAnnotationViewModels.Any())
            {
                return;
            }

            try
            {
                // An exception stops the loop; copies made before it stay added.
                foreach (var item in selectedAnnotationViewModels)
                {
                    CopyAnnotation(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to save selected annotation(s).\nError: {0}.", ex.Message), "Save annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public void CopyAnnotation(AnnotationViewModel item)
        {
            // Each lookup matches by display name; with no match the value passed to AddAnnotation
            // is null.
            var annotationType = OfmServices.AnnotationServicesFacade.AnnotationTypes.FirstOrDefault(x => x.TypeName == item.AnnotationTypeName);
            var annotationPriority = OfmServices.AnnotationServicesFacade.AnnotationPriorities.FirstOrDefault(x => x.PriorityName == item.AnnotationPriorityName);
            var annotationStatus = OfmServices.AnnotationServicesFacade.AnnotationStatuses.FirstOrDefault(x => x.StatusName == item.AnnotationStatusName);

            // Copies keep the source row's entity, category, texts, link, recipient and dates.
            AddAnnotation(item.Model.EntityName, item.EntityCategory, annotationType, annotationPriority, annotationStatus,
                item.Comment, item.EntityComment, item.BriefDescription, item.UrlName, item.Url,
                item.Recipient, item.StartDate, item.EndDate);
        }

        public void HandleClearAllSelections()
        {
            foreach (var item in AnnotationViewModels)
                item.IsSelected = false;
        }

        public void HandleDeleteAnnotation()
        {
            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                return;

            var selectedAnnotation = AnnotationViewModels.Where(s => s.IsSelected).ToList();
            if (!selectedAnnotation.Any())
            {
                return;
            }

            // Any answer other than Yes cancels, including closing the dialog.
            if (MessageBox.Show("This will DELETE the selected annotation(s). \nDo you want to proceed?", "Confirm deletion", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                return;

            try
            {
                // A failure stops the loop; rows already deleted stay deleted.
                foreach (var item in selectedAnnotation)
                {
                    DeleteAnnotation(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to delete selected annotation(s).\nError: {0}.", ex.Message), "Delete annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public void HandleSaveAnnotation(bool selectedOnly)
        {
            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                return;

            // True saves only selected rows; false saves every row currently in the list.
            var selectedAnnotation = selectedOnly
                ? AnnotationViewModels.Where(s => s.IsSelected).ToList()
                : AnnotationViewModels.ToList();

            if (!selectedAnnotation.Any())
            {
                return;
            }

            try
            {
                foreach (var item in selectedAnnotation)
                {
                    SaveAnnontation(item);
                    // Each row is deselected right after its own save, so after a failure only the
                    // rows already saved are cleared.
                    item.IsSelected = false;
                }

                // Reports the number of rows attempted, shown only when no save threw.
                MessageBox.Show(selectedAnnotation.Count + " annotations have been successfully updated in database.", "Save annotation(s)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to save selected annotation(s).\nError: {0}.", ex.Message), "Save annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public void HandleDeleteFromList()
        {
            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
                return;

            var selectedAnnotation = AnnotationViewModels.Where(s => s.IsSelected);
            // Materialized before the loop because DeleteAnnotationFromList removes from
            // AnnotationViewModels, which the lazy Where query would otherwise still be
            // enumerating.
            var selectedAnnotations = selectedAnnotation as IList<AnnotationViewModel> ?? selectedAnnotation.ToList();

            if (!selectedAnnotations.Any())
            {
                return;
            }

            try
            {
                foreach (var item in selectedAnnotations)
                {
                    DeleteAnnotationFromList(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to delete selected annotation(s).\nError: {0}.", ex.Message), "Delete annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public void DeleteAnnotationFromList(AnnotationViewModel annotationViewModel)
        {
            // Checks read-only itself, so direct calls are blocked too, and that check comes
            // before the null argument check.
            if (AnnotationService.IsAnnotationReadOnly)
                return;

            if (annotationViewModel == null)
                throw new ArgumentNullException("annotationViewModel");

            var index = AnnotationViewModels.IndexOf(annotationViewModel);
            // A row not in the list is ignored; only the row is removed, and no service delete
            // call is made.
            if (index >= 0)
                AnnotationViewModels.RemoveAt(index);

            // Row count can reach zero here, so CanSaveAll may change.
            OnPropertyChanged("CanSaveAll");
        }

        #endregion Commmand related code

        #region Data Access related code

        /// <summary>
        /// Build Annotation Collection from the Entity Collection
        /// </summary>
        /// <param name="entityCollection"></param>
        /// <returns></returns>
        public IEnumerable<Api.Annotation> UpdateAnnotations(IEnumerable<Entity> entityCollection)
        {
            IEnumerable<Api.Annotation> annotations;

            var filteredCategories = CategoryFilter.SelectedCategories;

            // Related mode queries the selected entities plus their related children; Union drops
            // duplicates, so an entity that is also a child of another selected entity is queried
            // once.
            if (ShowRelatedEntities)
            {
                var entities = GetRelatedEntities(entityCollection, filteredCategories).Union(entityCollection);
                annotations = AnnotationService.GetAnnotations(DateTime.MinValue, DateTime.MaxValue, entities);
                return annotations;
            }

            // An empty entity set skips the service call and starts from an empty list.
            annotations = !entityCollection.Any()
                ? new List<Api.Annotation>()
                : AnnotationService.GetAnnotations(DateTime.MinValue, DateTime.MaxValue, entityCollection);

            // With category filters set, annotations attached at category level are merged in by
            // id, with entity annotations taking precedence.
            if (filteredCategories.Any())
            {
                // in a category concept, but it has entity direct annotations
                var itemsHaveEntityDirectAnnotations = AnnotationService.GetAnnotations(DateTime.MinValue, DateTime.MaxValue, filteredCategories);
                annotations = Joins(annotations, itemsHaveEntityDirectAnnotations);
            }
            return annotations;
        }

        /// <summary>
        /// Expand the annotation set from the selected entity to also include the related  
        /// child entities in the filtered TypeId categories
        /// </summary>
        /// <param name="entities">selected entities</param>
        /// <param name="filteredCategories">categoryType in context to filter</param>
        /// <returns></returns>
        public IList<Entity> GetRelatedEntities(IEnumerable<Entity> entities, IList<string> filteredCategories)
        {
            var relatedEntities = new HashSet<Entity>();
            // Every selected entity is expanded once per filtered category; with no filtered
            // categories the result is empty and only the selected entities remain after the
            // Union.
            foreach (var selectedEntity in entities)
            {
                // choose selected category or go to next level if none selected (could be a more complex filter)
                foreach (var filteredCategoryValueName in filteredCategories)
                {
                    var filterType = WorkspaceService.GetCategoryFilterType(filteredCategoryValueName);
                    var children = WorkspaceService.GetRelatedEntities(selectedEntity, filterType, filteredCategoryValueName, false);
                    // HashSet keeps each related entity once even when several selected entities
                    // or categories return it.
                    foreach (var child in children) { relatedEntities.Add(child); }
                }

            }

            return relatedEntities.ToList();
        }


        public void SaveAnnontation(AnnotationViewModel annotationViewModel)
        {
            // Only pushes the row's values into its model through UpdateModel; row selection is
            // handled by the caller.
            annotationViewModel.UpdateModel();
        }

        #endregion Data Access related code
        #region EntityCount related Code
        public int AddEntityCount
        {
            get { return _addEntityCount; }
            set
            {
                _addEntityCount = value;
                OnPropertyChanged("AddEntityCount");
            }
        }

        /// <summary>
        /// Set by GetSelectedEntities on every annotation reload; raises its change on every set,
        /// even when the value is unchanged.
        /// </summary>
        public int EditEntityCount
        {
            get { return _editEntityCount; }
            set
            {
                _editEntityCount = value;
                OnPropertyChanged("EditEntityCount");
            }
        }
        #endregion

        #region Merging Annotations

        /// <summary>
        /// Join two annotation collection and removes the dupilcations 
        /// </summary>
        /// <param name="primaryCollection">collection that is preferred</param>
        /// <param name="secondaryCollection"></param>
        /// <returns></returns>
        private IEnumerable<Api.Annotation> Joins(IEnumerable<Api.Annotation> primaryCollection, IEnumerable<Api.Annotation> secondaryCollection)
        {
            // Both inputs are materialized once so the checks and the loop below don't enumerate
            // the sources again.
            var entityAnnotations = primaryCollection.ToList();
            var categoryAnnotations = secondaryCollection.ToList();
            // If either side is empty the other list is returned as is, without a dictionary.
            if (!categoryAnnotations.Any())
                return entityAnnotations;
            if (!entityAnnotations.Any())
                return categoryAnnotations;

            // Annotation ids must be unique within the primary collection, or ToDictionary throws;
            // ids repeated only in the secondary collection are skipped by the check below.
            var entityAnnotationsDictionary = entityAnnotations.ToDictionary(a => a.AnnotationId, a => a);

            foreach (var item in categoryAnnotations)
            {
                // Primary entries win on id collisions: primary ids 1 and 2 plus secondary ids 2
                // and 3 yield ids 1, 2 and 3, with id 2 taken from the primary.
                if (!entityAnnotationsDictionary.ContainsKey(item.AnnotationId))
                    entityAnnotationsDictionary.Add(item.AnnotationId, item);
            }
            return entityAnnotationsDictionary.Values.ToList();
        }

        #endregion

        #region Dock controls
        // remove selected 
        public void RemoveSelectedDockControl(object parameter)
        {
            // Anything other than a ContentPane is ignored, matching CanRemoveSelectedDockControl.
            var ctrl = parameter as ContentPane;
            if (ctrl == null)
                return;

            // for the docking pane to be removed(or closed), we need to raise a 'remove' event. 
            var k = Key.Delete;

            var target = ctrl;
            var routedEvent = Keyboard.KeyDownEvent;
            // Panes not connected to a presentation source get no event, because KeyEventArgs
            // needs a source.
            var presentationSource = PresentationSource.FromVisual(target);
            if (null != presentationSource)
            {
                // Builds a Delete key press on the primary keyboard with timestamp 0 and raises it
                // as KeyDown directly on the pane, so the pane's key handlers run as if Delete had
                // been pressed.
                var args = new KeyEventArgs(Keyboard.PrimaryDevice, presentationSource, 0, k)
                {
                    RoutedEvent = routedEvent
                };
                target.RaiseEvent(args);
            }
        }

        public bool CanRemoveSelectedDockControl(object parameter)
        {
            // Enables the remove action only for docking content panes, the only type
            // RemoveSelectedDockControl acts on.
            return parameter is ContentPane;
        }
        #endregion Dock controls
    }
}
