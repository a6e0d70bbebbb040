/*
 * Backs a type-well picker. It loads type-well results from TypeWellResultCache, wraps each in a
 * selectable item, and builds category filters from the wells' Version, Phase, PType and four
 * comment fields. The constructors create the item commands, and InitializeDataSource must run
 * afterwards to fill TypeWells, build the filter tree and build the lookup from each filter option
 * to its matching wells. Checking an option recalculates the visible wells: options within one
 * category are ORed and the categories are ANDed. The search box text then narrows that set by
 * display name every time TypeWells is read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// View model for selecting type wells, with filter checkboxes and a search box. Selection
    /// state lives in SelectedTypeWells and SelectedFilterOptions, and the visible list lives in
    /// _typewells.
    /// </summary>
    public class TypeWellSelectorViewModel : ViewModelBase
    {
        #region Backing Variables
        /// <summary>
        /// Raw results from the cache, kept so InitializeOptionList can collect the distinct values
        /// for each filter category.
        /// </summary>
        private IEnumerable<TypeWellResult> _typeWellModels;
        /// <summary>
        /// While true, the can-execute predicates of both add/remove commands return false.
        /// StartInternalAction sets it around clears done in code.
        /// </summary>
        private bool _isInternal;
        private bool _isFilterVisible;
        private bool _isTypeWellSelectorVisible;
        private bool _isFilterOrTypeWellVisible;
        /// <summary>
        /// Current candidate list after category filtering, before the search filter. The TypeWells
        /// getter applies the search text and sorting on top of it.
        /// </summary>
        private ObservableCollection<ISelectableItem> _typewells;
        private object tagBackingField;
        private string _filterString;
        private ObservableCollection<ISelectableItem> _selectedTypeWells;
        private IEnumerable<Node<ISelectableItem>> _filterOptions;
        private ObservableCollection<SelectableItemViewModel<Tuple<string, string>>> _selectedFilterOptions;
        #endregion
        
        #region Properties

        public SearchTextBoxViewModel SearchTextBoxViewModel { get; }

        /// <summary>
        /// Maps a (category display name, option value) pair to the wells having that value. The
        /// key has the same shape as each filter item's Model, so the recalculation can look
        /// options up directly.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, List<ISelectableItem>> _identifierToTypePelriTecModelsDict = new Dictionary<Tuple<string, string>, List<ISelectableItem>>();

        //The reason for keeping this dictionary instead of keeping it in the fitlers list is because
        //when the filters gets clicked the filters selectableviewmodel prevents the check mark to be checked
        //while also not being unchecked.
        private Dictionary<Tuple<string, string>, List<string>> _availableOptions = new Dictionary<Tuple<string, string>, List<string>>();

        /// <summary>
        /// Becomes true only when InitializeDataSource gets past the plugin-manager check and
        /// finishes building its lists.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// Stored through the base class's name-keyed GetValue/SetValue, so the string must match
        /// the property name for change notification.
        /// </summary>
        public bool IsSingleSelect
        {
            get { return GetValue<bool>("IsSingleSelect"); }
            set { SetValue(value, "IsSingleSelect"); }
        }

        #endregion

        /// <summary>
        /// Single selection is the default when no flag is given.
        /// </summary>
        public TypeWellSelectorViewModel()
        {
            SearchTextBoxViewModel = new SearchTextBoxViewModel();
            // Relays search-box edits into FilterString, which refreshes the visible list.
            SearchTextBoxViewModel.PropertyChanged += SearchTextBoxViewModel_PropertyChanged;

            IsSingleSelect = true;
            // Creates the commands here, so they exist before InitializeDataSource hands them to
            // each item.
            Initialize();
        }

        public TypeWellSelectorViewModel(bool isSingleSelect)
        {
            SearchTextBoxViewModel = new SearchTextBoxViewModel();
            SearchTextBoxViewModel.PropertyChanged += SearchTextBoxViewModel_PropertyChanged;

            IsSingleSelect = isSingleSelect;
            Initialize();
        }

        private void SearchTextBoxViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Text are relayed; other property changes on the search box are
            // ignored.
            if (e.PropertyName.Equals("Text"))
            {
                FilterString = SearchTextBoxViewModel.Text;
            }
        }

        /// <summary>
        /// Builds the two checkbox commands. Each one acts on the item's new IsSelected value, and
        /// a null IsSelected does nothing.
        /// </summary>
        private void Initialize()
        {
            //Setup event handler for handling the checkmark interaction.
            AddOrRemoveFromFilterOptionsCommand = new RelayCommand((x) =>
            {
                if (x is SelectableItemViewModel<Tuple<string, string>> model)
                {
                    if (model.IsSelected != null && model.IsSelected.Value)
                    {
                        // The recalculation runs only when the option was actually added, so a
                        // repeated check does not refilter.
                        AddToList(SelectedFilterOptions, model, RecalculateVariablesForSelectedFilterOptions);
                    }
                    else if (model.IsSelected != null && !model.IsSelected.Value)
                    {
                        RemoveFromList(SelectedFilterOptions, model, RecalculateVariablesForSelectedFilterOptions);
                    }
                }
            }, x => !_isInternal);

            //Setup event handler for handling the checkmark interaction
            AddOrRemoveFromSelectedItemsCommand = new RelayCommand(x =>
            {
                if (x is SelectableItemViewModel<TypeWellResult> model)
                {
                    if (model.IsSelected != null && model.IsSelected.Value)
                    {
                        AddToList(SelectedTypeWells, model);
                    }
                    else if (model.IsSelected != null && !model.IsSelected.Value)
                    {
                        RemoveFromList(SelectedTypeWells, model);
                    }

                    // Raised even when AddToList or RemoveFromList changed nothing, so bindings
                    // re-read the selection after every click.
                    OnPropertyChanged(nameof(SelectedTypeWells));
                }
            }, x => !_isInternal);
        }

        /* Fetch and bind all datasources for the selector component. */
        public void InitializeDataSource()
        {
            // Replacing both collections drops any earlier selections and filters before the data
            // is reloaded.
            SelectedFilterOptions = new ObservableCollection<SelectableItemViewModel<Tuple<string, string>>>();
            SelectedTypeWells = new ObservableCollection<ISelectableItem>();
            // Written to the backing field, so no change notification fires and the search box
            // text is not updated.
            _filterString = string.Empty;

            if (OfmServices.PluginManagerFacade == null)
            {
                // Without the plugin manager nothing is loaded and Initialized stays false.
                // InitializeOptionList also needs the manager for comment display names.
                return;
            }

            // Fills the cache before reading it.
            TypeWellResultCache.Instance.InitializeCache();
            var typeWellModels = TypeWellResultCache.Instance.GetTypeWellResults();
            _typeWellModels = typeWellModels;
            ItemViewModelCollection<ISelectableItem> typePelriTecModels = new ItemViewModelCollection<ISelectableItem>();

            foreach (TypeWellResult resultModel in _typeWellModels)
            {
                // Every item starts unchecked and shares AddOrRemoveFromSelectedItemsCommand, so
                // checking it updates SelectedTypeWells.
                typePelriTecModels.Add(new SelectableItemViewModel<TypeWellResult>(resultModel, resultModel.Identifier.DisplayName, false, AddOrRemoveFromSelectedItemsCommand));
            }

            // Must be set before InitializeOptionList, because UpdateFilterDictionaryItem matches
            // options against _typewells.
            TypeWells = typePelriTecModels;
            InitializeOptionList();
            Initialized = true;
        }

        private void InitializeOptionList()
        {
            // Both collections are cleared so reloading does not hit duplicate keys on Add.
            _availableOptions.Clear();
            _identifierToTypePelriTecModelsDict.Clear();

            // Empty versions are excluded and represented by the leading "None" entry instead. For
            // example, versions {"V1", "", "V1"} give ["None", "V1"].
            var uniqueVersions = TypeWellModels.Select(x => x.Identifier.Version).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            uniqueVersions.Insert(0, "None");
            _availableOptions.Add(new Tuple<string, string>("Version", "Version"), uniqueVersions);

            // Unlike the other categories, Phase gets no "None" entry. Null or empty phases stay
            // in the list as their own values.
            var uniquePhases = TypeWellModels.Select(x => x.Identifier.Phase).Distinct().ToList();
            _availableOptions.Add(new Tuple<string, string>("Phase", "Phase"), uniquePhases);

            var uniquePTypes = TypeWellModels.Select(x => x.Identifier.PType).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            uniquePTypes.Insert(0, "None");
            _availableOptions.Add(new Tuple<string, string>("PType", "PType"), uniquePTypes);

            // Comment values keep null and empty entries, and "None" is still added in front. Both
            // "None" and an empty value therefore match wells with no comment.
            var uniqueComment5 = TypeWellModels.Select(x => x.Comments5).Distinct().ToList();
            uniqueComment5.Insert(0, "None");

            var uniqueComment6 = TypeWellModels.Select(x => x.Comments6).Distinct().ToList();
            uniqueComment6.Insert(0, "None");

            var uniqueComment7 = TypeWellModels.Select(x => x.Comments7).Distinct().ToList();
            uniqueComment7.Insert(0, "None");

            var uniqueComment8 = TypeWellModels.Select(x => x.Comments8).Distinct().ToList();
            uniqueComment8.Insert(0, "None");

            // Comment categories are labelled with names supplied by the plugin manager. The raw
            // property name stays in Item1 so the later switch can tell the category.
            string comment5Displayname = OfmServices.PluginManagerFacade.GetTypeWellCommentDisplayName("Comments5");
            string comment6Displayname = OfmServices.PluginManagerFacade.GetTypeWellCommentDisplayName("Comments6");
            string comment7Displayname = OfmServices.PluginManagerFacade.GetTypeWellCommentDisplayName("Comments7");
            string comment8Displayname = OfmServices.PluginManagerFacade.GetTypeWellCommentDisplayName("Comments8");

            _availableOptions.Add(new Tuple<string, string>("Comments5", comment5Displayname), uniqueComment5);
            _availableOptions.Add(new Tuple<string, string>("Comments6", comment6Displayname), uniqueComment6);
            _availableOptions.Add(new Tuple<string, string>("Comments7", comment7Displayname), uniqueComment7);
            _availableOptions.Add(new Tuple<string, string>("Comments8", comment8Displayname), uniqueComment8);

            // create the ui objects.
            var filterOptions = new List<Node<ISelectableItem>>();

            foreach (var item in _availableOptions)
            {
                var displayname = item.Key.Item2;

                // Each option's Model is (display name, value), which is the same key shape used
                // in _identifierToTypePelriTecModelsDict.
                filterOptions.Add(new Node<ISelectableItem>(displayname, item.Value.Select(x => new SelectableItemViewModel<Tuple<string, string>>(
                    new Tuple<string, string>(displayname, x), x, false, AddOrRemoveFromFilterOptionsCommand))));
            }

            FilterOptions = filterOptions;

            //Fill dictionary - This allows us to reference the correct index to filter with.
            foreach (var item in _availableOptions.Keys)
            {
                // Version, Phase and PType are read from the well's Identifier, and the comment
                // fields are read from the TypeWellResult itself.
                switch (item.Item1)
                {
                    case "Version":
                    case "Phase":
                    case "PType":
                        foreach (var version in _availableOptions[item])
                        {
                            UpdateFilterDictionaryItem(new Tuple<string, string>(item.Item2, version), typeof(TypeWellIdentifier), item.Item1);
                        }

                        break;

                    case "Comments5":
                    case "Comments6":
                    case "Comments7":
                    case "Comments8":
                        foreach (var version in _availableOptions[item])
                        {
                            UpdateFilterDictionaryItem(new Tuple<string, string>(item.Item2, version), typeof(TypeWellResult), item.Item1);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Stores the wells whose property named propertyName equals key.Item2. The value is read
        /// by reflection-style lookup through ChartHelper.GetPropertyValue. If Add throws, for
        /// example on an existing key, the catch skips the entry and the option then matches no
        /// wells.
        /// </summary>
        private void UpdateFilterDictionaryItem(Tuple<string, string> key, Type type, string propertyName)
        {
            try
            {
                if (type == typeof(TypeWellIdentifier))
                {
                    // "None" matches identifier values that are null or empty, not the literal
                    // text.
                    if (key.Item2 == "None")
                    {
                        // "None" matches identifier values that are null or empty.
                        _identifierToTypePelriTecModelsDict.Add(key, _typewells.Where(x => string.IsNullOrEmpty((string)ChartHelper.GetPropertyValue((x.GetModel() as TypeWellResult)?.Identifier, propertyName))).ToList());
                    }
                    else
                    {
                        // Exact, case-sensitive comparison of the identifier value with the option
                        // text.
                        _identifierToTypePelriTecModelsDict.Add(key, _typewells.Where(x => (string)ChartHelper.GetPropertyValue((x.GetModel() as TypeWellResult)?.Identifier, propertyName) == key.Item2).ToList());
                    }
                }
                else if (type == typeof(TypeWellResult))
                {
                    if (key.Item2 == "None")
                    {
                        // For comment fields, "None" matches both null and empty values, as it
                        // does for the identifier fields above.
                        _identifierToTypePelriTecModelsDict.Add(key, _typewells.Where(x => string.IsNullOrEmpty(ChartHelper.GetPropertyValue((x.GetModel() as TypeWellResult), propertyName) as string)).ToList());
                    }
                    else
                    {
                        // The `as string` cast turns a non-string property value into null, which
                        // then matches only a null option value.
                        _identifierToTypePelriTecModelsDict.Add(key, _typewells.Where(x => ChartHelper.GetPropertyValue((x.GetModel() as TypeWellResult), propertyName) as string == key.Item2).ToList());
                    }
                }
            }
            catch (Exception)
            {
                // Ignore...
            }
        }

        /* Clear the content of selected variables. */
        private void ClearSelectedTypeWellsInternal()
        {
            // Iterates a copy because the loop removes items from SelectedTypeWells.
            foreach (var item in SelectedTypeWells.ToList())
            {
                // Unchecks the item's box as well as removing it from the selection.
                item.IsSelected = false;
                SelectedTypeWells.Remove(item);
            }
        }

        /* Sets _isInternal to true, runs the method to clear Variables, then set back to false. */
        public void ClearSelectedTypeWells()
        {
            // The flag keeps both commands disabled while boxes are unchecked in code.
            StartInternalAction(ClearSelectedTypeWellsInternal);
        }

        private void StartInternalAction(Action action)
        {
            // The flag is reset only after the action returns normally.
            _isInternal = true;
            action?.Invoke();
            _isInternal = false;
        }

        /* Clear the content of selected filter options. */
        private void ClearFilterOptionsInternal()
        {
            // A copy is kept both for safe removal and to know afterwards whether anything was
            // removed.
            var tmpList = SelectedFilterOptions.ToList();

            foreach (var item in tmpList)
            {
                item.IsSelected = false;
                SelectedFilterOptions.Remove(item);
            }

            // The list is recalculated only if at least one option was cleared. Otherwise the
            // current TypeWells stays as it is.
            if (tmpList.Count > 0)
            {
                RecalculateVariablesForSelectedFilterOptions();
            }
        }

        public void ClearFilterOptions()
        {
            StartInternalAction(ClearFilterOptionsInternal);
        }

        /// <summary>
        /// Adds the item only if it is absent. The callback runs only when an item was really
        /// added.
        /// </summary>
        private void AddToList<T>(IList<T> list, T item, Action addAction = null)
        {
            if (!list.Contains(item))
            {
                list.Add(item);
                addAction?.Invoke();
            }
        }

        /// <summary>
        /// Lets callers refresh bindings after changing SelectedTypeWells contents directly.
        /// </summary>
        public void TriggerSelectedVariablesPropertyChanged()
        {
            OnPropertyChanged(nameof(SelectedTypeWells));
        }

        /// <summary>
        /// The callback runs only when Remove found and removed the item.
        /// </summary>
        private void RemoveFromList<T>(IList<T> list, T item, Action removeAction = null)
        {
            if (list.Remove(item))
            {
                removeAction?.Invoke();
            }
        }

        /// <summary>
        /// Rebuilds _typewells from the checked options. Options are grouped by category display
        /// name, each group is the union of its options' wells, and the groups are intersected. For
        /// example, Phase=Oil, Phase=Gas and Version=V1 give (Oil ∪ Gas) ∩ V1.
        /// </summary>
        private void RecalculateVariablesForSelectedFilterOptions()
        {
            if (SelectedFilterOptions.Count > 0)
            {
                var test = SelectedFilterOptions.GroupBy(x => x.Model.Item1);

                List<ISelectableItem> unionizedVariables = new List<ISelectableItem>();
                bool isFirstGroup = true;

                foreach (var group in test)
                {
                    var filteredVariablesAboutGroup = new List<ISelectableItem>();

                    foreach (var item in group)
                    {
                        // An option with no dictionary entry adds nothing, so alone in its group
                        // it makes the intersection empty.
                        _identifierToTypePelriTecModelsDict.TryGetValue(item.Model, out var pair);

                        if (pair != null)
                        {
                            filteredVariablesAboutGroup.AddRange(pair);
                        }
                    }

                    if (!isFirstGroup)
                    {
                        // Intersect compares with the items' default equality. The dictionary
                        // lists hold the same item instances, so shared wells survive.
                        unionizedVariables = unionizedVariables.Intersect(filteredVariablesAboutGroup).ToList();
                    }
                    else
                    {
                        // The first group seeds the result. Intersecting with the initial empty
                        // list would always give nothing.
                        unionizedVariables = filteredVariablesAboutGroup.ToList();
                        isFirstGroup = false;
                    }
                }

                TypeWells = unionizedVariables.Distinct().OrderBy(x => x.DisplayName).ToObservableCollection();
            }
            else
            {
                // With no options checked, the list becomes every well that appears under any
                // option.
                TypeWells = _identifierToTypePelriTecModelsDict.Values.SelectMany(x => x).Distinct().OrderBy(x => x.DisplayName).ToObservableCollection();
            }
        }

        #region Data Property Members

        public IEnumerable<TypeWellResult> TypeWellModels
        {
            get => _typeWellModels;
            set { _typeWellModels = value; OnPropertyChanged(nameof(TypeWellModels)); }
        }

        public bool IsFilterVisible
        {
            get => _isFilterVisible;
            set
            {
                _isFilterVisible = value;

                // Filter panel and type-well selector are mutually exclusive: showing one hides
                // the other through its setter. That setter sees false and does not recurse back.
                if (_isFilterVisible && _isTypeWellSelectorVisible)
                {
                    IsTypeWellSelectorVisible = false;
                }

                // Keeps the combined flag true while either panel is shown.
                IsFilterOrTypeWellVisible = _isFilterVisible || _isTypeWellSelectorVisible;

                OnPropertyChanged(nameof(IsFilterVisible));
            }
        }

        public bool IsTypeWellSelectorVisible
        {
            get => _isTypeWellSelectorVisible;
            set
            {
                _isTypeWellSelectorVisible = value;

                // Mirrors IsFilterVisible: showing the selector hides the filter panel.
                if (_isFilterVisible && _isTypeWellSelectorVisible)
                {
                    IsFilterVisible = false;
                }

                IsFilterOrTypeWellVisible = _isFilterVisible || _isTypeWellSelectorVisible;

                OnPropertyChanged(nameof(IsTypeWellSelectorVisible));
            }
        }

        public bool IsFilterOrTypeWellVisible
        {
            get { return _isFilterOrTypeWellVisible; }
            set
            {
                _isFilterOrTypeWellVisible = value;
                OnPropertyChanged(nameof(IsFilterOrTypeWellVisible));
            }
        }

        public ObservableCollection<ISelectableItem> TypeWells
        {
            // Builds a new sorted, search-filtered collection on every read, so changes to the
            // returned collection do not reach _typewells. Returns null until a list is set.
            get => _typewells?.Where(StringFilter).OrderBy(x => x.DisplayName).ToObservableCollection();
            set { _typewells = value; OnPropertyChanged(nameof(TypeWells)); }
        }

        public object Tag
        {
            get { return tagBackingField; }
            set { tagBackingField = value; OnPropertyChanged(nameof(Tag)); }
        }

        /* Filter variables by search string. */
        private bool StringFilter(object x)
        {
            // Case-insensitive substring match on DisplayName. For example, "ab" matches "Cabin",
            // and a null or empty filter keeps every item.
            return x is ISelectableItem item &&
                   (string.IsNullOrEmpty(FilterString) ||
                   item.DisplayName.ToUpperInvariant().Contains(FilterString.ToUpperInvariant()));
        }

        public string FilterString
        {
            get => _filterString;
            set
            {
                _filterString = value;
                OnPropertyChanged(nameof(FilterString));
                // TypeWells is computed from FilterString, so its change is raised too and
                // bindings re-read the filtered list.
                OnPropertyChanged(nameof(TypeWells));
            }
        }

        public ObservableCollection<ISelectableItem> SelectedTypeWells
        {
            get => _selectedTypeWells;
            set
            {
                _selectedTypeWells = value;
                OnPropertyChanged(nameof(SelectedTypeWells));
            }
        }

        public IEnumerable<Node<ISelectableItem>> FilterOptions
        {
            get => _filterOptions;
            set
            {
                _filterOptions = value;
                OnPropertyChanged(nameof(FilterOptions));
            }
        }

        public ObservableCollection<SelectableItemViewModel<Tuple<string, string>>> SelectedFilterOptions
        {
            get => _selectedFilterOptions;
            set
            {
                _selectedFilterOptions = value;
                OnPropertyChanged(nameof(SelectedFilterOptions));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Given to every type-well item. It adds or removes the item in SelectedTypeWells
        /// according to its checkbox.
        /// </summary>
        public ICommand AddOrRemoveFromSelectedItemsCommand { get; private set; }

        /// <summary>
        /// Given to every filter option. It updates SelectedFilterOptions and recalculates the
        /// visible wells.
        /// </summary>
        public ICommand AddOrRemoveFromFilterOptionsCommand { get; private set; }

        public ICommand ClearSelectedFiltersCommand { get; private set; }

        public ICommand ClearSelectedTypeWellsCommand { get; private set; }

        public ICommand ApplySelectionCommand { get; set; }

        #endregion
    }
}
