/*
 * Backs a picker in which the user searches, filters and selects variables for a chart. The
 * constructor stores the source variables and calls Initialize, which builds the commands and then
 * runs PopulateDictionariesAndLists. That method wraps each variable, ad hoc equation variable and
 * type-well result in a selectable item, and indexes variables by (group, facet) pairs so that
 * ticked filter options can narrow the list. Ticking an item runs a command that adds it to or
 * removes it from SelectedVariables or SelectedFilterOptions, and any filter change rebuilds the
 * stored list. Search text arrives through SearchTextBoxViewModel and is applied each time
 * Variables is read, and the filter and type-well panels are kept from being visible together.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    
    /// <summary>
    /// In single-select mode a leading none entry is added to the list, but this class does not
    /// limit the selection collections to one item.
    /// </summary>
    public class VariableSelectorViewModel : Ofm.Common.ViewModels.ViewModelBase, Charts.Common.Interfaces.IVariableSelectorViewModel
    {
        /// <summary>
        /// Its Text changes are forwarded into FilterString by
        /// SearchTextBoxViewModel_PropertyChanged.
        /// </summary>
        public Ofm.Common.Controls.ViewModels.SearchTextBoxViewModel SearchTextBoxViewModel { get; }
        
        private readonly IEnumerable<Variable> _originalVariables;
        /// <summary>
        /// Maps a facet group name to the filter options shown under it;
        /// PopulateDictionariesAndLists also registers the built-in "Variables" group here with its
        /// Input and Calculated options.
        /// </summary>
        private readonly Dictionary<string, HashSet<ISelectableItem>> _groupNameToFacetValuesDict = new Dictionary<string, HashSet<ISelectableItem>>();
        /// <summary>
        /// Maps a (group, facet) pair to the variable items that carry that facet. Tuple compares
        /// by value, so a newly built key with the same two strings finds the entry.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, List<ISelectableItem>> _facetToVariableViewModelsDict = new Dictionary<Tuple<string, string>, List<ISelectableItem>>();
        /// <summary>
        /// True only while StartInternalAction runs; both selection commands report that they
        /// cannot execute during that time.
        /// </summary>
        private bool _isInternal;
        private TypeWellSelectorViewModel _typeWellSelectorViewModel;
        private bool _isFilterVisible;
        private bool _isTypeWellSelectorVisible;
        private bool _isFilterOrTypeWellVisible;

        public bool IsSingleSelect { get; }

        private ObservableCollection<ISelectableItem> _variables;
        public ObservableCollection<ISelectableItem> Variables
        {
            get
            {
                // Each read builds a new collection from the stored list, keeping items whose name
                // contains FilterString and sorting them by DisplayName, so edits to the returned
                // collection do not reach the stored list.
                return (_variables?
                    .Where(StringFilter)
                    .OrderBy(x => x.DisplayName))
                    .ToObservableCollection();
            }
            set
            {
                _variables = value;
                OnPropertyChanged(nameof(Variables));
            }
        }

        private object tagBackingField;
        /// <summary>
        /// Arbitrary caller data; this class only stores it and raises change notification.
        /// </summary>
        public object Tag
        {
            get { return this.tagBackingField; }
            set
            {
                this.tagBackingField = value;
                this.OnPropertyChanged(nameof(Tag));
            }
        }

        private string _filterString;
        public VariableSelectorViewModel(IEnumerable<Variable> variables, bool isSingleSelect)
        {
            _originalVariables = variables;
            IsSingleSelect = isSingleSelect;
            SearchTextBoxViewModel = new Ofm.Common.Controls.ViewModels.SearchTextBoxViewModel();
            // Must exist before Initialize runs, because Initialize assigns ApplySelectionCommand
            // on this instance.
            _typeWellSelectorViewModel = new TypeWellSelectorViewModel(false);
            SearchTextBoxViewModel.PropertyChanged += SearchTextBoxViewModel_PropertyChanged;
            // The none variable may be null when no workspace facade exists; in single-select mode
            // PopulateDictionariesAndLists then leaves out the none entry.
            noneVariable = OfmServices.WorkspaceFacade?.GetNoneVariable();
            // Runs after noneVariable is set, since PopulateDictionariesAndLists reads it.
            Initialize();
        }

        private void SearchTextBoxViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Text changes are forwarded; other property changes of the search box are
            // ignored.
            if (e.PropertyName.Equals(nameof(SearchTextBoxViewModel.Text)))
            {
                FilterString = SearchTextBoxViewModel.Text;
            }
        }

        public string FilterString
        {
            get
            {
                return _filterString;
            }
            set
            {
                _filterString = value;
                OnPropertyChanged(nameof(FilterString));
                // Variables is computed from FilterString, so its change is raised too, making
                // bindings read the filtered list again.
                OnPropertyChanged(nameof(Variables));
            }
        }

        private ObservableCollection<ISelectableItem> _selectedVariables;

        public ObservableCollection<ISelectableItem> SelectedVariables
        {
            get { return _selectedVariables; }
            set { _selectedVariables = value; OnPropertyChanged(nameof(SelectedVariables)); }
        }

        private IEnumerable<Node<ISelectableItem>> _filterOptions;
        private ObservableCollection<SelectableItemViewModel<Tuple<string, string>>> _selectedFilterOptions;

        public IEnumerable<Node<ISelectableItem>> FilterOptions
        {
            get { return _filterOptions; }
            set { _filterOptions = value; OnPropertyChanged(nameof(FilterOptions)); }
        }

        public ObservableCollection<SelectableItemViewModel<Tuple<string, string>>> SelectedFilterOptions
        {
            get { return _selectedFilterOptions; }
            set { _selectedFilterOptions = value; OnPropertyChanged(nameof(SelectedFilterOptions)); }
        }

        public ICommand AddOrRemoveFromSelectedItemsCommand { get; private set; }
        public ICommand AddOrRemoveFromFilterOptionsCommand { get; private set; }
        public ICommand ClearSelectedFiltersCommand { get; private set; }
        public ICommand ClearSelectedVariablesCommand { get; private set; }

        private void Initialize()
        {
            SelectedFilterOptions = new ObservableCollection<SelectableItemViewModel<Tuple<string, string>>>();
            SelectedVariables = new ObservableCollection<ISelectableItem>();
            _filterString = string.Empty;
            // The commands are created before PopulateDictionariesAndLists so that each item built
            // there captures a non-null command.
            AddOrRemoveFromFilterOptionsCommand = new RelayCommand(x =>
            {
                if (x is SelectableItemViewModel<Tuple<string, string>> selectable)
                {
                    // Only an explicit true or false changes the list. AddToList and
                    // RemoveFromList recalculate only when the list really changed, so re-ticking
                    // an option that is already selected does no work.
                    if (selectable.IsSelected == true)
                        AddToList(SelectedFilterOptions, selectable, RecalculateVariablesForSelectedFilterOptions);
                    else if (selectable.IsSelected == false)
                        RemoveFromList(SelectedFilterOptions, selectable, RecalculateVariablesForSelectedFilterOptions);
                }
            }, x => !_isInternal);

            AddOrRemoveFromSelectedItemsCommand = new RelayCommand(x =>
            {
                // The three type tests are independent. SelectedVariables change is raised even
                // when AddToList found the item already present.
                if (x is SelectableItemViewModel<Variable> selectableVariable)
                {
                    if (selectableVariable.IsSelected == true)
                        AddToList(SelectedVariables, selectableVariable);
                    else if (selectableVariable.IsSelected == false)
                        RemoveFromList(SelectedVariables, selectableVariable);
                    OnPropertyChanged(nameof(SelectedVariables));
                }

                if (x is SelectableItemViewModel<EquationVariable> selectableAdHocVariable)
                {
                    if (selectableAdHocVariable.IsSelected == true)
                        AddToList(SelectedVariables, selectableAdHocVariable);
                    else if (selectableAdHocVariable.IsSelected == false)
                        RemoveFromList(SelectedVariables, selectableAdHocVariable);
                    OnPropertyChanged(nameof(SelectedVariables));
                }
                
                if (x is SelectableItemViewModel<TypeWellResult> selectableTypeWellVariable)
                {
                    if (selectableTypeWellVariable.IsSelected == true)
                        AddToList(SelectedVariables, selectableTypeWellVariable);
                    else if (selectableTypeWellVariable.IsSelected == false)
                        RemoveFromList(SelectedVariables, selectableTypeWellVariable);
                    OnPropertyChanged(nameof(SelectedVariables));
                }
            }, x=> !_isInternal);
            
            // Applies the type wells chosen in the type-well panel. When the parameter is a
            // Window, setting DialogResult closes it if it was shown with ShowDialog.
            TypeWellSelectorViewModel.ApplySelectionCommand = new RelayCommand(x =>
            {
                RecalculateVariablesForSelectedTypeWells();
                     
                if (x is Window window)
                {
                    window.DialogResult = true;
                }
            });

            PopulateDictionariesAndLists();
        }

        public void PopulateDictionariesAndLists()
        {
            List<ISelectableItem> inputVariables = new List<ISelectableItem>();
            List<ISelectableItem> calculatedVariables = new List<ISelectableItem>();

            foreach (Variable variable in _originalVariables)
            {
                // Entries whose name VariableHelper treats as none are skipped; single-select mode
                // adds its own none entry later.
                if (VariableHelper.IsNone(variable.Name)) continue;

                // Variables of any other type go into neither list, but they can still appear
                // through their facets.
                if (variable.VariableType == VariableType.Calculated)
                    calculatedVariables.Add(new SelectableItemViewModel<Variable>(variable, variable.Name, false,
                        AddOrRemoveFromSelectedItemsCommand));
                else if (variable.VariableType == VariableType.Input)
                    inputVariables.Add(new SelectableItemViewModel<Variable>(variable, variable.Name, false,
                        AddOrRemoveFromSelectedItemsCommand));

                // Each facet creates a new option item and a new item for the variable. A variable
                // with three facets therefore gets three extra wrappers besides its Input or
                // Calculated one.
                foreach (VariableDictionaryFacet dictionaryFacet in variable.DictionaryFacets)
                {
                    HashSet<ISelectableItem> facets;

                    Tuple<string, string> groupFacetKey = new Tuple<string, string>(dictionaryFacet.GroupName,
                        dictionaryFacet.FacetName);

                    if (!_groupNameToFacetValuesDict.TryGetValue(dictionaryFacet.GroupName, out facets))
                        _groupNameToFacetValuesDict[dictionaryFacet.GroupName] = facets = new HashSet<ISelectableItem>();

                    facets.Add(new SelectableItemViewModel<Tuple<string, string>>(groupFacetKey,
                        dictionaryFacet.FacetName,
                        false, AddOrRemoveFromFilterOptionsCommand));

                    List<ISelectableItem> variablesDictionaryValue;

                    if (!_facetToVariableViewModelsDict.TryGetValue(groupFacetKey, out variablesDictionaryValue))
                        _facetToVariableViewModelsDict[groupFacetKey] =
                            variablesDictionaryValue = new List<ISelectableItem>();

                    variablesDictionaryValue.Add(new SelectableItemViewModel<Variable>(variable,
                        variable.Name,
                        false, AddOrRemoveFromSelectedItemsCommand));
                }
            }

            // A built-in "Variables" group lets the user filter on variable type through the same
            // mechanism as dictionary facets.
            Tuple<string, string> inputTuple = new Tuple<string, string>("Variables", "Input");
            Tuple<string, string> calculatedTuple = new Tuple<string, string>("Variables", "Calculated");

            HashSet<ISelectableItem> variables = new HashSet<ISelectableItem>
            {
                new SelectableItemViewModel<Tuple<string, string>>(inputTuple, inputTuple.Item2, false,
                    AddOrRemoveFromFilterOptionsCommand),
                new SelectableItemViewModel<Tuple<string, string>>(calculatedTuple, calculatedTuple.Item2, false,
                    AddOrRemoveFromFilterOptionsCommand)
            };

            // Built before "Variables" is added to the dictionary; that group is then inserted at
            // position 0 so it is listed first.
            List<Node<ISelectableItem>> filterOptions = _groupNameToFacetValuesDict.Keys
                .Select(x => new Node<ISelectableItem>(x, _groupNameToFacetValuesDict[x])).ToList();

            filterOptions.Insert(0, new Node<ISelectableItem>("Variables", variables));
            _groupNameToFacetValuesDict["Variables"] = variables;
            // Storing the type lists under their tuple keys lets
            // RecalculateVariablesForSelectedFilterOptions look them up like any facet.
            _facetToVariableViewModelsDict[inputTuple] = inputVariables;
            _facetToVariableViewModelsDict[calculatedTuple] = calculatedVariables;

            // Items are added in this order: ad hoc equation variables, type-well results, then
            // the dictionary's variable items. The Variables getter sorts by DisplayName on every
            // read.
            ItemViewModelCollection<ISelectableItem> variablesList = new ItemViewModelCollection<ISelectableItem>();

            // New wrappers are made from the shared lists so that each one carries this selector's
            // command and starts unselected.
            foreach (SelectableItemViewModel<EquationVariable> adHocVariable in AdHocVariables.AdHocVariableList)
            {
                var variableViewModel = new SelectableItemViewModel<EquationVariable>(adHocVariable.Model,
                    adHocVariable.DisplayName,
                    false, AddOrRemoveFromSelectedItemsCommand);

                variablesList.Add(variableViewModel);
            }
            
            foreach (SelectableItemViewModel<TypeWellResult> typeWellVariable in TypeWellVariables.TypeWellVariableList)
            {
                var viewModel = new SelectableItemViewModel<TypeWellResult>(typeWellVariable.Model,
                    typeWellVariable.DisplayName,
                    false, AddOrRemoveFromSelectedItemsCommand);

                variablesList.Add(viewModel);
            }

            // Distinct merges wrappers only as far as the item type's equality does.
            foreach (ISelectableItem variable in _facetToVariableViewModelsDict.Values.SelectMany(x => x).Distinct())
                variablesList.Add(variable);

            // The none entry's display name is the variable name with a leading space, and the
            // entry is given ClearSelectedVariablesCommand instead of the selection command.
            if (IsSingleSelect && noneVariable != null)
            {
                variablesList.Insert(0,
                    new SelectableItemViewModel<Variable>(noneVariable, $" {noneVariable.Name}"
                        , false, ClearSelectedVariablesCommand));
            }

            Variables = variablesList;
            FilterOptions = filterOptions;
        }

        private void ClearSelectedVariablesInternal()
        {
            // Copying first lets the loop remove items from SelectedVariables without changing the
            // collection it enumerates, which would throw.
            var selectedList = SelectedVariables.ToList();
            foreach (var item in selectedList)
            {
                // Clearing IsSelected keeps each item's check state in step with its removal.
                item.IsSelected = false;
                SelectedVariables.Remove(item);
            }
        }

        public void ClearSelectedVariables()
        {
            StartInternalAction(ClearSelectedVariablesInternal);
        }

        private void StartInternalAction(Action action)
        {
            // The flag is cleared after the action returns, so the commands can execute again.
            _isInternal = true;
            action?.Invoke();
            _isInternal = false;
        }

        private void ClearFilterOptionsInternal()
        {
            var selectedList = SelectedFilterOptions.ToList();

            foreach (var selectable in selectedList)
            {
                selectable.IsSelected = false;
                SelectedFilterOptions.Remove(selectable);
            }

            // The list is rebuilt only when at least one option was cleared.
            if (selectedList.Count > 0)
                RecalculateVariablesForSelectedFilterOptions();
        }

        public void ClearFilterOptions()
        {
            StartInternalAction(ClearFilterOptionsInternal);
        }

        /// <summary>
        /// Adds only when the item is absent and runs addAction only after a real add, so a
        /// duplicate neither grows the list nor triggers a recalculation.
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
        /// Raises the change without replacing the collection, for callers that changed its
        /// contents.
        /// </summary>
        public void TriggerSelectedVariablesPropertyChanged()
        {
            OnPropertyChanged(nameof(SelectedVariables));
        }

        private void RemoveFromList<T>(IList<T> list, T item, Action removeAction = null)
        {
            // Remove returns false when the item was absent, and removeAction is then skipped.
            if (list.Remove(item))
                removeAction?.Invoke();
        }

        public TypeWellSelectorViewModel TypeWellSelectorViewModel
        {
            get
            {
                return _typeWellSelectorViewModel;
            }
            set
            {
                _typeWellSelectorViewModel = value;
                OnPropertyChanged(nameof(TypeWellSelectorViewModel));
            }
            
        }

        private void RecalculateVariablesForSelectedFilterOptions()
        {
            // Options in the same group are OR-ed and groups are AND-ed. Example: with
            // Variables/Input, Variables/Calculated and Fluid/Oil ticked, the Variables group
            // yields the Input and Calculated items, the Fluid group yields the Oil items, and the
            // result is their intersection sorted by DisplayName.
            if (SelectedFilterOptions.Count > 0)
            {
                var selectableGroups = SelectedFilterOptions.GroupBy(x => x.Model.Item1);

                List<ISelectableItem> viewModelsMatchingFilterOptions = null;

                foreach (var selectableGroup in selectableGroups)
                {
                    List<ISelectableItem> groupViewModels = new List<ISelectableItem>();
                    foreach (var dictionaryFacet in selectableGroup)
                    {
                        // A key with no entry leaves the list null, and it is skipped like an
                        // empty one.
                        _facetToVariableViewModelsDict.TryGetValue(dictionaryFacet.Model,
                            out List<ISelectableItem> filterOptionViewModels);

                        if (filterOptionViewModels != null && filterOptionViewModels.Count > 0)
                        {
                            groupViewModels.AddRange(filterOptionViewModels);
                        }
                    }

                    // The first group seeds the result, and each later group narrows it through
                    // Intersect, which compares items by their equality.
                    viewModelsMatchingFilterOptions = viewModelsMatchingFilterOptions != null ?
                        viewModelsMatchingFilterOptions.Intersect(groupViewModels).ToList() :
                        groupViewModels.ToList();
                }

                Variables = viewModelsMatchingFilterOptions.Distinct().OrderBy(x => x.DisplayName).ToObservableCollection();
            }

            else
            {
                // With nothing ticked, the list is rebuilt from the dictionary alone. The ad hoc,
                // type-well and none items that PopulateDictionariesAndLists added are therefore
                // not in it.
                Variables = _facetToVariableViewModelsDict.Values.SelectMany(x => x).Distinct().OrderBy(x => x.DisplayName).ToObservableCollection();
            }
        }

        private void RecalculateVariablesForSelectedTypeWells()
        {
            foreach (var typeWell in TypeWellSelectorViewModel.SelectedTypeWells)
            {
                // A null entry ends the method at once, leaving later type wells unprocessed and
                // skipping AddVariableToSelectedItems.
                if (typeWell == null)
                    return;
                // The item is created already selected, so the command call below adds it to
                // SelectedVariables.
                var selectable = new SelectableItemViewModel<TypeWellResult>(typeWell.GetModel() as TypeWellResult, typeWell.DisplayName, true, AddOrRemoveFromSelectedItemsCommand);
                selectable.IsSelected = true;

                // The getter returns a new filtered copy, so the item is inserted into the stored
                // list, which is assigned back to raise the change.
                var varList = _variables;
                varList.Insert(0, selectable);
                Variables = varList;

                // The shared list is de-duplicated by DisplayName, while the insertion into
                // Variables above happens every time.
                if (!TypeWellVariables.TypeWellVariableList.Any(x => x.DisplayName == selectable.DisplayName))
                    TypeWellVariables.TypeWellVariableList.Add(selectable);

                TypeWellVariables.RaiseTypeWellVariablesUpdatedEvent(selectable);

                // Follows the same path as ticking the item by hand.
                AddOrRemoveFromSelectedItemsCommand.Execute(selectable);
            }

            // Runs once after all type wells, with this selector as its parameter, if a caller
            // assigned it.
            AddVariableToSelectedItems?.Execute(this);
        }

        public bool IsFilterVisible
        {
            get { return _isFilterVisible; }
            set
            {
                _isFilterVisible = value;
                // The panels are exclusive. Turning the filter on while the type-well panel is on
                // switches the type-well panel off through its setter, which recomputes
                // IsFilterOrTypeWellVisible before this setter does the same.
                if (this._isFilterVisible && this._isTypeWellSelectorVisible)
                {
                    this.IsTypeWellSelectorVisible = false;
                }
                IsFilterOrTypeWellVisible = (_isFilterVisible || _isTypeWellSelectorVisible);
                OnPropertyChanged(nameof(IsFilterVisible));
            }
        }

        public bool IsTypeWellSelectorVisible
        {
            get 
            { 
                return _isTypeWellSelectorVisible; 
            }
            set 
            { 
                _isTypeWellSelectorVisible = value;
                // Mirrors IsFilterVisible. For example, turning the type-well panel on while the
                // filter is on sets IsFilterVisible to false, and IsFilterOrTypeWellVisible ends
                // true. The nested setter sees one flag false, so it does not call back.
                if (this._isFilterVisible && this._isTypeWellSelectorVisible)
                {
                    this.IsFilterVisible = false;
                }
                IsFilterOrTypeWellVisible = (_isFilterVisible || _isTypeWellSelectorVisible);
                OnPropertyChanged(nameof(IsTypeWellSelectorVisible));
            }
        }

        public bool IsFilterOrTypeWellVisible
        {
            get
            {
                return _isFilterOrTypeWellVisible;
            }
            set
            {
                _isFilterOrTypeWellVisible = value;
                OnPropertyChanged(nameof(IsFilterOrTypeWellVisible));
            }
        }

        private bool StringFilter(object x)
        {
            // Both strings are upper-cased with the invariant culture, so "oil" matches "Cum Oil".
            // A null or empty filter keeps every item, and objects that are not items are dropped.
            if (x is ISelectableItem viewModel)
                return string.IsNullOrEmpty(FilterString) || viewModel.DisplayName.ToUpperInvariant()
                    .Contains(FilterString.ToUpperInvariant());
            return false;
        }

        /// <summary>
        /// Read by PopulateDictionariesAndLists for the single-select none entry.
        /// </summary>
        private readonly Variable noneVariable;

        /// <summary>
        /// Set by the owner; RecalculateVariablesForSelectedTypeWells executes it after applying
        /// the type wells.
        /// </summary>
        public ICommand AddVariableToSelectedItems { get; set; }
    }
}
