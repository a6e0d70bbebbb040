/*
 * Backs a grid of type well results: it loads results from the result cache into one row view
 * model each and keeps those rows in step with the add, remove and replace notifications the
 * plugin manager facade raises. Commands turn user actions into import, export, add, delete, save
 * and refresh calls on that facade. Rows reach the facade only through these calls and come back
 * through its notifications; import and delete never add or remove rows directly. Each row's
 * PropertyChanged is hooked while the row is in the collection, so a "ModelUpdated" change
 * recomputes CanSaveAll. Metadata drop-down lists and comment titles are filled from workspace and
 * plugin services, and the facade's read-only forecast flag gates editing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Infragistics.Windows.DockManager;
using Microsoft.Win32;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWellManager.Models;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.ViewModels
{
    /// <summary>
    /// Holds the row collection, selection and save flags and the metadata lists, while the
    /// injected model stores the filter, metadata, identifiers and column filter string.
    /// </summary>
    public class TypeWellManagerViewModel : ViewModelBase, ISupportCommanding, IDisposable
    {
        /// <summary>
        /// Backing field for FilterViewModel; its setter moves the PropertyChanged subscription
        /// from the old filter model to the new one.
        /// </summary>
        private TypeWellFilterViewModel _filterViewModelBackingField;
        private readonly TypeWellManagerModel _model;
        private bool _disposed;
        private TypeWellMetaDataViewModel _metaDataViewModel;
        private int _editTypeWellCount;
        private bool _allMembersSelected;
        private bool _hasSelection;
        /// <summary>
        /// True while at least one row reports ModelUpdated; recomputed on each row's ModelUpdated
        /// change and reset to false at the end of every save pass, failed saves included.
        /// </summary>
        private bool _canSaveAll;
        private bool _isFilterRecordVisible;
        private bool _isColumnEditorVisible;
        private bool _isAddNewTypeWellDialogVisible;
        /// <summary>
        /// Static and shared by all instances; ApplyColor and ClearColor act only on property names
        /// found in this set.
        /// </summary>
        private static readonly HashSet<string> ColorSupportedProperties = new HashSet<string>();

        #region #Commands

        public ICommand ImportTypeWellsCommand { get; private set; }

        public ICommand ExportTypeWellsCommand { get; private set; }

        public ICommand EditTypeWellsCommand { get; private set; }

        public ICommand OpenEditTypeWellsCommand { get; private set; }

        public ICommand AddTypeWellCommand { get; private set; }

        public ICommand DeleteTypeWellsCommand { get; private set; }

        public ICommand SaveSelectedTypeWellsCommand { get; private set; }

        public ICommand SaveAllTypeWellsCommand { get; private set; }

        public ICommand ClearAllSelectionCommand { get; private set; }

        public ICommand SelectAllSelectionCommand { get; private set; }

        public ICommand RefreshTypeWellsCommand { get; private set; }

        /// <summary>
        /// True only between the clear and the last add inside RebuildViewModelList, so code
        /// reacting to row changes can tell a bulk reload from a single change.
        /// </summary>
        public bool TypeWellResultsInRebuild = false;

        #endregion #Commands

        #region #PluginReference

        /// <summary>
        /// The grid's rows; all adds, removes, replacements and clears go through the helper
        /// methods below, which pair hooking and unhooking of
        /// TypeWellResultViewModelOnPropertyChanged.
        /// </summary>
        internal readonly ObservableCollection<TypeWellResultViewModel> _typeWellResultViewModels =
            new ItemViewModelCollection<TypeWellResultViewModel>();

        #endregion #PluginReference

        private CategoryFilterListViewModel _categoryFilterListViewModel;

        /// <summary>
        /// Read once from the facade when the instance is built and refreshed on
        /// DeclineRateTypeChanged; every new row view model is given this value.
        /// </summary>
        private DeclineRateFormat rateFormat = OfmServices.PluginManagerFacade.GetDeclineRateType();


        public TypeWellManagerViewModel(TypeWellManagerModel model)
        {
            _model = model;
            // Goes through the property setter so the filter model's PropertyChanged is hooked
            // before any rows exist.
            FilterViewModel = new TypeWellFilterViewModel(model.FilterModel);


            CommandStrip = new TypeWellManagerCommandStripViewModel(this);

            // Rows are loaded before metadata; InitializeMetaData passes refreshMetaData as false,
            // so it does not walk the rows at that point.
            UpdateTypeWellCollection();
            InitializeMetaData();
            InitializeCommand();

            // These two subscriptions and the two made in InitializeMetaData let the facade reach
            // this instance until Dispose removes all four.
            PluginManagerService.TypeWellResultsCollectionChanged += PluginManagerFacade_TypeWellResultCollectionChanged;
            PluginManagerService.DeclineRateTypeChanged += PluginManagerFacade_DeclineRateTypeChanged;
        }

        /// <summary>
        /// Re-reads the format and pushes it into every existing row; rows created later take it
        /// from the rateFormat field.
        /// </summary>
        private void PluginManagerFacade_DeclineRateTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            rateFormat = PluginManagerService.GetDeclineRateType();
            foreach (var typeWellResultViewModel in _typeWellResultViewModels)
            {
                typeWellResultViewModel.RateFormat = rateFormat;
            }
        }

        /// <summary>
        /// Reads only the first item of NewItems or OldItems, so a notification carrying several
        /// items acts on the first one alone; Move and Reset actions are ignored.
        /// </summary>
        private void PluginManagerFacade_TypeWellResultCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                {
                    // Items that are not TypeWellResult are skipped. The new row goes to index 0
                    // so it shows first, and unlike rows made by RebuildViewModelList it gets no
                    // RowId here.
                    if (e.NewItems[0] is TypeWellResult item)
                    {
                        var oneResult = new TypeWellResultViewModel(item) { RateFormat = rateFormat };
                        TypeWellResultViewModelsAdd(oneResult, true);
                    }

                    break;
                }

                case NotifyCollectionChangedAction.Remove:
                {
                    // Remove notifications carry a TypeWellIdentifier, not a result, and the row
                    // is found by that identifier.
                    if (e.OldItems[0] is TypeWellIdentifier identifier)
                        TypeWellResultViewModelsRemove(identifier);
                    break;
                }

                case NotifyCollectionChangedAction.Replace:
                {
                    // Replace notifications carry the new result in NewItems and the identifier it
                    // had before in OldItems.
                    UpdateResult(e.NewItems[0] as TypeWellResult, e.OldItems[0] as TypeWellIdentifier);
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the row by the old identifier first so a renamed result still replaces its row;
        /// otherwise it falls back to the new identifier, and if neither matches nothing changes.
        /// Example: a row at index 3 with Name "A" renamed to "B" is matched by the old identifier,
        /// and index 3 gets a fresh row built from result "B". Identifiers are compared with ==.
        /// </summary>
        protected void UpdateResult(TypeWellResult newResult, TypeWellIdentifier oldIdentifier)
        {
            var index = TypeWellResultViewModels.ToList().FindIndex(x => x.Model.Identifier == oldIdentifier);
            if (index > -1)
            {
                ReplaceRow(index, new TypeWellResultViewModel(newResult) { RateFormat = rateFormat });

                return;
            }

            var index2 = TypeWellResultViewModels.ToList().FindIndex(x => x.Model.Identifier == newResult.Identifier);
            if (index2 > -1)
            {
                ReplaceRow(index2, new TypeWellResultViewModel(newResult) { RateFormat = rateFormat });
            }
        }

        /// <summary>
        /// Moves the handler from the outgoing row to the incoming one before the swap, so the old
        /// row no longer updates CanSaveAll and the new row does; assigning through the indexer
        /// makes the collection raise a Replace notification for the grid.
        /// </summary>
        private void ReplaceRow(int index, TypeWellResultViewModel row)
        {
            TypeWellResultViewModels[index].PropertyChanged -= TypeWellResultViewModelOnPropertyChanged;
            row.PropertyChanged += TypeWellResultViewModelOnPropertyChanged;
            TypeWellResultViewModels[index] = row;
        }

        public bool IsDisposed
        {
            get { return _disposed; }
        }

        public ICommandStrip CommandStrip { get; protected set; }

        /// <summary>
        /// Duplicate check by Equals on identifiers. A non-null except is excluded by reference, so
        /// a row being edited does not match itself: with rows A and B, IsRecordExists(A's
        /// identifier, rowA) is false while IsRecordExists(A's identifier, null) is true.
        /// </summary>
        public bool IsRecordExists(TypeWellIdentifier identifier, TypeWellResultViewModel except)
        {
            return except != null
                ? _typeWellResultViewModels.Where(x => x != except).Any(x1 => x1.Model.Identifier.Equals(identifier))
                : _typeWellResultViewModels.Any(x1 => x1.Model.Identifier.Equals(identifier));
        }

        public TypeWellFilterViewModel FilterViewModel
        {
            get { return _filterViewModelBackingField; }
            set
            {
                // A null value is allowed on either side; the old filter model is unhooked before
                // the field changes so no stale handler stays behind.
                if (_filterViewModelBackingField != null)
                    _filterViewModelBackingField.Model.PropertyChanged -= FilterViewModelBackingFieldOnPropertyChanged;

                _filterViewModelBackingField = value;

                if (_filterViewModelBackingField != null)
                    _filterViewModelBackingField.Model.PropertyChanged += FilterViewModelBackingFieldOnPropertyChanged;

                OnPropertyChanged("FilterViewModel");
            }
        }

        private void FilterViewModelBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the ShowComment change is acted on; it copies the current value into every row
            // so all comment columns show or hide together.
            if (e.PropertyName == "ShowComment")
            {
                foreach (var item in _typeWellResultViewModels)
                {
                    item.ShowComments = AllCommentsVisible;
                }
            }
        }

        public bool AllCommentsVisible
        {
            // Reads and writes go straight to the filter view model; this class raises no change
            // notification for this property itself.
            get { return FilterViewModel.ShowComment; }

            set
            {
                FilterViewModel.ShowComment = value;
            }
        }

        protected void InitializeCommand()
        {
            ImportTypeWellsCommand = new RelayCommand(x => HandleImportTypeWellResult());


            ExportTypeWellsCommand = new RelayCommand(x => HandleExportTypeWellResult());

            AddTypeWellCommand = new RelayCommand(x => HandleAddTypeWellResult());
            DeleteTypeWellsCommand = new RelayCommand(x => HandleDeleteTypeWellResult());


            SaveAllTypeWellsCommand = new RelayCommand(x => HandleSaveTypeWells());

            ClearAllSelectionCommand = new RelayCommand(x => HandleClearAllSelections());
            SelectAllSelectionCommand = new RelayCommand(x => HandleSelectAllSelections());

            // Saving is offered only when CanSaveAll is true, which it never is for a read-only
            // forecast. Answering No still reloads, and because rows are rebuilt from the cache,
            // unsaved row edits are dropped.
            RefreshTypeWellsCommand = new RelayCommand(x =>
            {
                if (CanSaveAll && MessageBox.Show("Save changes before refresh?",
                        "Confirm save", MessageBoxButton.YesNo, MessageBoxImage.Warning) ==
                    MessageBoxResult.Yes)
                {
                    HandleSaveTypeWells();
                }
                UpdateTypeWellCollection();
            });
        }

        public TypeWellMetaDataViewModel MetaDataViewModel
        {
            get { return _metaDataViewModel; }
            set
            {
                _metaDataViewModel = value;
                OnPropertyChanged("MetaDataViewModel");
            }
        }

        public OfmList<TypeWellIdentifier> TypeWellIdentifiers
        {
            // Stored in the model, not in this view model.
            get { return _model.TypeWellIdentifiers; }
            set
            {
                _model.TypeWellIdentifiers = value;
                OnPropertyChanged("TypeWellIdentifiers");
            }
        }


        public int EditTypeWellCount
        {
            get { return _editTypeWellCount; }
            set
            {
                _editTypeWellCount = value;
                OnPropertyChanged("EditTypeWellCount");
            }
        }

        public bool IsLocked { get; set; }
        private bool _isEditButtonEnabled = true;
        public bool IsEditButtonEnabled
        {
            // The facade's read-only flag overrides the stored value on every read; a change in
            // that flag is not announced by this class.
            get
            {
                if (PluginManagerService.IsForecastReadOnly)
                {
                    return false;
                }
                return _isEditButtonEnabled;
            }
            set
            {
                // Skips the notification when the value is unchanged.
                if (_isEditButtonEnabled == value)
                    return;
                _isEditButtonEnabled = value;
                OnPropertyChanged("IsEditButtonEnabled");
            }
        }

        public bool AllMembersSelected
        {
            get { return _allMembersSelected; }
            // Pushes the value into every row's IsSelected. Selecting or clearing single rows does
            // not update this flag.
            set
            {
                _allMembersSelected = value;
                foreach (var item in TypeWellResultViewModels)
                {
                    item.IsSelected = value;
                }
                OnPropertyChanged("AllMembersSelected");
            }
        }

        public bool HasSelection
        {
            get { return _hasSelection; }

            set
            {
                // The dependent Can* properties all read _hasSelection, so they are announced
                // again every time this is set.
                Set(ref _hasSelection, value);
                OnPropertyChanged("CanDelete");
                OnPropertyChanged("CanSave");
                OnPropertyChanged("CanExport");
                OnPropertyChanged("CanClearAll");
            }
        }

        /// <summary>
        /// CanSave, CanDelete and CanExport share one rule: false for a read-only forecast,
        /// otherwise whether any row is selected.
        /// </summary>
        public bool CanSave
        {
            get
            {
                if (PluginManagerService.IsForecastReadOnly)
                {
                    return false;
                }
                return _hasSelection;
            }
        }

        public bool CanSaveAll
        {
            get
            {
                if (PluginManagerService.IsForecastReadOnly)
                {
                    return false;
                }
                // The read-only check comes first so a read-only forecast never offers saving even
                // when rows are modified.
                return _canSaveAll;
            }

            set { Set(ref _canSaveAll, value); }
        }

        public bool CanDelete
        {
            get
            {
                if (PluginManagerService.IsForecastReadOnly)
                {
                    return false;
                }

                return _hasSelection;
            }
        }

        public bool CanExport
        {
            get
            {
                if (PluginManagerService.IsForecastReadOnly)
                {
                    return false;
                }

                return _hasSelection;
            }
        }

        public bool CanClearAll
        {
            get
            {
                // Needs at least one row and a selection; unlike the other Can* properties it is
                // not gated by the read-only flag.
                if (_typeWellResultViewModels == null)
                {
                    return false;
                }

                return _typeWellResultViewModels.Count != 0 && _hasSelection;
            }
        }

        public bool CanImport
        {
            get
            {
                // Import does not depend on the selection, only on the forecast being writable.
                return !PluginManagerService.IsForecastReadOnly;
            }
        }

        public bool IsFilterRecordVisible
        {
            get { return _isFilterRecordVisible; }
            set
            {
                _isFilterRecordVisible = value;
                OnPropertyChanged("IsFilterRecordVisible");
            }
        }

        public bool IsColumnEditorVisible
        {
            get { return _isColumnEditorVisible; }
            set
            {
                _isColumnEditorVisible = value;
                OnPropertyChanged("IsColumnEditorVisible");
            }
        }

        public bool IsAddNewTypeWellDialogVisible
        {
            get { return _isAddNewTypeWellDialogVisible; }
            set
            {
                _isAddNewTypeWellDialogVisible = value;
                OnPropertyChanged("IsAddNewTypeWellDialogVisible");
            }
        }

        public void UpdateTypeWellCollection()
        {
            // The cache is reinitialized before its results are read, and the rows are then
            // rebuilt from those results.
            var typeWellResults = UpdateTypeWellResults();
            RebuildViewModelList(typeWellResults);
        }

        private void InitializeMetaData()
        {
            // Assigned to the field directly, skipping the MetaDataViewModel setter, so no change
            // notification is raised during construction.
            _metaDataViewModel = new TypeWellMetaDataViewModel(_model.MetaData);
            UpdateMetaDataTitle();
            UpdateMetaDataItemList(false);

            // Comment renames refresh the titles; changes to comment value collections refresh the
            // matching drop-down lists.
            PluginManagerService.TypeWellCommentsCollectionChanged += TypeWellCommentsCollectionChanged;
            PluginManagerService.TypeWellCommentsNameChanged += TypeWellCommentsNameChanged;
        }

        /// <summary>
        /// For each of the eight comment slots, looks up a display name by the slot's Name and
        /// keeps the current title when the facade returns null. Example: if the display name for
        /// slot 3 is "Basin", TypeWellComments3.Title becomes "Basin"; with no display name it
        /// stays as it was.
        /// </summary>
        private void UpdateMetaDataTitle()
        {
            _metaDataViewModel.TypeWellComments1.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments1.Name) ??
                _metaDataViewModel.TypeWellComments1.Title;
            _metaDataViewModel.TypeWellComments2.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments2.Name) ??
                _metaDataViewModel.TypeWellComments2.Title;
            _metaDataViewModel.TypeWellComments3.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments3.Name) ??
                _metaDataViewModel.TypeWellComments3.Title;
            _metaDataViewModel.TypeWellComments4.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments4.Name) ??
                _metaDataViewModel.TypeWellComments4.Title;
            _metaDataViewModel.TypeWellComments5.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments5.Name) ??
                _metaDataViewModel.TypeWellComments5.Title;
            _metaDataViewModel.TypeWellComments6.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments6.Name) ??
                _metaDataViewModel.TypeWellComments6.Title;
            _metaDataViewModel.TypeWellComments7.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments7.Name) ??
                _metaDataViewModel.TypeWellComments7.Title;
            _metaDataViewModel.TypeWellComments8.Title =
                PluginManagerService.GetTypeWellCommentDisplayName(_metaDataViewModel.TypeWellComments8.Name) ??
                _metaDataViewModel.TypeWellComments8.Title;
        }

        private void UpdateMetaDataItemList(bool refreshMetaData)
        {
            // Category and normalization lists are filled only when a workspace facade exists; the
            // version and comment lists below are refreshed either way.
            if (OfmServices.WorkspaceFacade != null)
            {
                _metaDataViewModel.Category.ValueList =
                    new ObservableCollection<string>(OfmServices.WorkspaceFacade.GetCategories());

                // An empty category defaults to the first category in the list, or to an empty
                // string when there are none.
                if (string.IsNullOrEmpty(_metaDataViewModel.Category.Value))
                {
                    MetaDataViewModel.Category.Value = _metaDataViewModel.Category.ValueList.Any()
                        ? _metaDataViewModel.Category.ValueList.FirstOrDefault()
                        : string.Empty;
                }

                // "None" always comes first, followed by the numeric variable names in the order
                // returned. Example: variables Oil and Gas give ["None", "Oil", "Gas"].
                var normalizationlist = new ObservableCollection<string> { "None" };

                var variabeNames = OfmServices.WorkspaceFacade.GetNumericVariables().Select(x => x.Name).ToList();

                foreach (var item in variabeNames)
                {
                    normalizationlist.Add(item);
                }

                _metaDataViewModel.Normalization.ValueList = new ObservableCollection<string>(normalizationlist);
            }

            // Only Version and comment slots 5 to 8 have value lists; slots 1 to 4 get titles
            // only.
            UpdateMetaDataItemList(_metaDataViewModel.Version.Name, refreshMetaData);

            UpdateMetaDataItemList(_metaDataViewModel.TypeWellComments5.Name, refreshMetaData);
            UpdateMetaDataItemList(_metaDataViewModel.TypeWellComments6.Name, refreshMetaData);
            UpdateMetaDataItemList(_metaDataViewModel.TypeWellComments7.Name, refreshMetaData);
            UpdateMetaDataItemList(_metaDataViewModel.TypeWellComments8.Name, refreshMetaData);
        }

        /// <summary>
        /// Matches the item's Name against fixed literals, so an item whose Name differs from
        /// "Version" or "Comments5" to "Comments8" gets no list, and any other name does nothing.
        /// Each list is rebuilt from the facade with an empty string inserted at index 0 as the
        /// blank choice.
        /// </summary>
        private void UpdateMetaDataItemList(string commentName, bool refreshMetaData = false)
        {
            switch (commentName)
            {
                case "Version":
                {
                    _metaDataViewModel.Version.ValueList =
                        new ObservableCollection<string>(OfmServices.PluginManagerFacade.GetTypeWellCommentItems(
                            _metaDataViewModel.Version.Name));

                    _metaDataViewModel.Version.ValueList.Insert(0, string.Empty);

                    // When refreshing, any row whose value is no longer in the rebuilt list is
                    // reset to empty. Example: list ["", "V1", "V2"] and a row with Version "V3"
                    // leaves that row's Version as "".
                    if (refreshMetaData)
                    {
                        foreach (var typeWellResult in TypeWellResultViewModels)
                        {
                            if (_metaDataViewModel.Version.ValueList.All(x => x != typeWellResult.Version))
                            {
                                typeWellResult.Version = string.Empty;
                            }
                        }
                    }

                    break;
                }

                case "Comments5":
                {
                    _metaDataViewModel.TypeWellComments5.ValueList =
                        new ObservableCollection<string>(OfmServices.PluginManagerFacade.GetTypeWellCommentItems(
                            _metaDataViewModel.TypeWellComments5.Name));

                    _metaDataViewModel.TypeWellComments5.ValueList.Insert(0, string.Empty);

                    if (refreshMetaData)
                    {
                        // Comment columns 5 to 8 iterate over a copy of the rows while clearing
                        // values.
                        foreach (var typeWellResult in TypeWellResultViewModels.ToList())
                        {
                            if (_metaDataViewModel.TypeWellComments5.ValueList.All(x => x != typeWellResult.Comments5))
                            {
                                typeWellResult.Comments5 = string.Empty;
                            }
                        }
                    }

                    break;
                }

                case "Comments6":
                {
                    _metaDataViewModel.TypeWellComments6.ValueList =
                        new ObservableCollection<string>(OfmServices.PluginManagerFacade.GetTypeWellCommentItems(
                            _metaDataViewModel.TypeWellComments6.Name));

                    _metaDataViewModel.TypeWellComments6.ValueList.Insert(0, string.Empty);

                    if (refreshMetaData)
                    {
                        foreach (var typeWellResult in TypeWellResultViewModels.ToList())
                        {
                            if (_metaDataViewModel.TypeWellComments6.ValueList.All(x => x != typeWellResult.Comments6))
                            {
                                typeWellResult.Comments6 = string.Empty;
                            }
                        }
                    }

                    break;
                }
                case "Comments7":
                {
                    _metaDataViewModel.TypeWellComments7.ValueList =
                        new ObservableCollection<string>(OfmServices.PluginManagerFacade.GetTypeWellCommentItems(
                            _metaDataViewModel.TypeWellComments7.Name));

                    _metaDataViewModel.TypeWellComments7.ValueList.Insert(0, string.Empty);

                    if (refreshMetaData)
                    {
                        foreach (var typeWellResult in TypeWellResultViewModels.ToList())
                        {
                            if (_metaDataViewModel.TypeWellComments7.ValueList.All(x => x != typeWellResult.Comments7))
                            {
                                typeWellResult.Comments7 = string.Empty;
                            }
                        }
                    }

                    break;
                }
                case "Comments8":
                {
                    _metaDataViewModel.TypeWellComments8.ValueList =
                        new ObservableCollection<string>(OfmServices.PluginManagerFacade.GetTypeWellCommentItems(
                            _metaDataViewModel.TypeWellComments8.Name));

                    _metaDataViewModel.TypeWellComments8.ValueList.Insert(0, string.Empty);

                    if (refreshMetaData)
                    {
                        foreach (var typeWellResult in TypeWellResultViewModels.ToList())
                        {
                            if (_metaDataViewModel.TypeWellComments8.ValueList.All(x => x != typeWellResult.Comments8))
                            {
                                typeWellResult.Comments8 = string.Empty;
                            }
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Only titles change on a rename; value lists and row values stay as they are.
        /// </summary>
        private void TypeWellCommentsNameChanged(object sender, EventArgs e)
        {
            UpdateMetaDataTitle();
        }

        private void TypeWellCommentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // An added comment value only widens the list, so rows are not touched.
                case NotifyCollectionChangedAction.Add:
                {
                    // Item1 of the tuple is the comment column name used to pick the list; Item2
                    // is not read here.
                    var tuple = e.NewItems[0] as Tuple<string, string>;

                    UpdateMetaDataItemList(tuple.Item1);

                    break;
                }
                case NotifyCollectionChangedAction.Remove:
                {
                    // A removed value may still be held by rows, so refreshMetaData is true and
                    // such rows are cleared to empty.
                    var tuple = e.OldItems[0] as Tuple<string, string>;

                    UpdateMetaDataItemList(tuple.Item1, true);

                    break;
                }
            }
        }

        public IEnumerable<TypeWellResult> UpdateTypeWellResults()
        {
            // Works on the shared cache instance, so every caller sees the reinitialized state.
            TypeWellResultCache.Instance.InitializeCache();

            return TypeWellResultCache.Instance.GetTypeWellResults();
        }

        /// <summary>
        /// Unhooks and clears all rows, then adds one row per result in enumeration order with
        /// RowId counting from 1; three results get RowIds 1, 2 and 3.
        /// </summary>
        public void RebuildViewModelList(IEnumerable<TypeWellResult> typeWellResults)
        {
            TypeWellResultsInRebuild = true;
            TypeWellResultViewModelsClear();
            var rowId = 1;
            foreach (var typeWellResult in typeWellResults)
            {
                var twrViewModel = new TypeWellResultViewModel(typeWellResult) { RowId = rowId++, RateFormat = rateFormat };
                TypeWellResultViewModelsAdd(twrViewModel);
            }
            TypeWellResultsInRebuild = false;
        }


        public void HandleImportTypeWellResult()
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog()
            {
                Filter = "Type Well files (*.tpw)|*.tpw|All Files(*.*)|*.*",
                DefaultExt = "tpw",
                AddExtension = true
            };

            var result = openFileDialog.ShowDialog();
            // Returns on Cancel (false) or a closed dialog (null), and on an empty file name.
            if (result != true)
                return;

            if (string.IsNullOrEmpty(openFileDialog.FileName))
                return;

            try
            {
                var typeWellResults = new TypeWellImporter().ImportFromFile(openFileDialog.FileName);

                // A null result from the importer ends the import quietly.
                if (typeWellResults == null)
                    return;

                var failedImports = new StringBuilder();
                foreach (var result1 in typeWellResults)
                {
                    // For each result that already exists, the user confirms replacement; No skips
                    // that result, and Yes removes the local row before adding it again.
                    if (PluginManagerService.TypeWellExists(result1.Identifier))
                    {
                        if (MessageBox.Show(
                                "Type well with Name: " + result1.Identifier.Name +
                                ", Version: " + result1.Identifier.Version +
                                ", Phase: " + result1.Identifier.Phase +
                                ", PType: " + result1.Identifier.PType + " already exists. \nDo you want to replace?",
                                "Confirm replace", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                            continue;

                        TypeWellResultViewModelsRemove(result1.Identifier);
                    }

                    try
                    {
                        // A false return is collected into one summary shown after the loop; an
                        // exception for one result shows an error and the loop goes on with the
                        // next. No row is added here: rows appear only when the facade raises its
                        // collection-changed Add notification.
                        if (!PluginManagerService.AddTypeWellResult(result1))
                        {
                            failedImports.AppendLine("Type well with Name: " + result1.Identifier.Name +
                                                     ", Version: " + result1.Identifier.Version +
                                                     ", Phase: " + result1.Identifier.Phase +
                                                      ", PType: " + result1.Identifier.PType
                                            );

                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: Failed to import selected typewells. \nReason:" + ex.Message,
                        "Import TypeWell",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                if (failedImports.Length > 0)
                {
                    MessageBox.Show(failedImports.ToString(), "Import");
                }
            }
            catch (Exception)
            {
                // Reached when the importer throws or an error escapes the loop; a single generic
                // error dialog is shown.
                OfmServices.MessageBoxService.ShowErrorDialog("Type well import failed!", "Import");
            }
        }

        public bool IsMetricSystem
        {
            get
            {
                // Read on every access from the current workspace; nothing is cached here.
                var ws = OfmServices.WorkspaceFacade.GetCurrentWorkspace();
                return ws.UnitSystem == UnitSystem.Metric;
            }
        }

        public void HandleExportTypeWellResult()
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Type Well files (*.tpw)|*.tpw|" +
                         "Excel Workbook (*.xlsx)|*.xlsx|" +
                         "Excel 97-2003 Wookbook (*.xls)|*.xls|" +
                         "All Files(*.*)|*.*",
                DefaultExt = "tpw",
                AddExtension = true
            };

            var result = saveFileDialog.ShowDialog();
            if (result != true)
                return;

            try
            {
                ITypeWellExporter exporter;
                // GetExtension returns the extension with its leading dot. The switch is
                // case-sensitive, so "report.xlsx" uses the Excel exporter with Format ".xlsx"
                // while "report.XLSX" falls to the default .tpw exporter.
                var format = Path.GetExtension(saveFileDialog.FileName);
                switch (format)
                {
                    case ".tpw":
                        {
                            exporter = new TypeWellExporter();
                            break;
                        }
                    case ".xlsx":
                    case ".xls":
                        {
                            exporter = new TypeWellExcelExporter() { Format = format };
                            break;
                        }
                    default:
                        {
                            exporter = new TypeWellExporter();
                            break;
                        }
                }
                // Only selected rows are exported; with none selected, ExportToFile is still
                // called with no type wells added.
                var selectedItems = TypeWellResultViewModels.Where(x => x.IsSelected);

                foreach (var item in selectedItems)
                {
                    // Each row's full result is fetched from the facade by an identifier built
                    // from the row's fields, and its Entities are copied onto the row before the
                    // row's model goes to the exporter; an unknown identifier leaves Entities
                    // null.
                    var pluginResult = PluginManagerService.GetTypeWellResult(new TypeWellIdentifier()
                    {
                        Name = item.Name,
                        Phase = item.Phase,
                        Version = item.Version,
                        PType = item.PType
                    });

                    item.Entities = pluginResult?.Entities;
                    exporter.AddTypeWell(item.Model);
                }

                exporter.ExportToFile(saveFileDialog.FileName);
            }
            catch (Exception)
            {
                OfmServices.MessageBoxService.ShowErrorDialog("Type well export failed!", "Export");
            }
        }

        /// <summary>
        /// Clearing and selecting all set IsSelected on each row only; AllMembersSelected is not
        /// changed.
        /// </summary>
        public void HandleClearAllSelections()
        {
            foreach (var twr in TypeWellResultViewModels)
            {
                twr.IsSelected = false;
            }
        }

        public void HandleSelectAllSelections()
        {
            foreach (var twr in TypeWellResultViewModels)
            {
                twr.IsSelected = true;
            }
        }

        public void HandleDeleteTypeWellResult()
        {
            if (PluginManagerService.IsForecastReadOnly)
            {
                return;
            }

            // The selection is snapshotted with ToList before any confirmation or delete runs.
            var selected = TypeWellResultViewModels.Where(s => s.IsSelected).ToList();

            if (!selected.Any())
                return;

            if (
                MessageBox.Show("This will DELETE the selected typewell(s). \nDo you want to proceed?",
                    "Confirm deletion", MessageBoxButton.YesNo, MessageBoxImage.Warning) !=
                MessageBoxResult.Yes)
                return;

            try
            {
                var errorMsgBuilder = new StringBuilder();
                foreach (var twResult in selected)
                {
                    // The identifier is rebuilt from the row's current fields. The row is not
                    // removed here; it leaves the grid when the facade raises its Remove
                    // notification.
                    var identifier = new TypeWellIdentifier
                    {
                        Name = twResult.Name,
                        Version = twResult.Version,
                        Phase = twResult.Phase,
                        PType = twResult.PType
                    };

                    DeleteTypeWellResult(identifier, errorMsgBuilder);

                    if (errorMsgBuilder.Length > 0)
                    {
                        MessageBox.Show(errorMsgBuilder.ToString(), "Delete typewell(s)",
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to delete selected typeWell(s).\nError: {0}.", ex.Message), "Delete typewell(s)",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void HandleAddTypeWellResult()
        {
            // Only shows the add dialog; the add itself happens elsewhere.
            IsAddNewTypeWellDialogVisible = true;
        }

        public void HandleSaveTypeWells()
        {
            if (PluginManagerService.IsForecastReadOnly)
            {
                return;
            }

            try
            {
                StringBuilder msg;
                // The count covers successful saves only; failures come back in msg and are listed
                // below the count in the same message.
                var saveCount = SaveTypeWellResult(out msg);
                MessageBox.Show(saveCount + " typewellResults have been successfully updated in database.\n"+ msg, "Save typewell(s)",
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to save typewells!.\nError: {0}.", ex.Message), "Save typewell(s)",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        public int SaveTypeWellResult(out StringBuilder errorMsgBuilder)
        {
            errorMsgBuilder = new StringBuilder();
            int saveCount = 0;

            // Rows are split by whether their identifier changed: those go through
            // UpdateIdentifier and the rest through UpdateModel. Rows without ModelUpdated are
            // skipped. Both lists are taken before any save runs.
            var updatedBothTypeWellResultViewModels =
                TypeWellResultViewModels.Where(a => a.ModelUpdated && a.IdentifierUpdated).ToList();
            var updatedTypeWellResultViewModels =
                TypeWellResultViewModels.Where(a => a.ModelUpdated && !a.IdentifierUpdated).ToList();


            foreach (var typeWellResultViewModel in updatedBothTypeWellResultViewModels)
            {
                if (!typeWellResultViewModel.UpdateIdentifier())
                {
                    errorMsgBuilder.AppendLine(" ** TypeWell - Name: " + typeWellResultViewModel.Name +
                                               ", Version: " + typeWellResultViewModel.Version +
                                               ", Phase: " + typeWellResultViewModel.Phase +
                                                ", PType: " + typeWellResultViewModel.PType + " failed to save!");
                }
                else
                {
                    // Example: three modified rows where one renamed row fails gives a count of 2
                    // and one failure line.
                    saveCount++;
                }
            }

            foreach (var typeWellResultViewModel in updatedTypeWellResultViewModels)
            {
                if (!typeWellResultViewModel.UpdateModel())
                {
                    errorMsgBuilder.AppendLine(" ** TypeWell - Name: " + typeWellResultViewModel.Name +
                                               ", Version: " + typeWellResultViewModel.Version +
                                               ", Phase: " + typeWellResultViewModel.Phase +
                                                ", PType: " + typeWellResultViewModel.PType + " failed to save!");
                }
                else
                {
                    saveCount++;
                }
            }
            CanSaveAll = false;
            return saveCount;
        }

        public void DeleteTypeWellResult(TypeWellIdentifier typeWellIdentifier, StringBuilder errorMsgBuilder)
        {
            if (PluginManagerService.IsForecastReadOnly)
            {
                return;
            }

            // Looks up the row by Name, Version, Phase and PType; if no row matches, the method
            // returns with no error recorded.
            var twrViewModel = TypeWellResultViewModels.FirstOrDefault(x =>
                                x.Name == typeWellIdentifier.Name &&
                                x.Version == typeWellIdentifier.Version && x.Phase == typeWellIdentifier.Phase
                                && x.PType == typeWellIdentifier.PType);

            if (twrViewModel == null)
                return;

            // A false return from the facade appends one line to the shared builder; the caller
            // decides when to show it.
            if (!PluginManagerService.DeleteTypeWellResult(typeWellIdentifier))
            {
                errorMsgBuilder.AppendLine(" ** TypeWell - Name: " + typeWellIdentifier.Name +
                                           ", Version: " + typeWellIdentifier.Version +
                                           ", Phase: " + typeWellIdentifier.Phase +
                                            ", PType: " + typeWellIdentifier.PType + " failed to delete!");
            }
        }

        public void RemoveSelectedDockControl(object parameter)
        {
            // Anything other than a dock content pane is ignored.
            var contentPane = parameter as ContentPane;

            if (contentPane == null)
            {
                return;
            }

            // A pane not connected to a presentation source, for example one not shown, gets no
            // event.
            var p = PresentationSource.FromVisual(contentPane);

            if (p != null)
            {
                // Simulates a Delete key press on the pane: a KeyDown routed event from the
                // primary keyboard with timestamp 0, raised directly on the pane.
                var e = new KeyEventArgs(Keyboard.PrimaryDevice, p,
                    0, Key.Delete) { RoutedEvent = Keyboard.KeyDownEvent };

                contentPane.RaiseEvent(e);
            }
        }

        public bool CanRemoveSelectedDockControl(object parameter)
        {
            // Matches the type check that RemoveSelectedDockControl makes before acting.
            return parameter is ContentPane;
        }

        public string RowFilterString
        {
            // Proxies the filter view model's string and raises no notification of its own;
            // ColumnFilterString below is stored in the model instead.
            get { return FilterViewModel.FilterString; }
            set { FilterViewModel.FilterString = value; }
        }

        public string ColumnFilterString
        {
            get { return _model.FilterString; }
            set
            {
                _model.FilterString = value;
                OnPropertyChanged("ColumnFilterString");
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

        public ObservableCollection<TypeWellResultViewModel> TypeWellResultViewModels
        {
            get { return _typeWellResultViewModels; }
        }

        protected void TypeWellResultViewModelsClear()
        {
            // Handlers are removed before the clear so discarded rows no longer update CanSaveAll.
            foreach (var typeWellResultViewModel in _typeWellResultViewModels)
            {
                typeWellResultViewModel.PropertyChanged -= TypeWellResultViewModelOnPropertyChanged;
            }
            _typeWellResultViewModels.Clear();

            OnPropertyChanged("CanClearAll");
        }

        protected void TypeWellResultViewModelsAdd(TypeWellResultViewModel typeWellResultViewModel, bool addToTop = false)
        {
            // Hooked before the insert so the row's changes count toward CanSaveAll as soon as it
            // is in the collection. addToTop puts the row at index 0.
            typeWellResultViewModel.PropertyChanged += TypeWellResultViewModelOnPropertyChanged;
            if (addToTop)
            {
                _typeWellResultViewModels.Insert(0, typeWellResultViewModel);
            }
            else
            {
                _typeWellResultViewModels.Add(typeWellResultViewModel);
            }
            
            OnPropertyChanged("CanClearAll");
        }

        protected void TypeWellResultViewModelsRemove(TypeWellIdentifier identifier)
        {
            // Identifiers are compared with ==; when nothing matches, only the CanClearAll
            // notification is raised.
            var item = TypeWellResultViewModels.FirstOrDefault(x => x.Model.Identifier == identifier);

            if (item != null)
            {
                item.PropertyChanged -= TypeWellResultViewModelOnPropertyChanged;
                _typeWellResultViewModels.Remove(item);
            }

            OnPropertyChanged("CanClearAll");
        }

        private void TypeWellResultViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ModelUpdated changes matter; CanSaveAll is then recomputed across all rows
            // rather than toggled, so it is true if any row is still modified.
            if (e.PropertyName != "ModelUpdated")
                return;

            CanSaveAll = TypeWellResultViewModels.Any(x => x.ModelUpdated);
        }


        protected IPluginManagerFacade PluginManagerService
        {
            // Read from the static service on every access, never stored.
            get { return OfmServices.PluginManagerFacade; }
        }





        public bool IsColorCodingSupported(string propertyName)
        {
            // A null or empty name throws rather than returning false.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            return ColorSupportedProperties.Contains(propertyName);
        }

        public string ColoredProperty { get; private set; }

        /// <summary>
        /// Applies the color coding.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void ApplyColor(string propertyName)
        {
            // Unsupported names return silently. ColoredProperty is set before the rows are
            // updated; rows added later do not get the color from here.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            if (!IsColorCodingSupported(propertyName))
            {
                return;
            }

            ColoredProperty = propertyName;
            foreach (var typeWellResult in _typeWellResultViewModels)
            {
                typeWellResult.ApplyColor(propertyName);
            }
        }

        /// <summary>
        /// Clears the color coding.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void ClearColor(string propertyName)
        {
            // Does nothing when no property is colored or the name is unsupported. Any supported
            // name clears the coloring, even one other than ColoredProperty, and a null name
            // throws only while coloring is enabled.
            if (!IsColorCodingEnabled || !IsColorCodingSupported(propertyName))
            {
                return;
            }

            ColoredProperty = null;
            foreach (var typeWellResult in _typeWellResultViewModels)
            {
                typeWellResult.ClearColor();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [color coding enabled].
        /// </summary>
        public bool IsColorCodingEnabled
        {
            // Enabled whenever ApplyColor has stored a non-empty property name that ClearColor has
            // not reset to null.
            get { return !string.IsNullOrEmpty(ColoredProperty); }
        }


        public void Dispose()
        {
            // Repeated calls return here, so handlers are detached only once.
            if (_disposed)
                return;

            if (_filterViewModelBackingField != null)
                _filterViewModelBackingField.Model.PropertyChanged -= FilterViewModelBackingFieldOnPropertyChanged;


            // Checked because the service is read from the static each time and may be gone by
            // now.
            if (PluginManagerService != null)
            {
                PluginManagerService.TypeWellCommentsCollectionChanged -= TypeWellCommentsCollectionChanged;
                PluginManagerService.TypeWellCommentsNameChanged -= TypeWellCommentsNameChanged;
                PluginManagerService.DeclineRateTypeChanged -= PluginManagerFacade_DeclineRateTypeChanged;
                PluginManagerService.TypeWellResultsCollectionChanged -= PluginManagerFacade_TypeWellResultCollectionChanged;
                
            }

            // Unhooks every row's handler and empties the collection, which also raises
            // CanClearAll.
            TypeWellResultViewModelsClear();

            _disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
