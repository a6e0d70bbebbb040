/*
 * Builds a pickable list of map-label variables from a set of GeoLabelModel items, with
 * facet-based filter options and a text search over it. The constructor stores the labels, wires
 * the search box to FilterString and calls Initialize, which creates the two commands before the
 * lists are populated, because every item view model captures one of them. Ticking a filter option
 * goes through AddOrRemoveFromFilterOptionsCommand to
 * RecalculateVariablesForSelectedFilterOptions, which replaces the stored variable sequence. The
 * Variables getter then applies the text filter and sorting on every read. The isInternal flag
 * makes both commands' can-execute checks false while ClearSelectedVariables runs.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>
    /// The <c>LabelSelectorViewModel</c> class has a list of variables, 
    /// and UI options for filtering and searching.
    /// </summary>
    public class LabelSelectorViewModel : ViewModelBase, IVariableSelectorViewModel, IDisposable
    {
        #region Member Variables
        /// <summary>
        /// Source labels from the constructor, read once by PopulateDictionariesAndLists and
        /// cleared by Dispose.
        /// </summary>
        private IEnumerable<GeoLabelModel> originalLabelItems;

        /// <summary>
        /// True only inside StartInternalAction; both commands report they cannot execute while it
        /// is set.
        /// </summary>
        private bool isInternal;
        /// <summary>
        /// Variables currently allowed by the facet filters, before the text filter and sort that
        /// the Variables getter applies.
        /// </summary>
        private IEnumerable<ISelectableItem> variables;
        /// <summary>
        /// Snapshot of the full list, including the fixed labels and ad hoc variables, used to
        /// restore Variables when every filter option is cleared.
        /// </summary>
        private IEnumerable<ISelectableItem> allVariables;
        private string filterString;
        private IEnumerable<Node<ISelectableItem>> filterOptions;
        private ObservableCollection<SelectableItemViewModel<Tuple<string, string>>> selectedFilterOptions;
        private ObservableCollection<ISelectableItem> selectedVariables;
        public ICommand AddVariableToSelectedItems { get; set; }
        #endregion

        #region Properties
        public SearchTextBoxViewModel SearchTextBoxViewModel { get; set; }
        public bool IsSingleSelect { get; }

        protected static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;
        /// <summary>
        /// Maps a facet group name to its facet option view models; these sets become the children
        /// of the filter tree nodes.
        /// </summary>
        private Dictionary<string, HashSet<ISelectableItem>> groupNameToFacetValuesDict = 
            new Dictionary<string, HashSet<ISelectableItem>>();
        /// <summary>
        /// Maps a (group, facet) pair to the variable view models carrying that facet; the fixed
        /// Input and Calculated pairs are added here too, so they filter through the same lookup.
        /// </summary>
        private Dictionary<Tuple<string, string>, List<ISelectableItem>> facetToVariableViewModelsDict = 
            new Dictionary<Tuple<string, string>, List<ISelectableItem>>();

        public LabelSelectorViewModel(IEnumerable<GeoLabelModel> labelItems, bool isSingleSelect = false)
        {
            originalLabelItems = labelItems;
            IsSingleSelect = isSingleSelect;
            SearchTextBoxViewModel = new SearchTextBoxViewModel();
            SearchTextBoxViewModel.PropertyChanged += SearchTextBoxViewModel_PropertyChanged;

            Initialize();
        }

        /// <summary>
        /// Mirrors the search box text into FilterString, which in turn re-raises Variables so
        /// bindings re-run the text filter.
        /// </summary>
        void SearchTextBoxViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Text"))
            {
                FilterString = SearchTextBoxViewModel.Text;
            }
        }

        private void Initialize()
        {
            SelectedFilterOptions = new ObservableCollection<SelectableItemViewModel<Tuple<string, string>>>();
            SelectedVariables = new ObservableCollection<ISelectableItem>();
            filterString = string.Empty;
            // The commands must exist before PopulateDictionariesAndLists runs, because every view
            // model built there is handed the command instance held at that moment.
            AddOrRemoveFromFilterOptionsCommand = new RelayCommand(
                x =>
                {
                    if (x is SelectableItemViewModel<Tuple<string, string>> viewModel)
                    {
                        // IsSelected is nullable; a null state adds and removes nothing, and
                        // adding an option already in the list does not trigger a recalculation.
                        if (viewModel.IsSelected != null && viewModel.IsSelected.Value)
                        {
                            AddToList(SelectedFilterOptions, viewModel, RecalculateVariablesForSelectedFilterOptions);
                        }
                        else if (viewModel.IsSelected != null && !viewModel.IsSelected.Value)
                        {
                            RemoveFromList(SelectedFilterOptions, viewModel, RecalculateVariablesForSelectedFilterOptions);
                        }
                    }
                },
                x =>
                {
                    return !isInternal;
                });

            // Handles both label items and ad hoc equation variables; each branch raises a
            // SelectedVariables notification after the collection changes.
            AddOrRemoveFromSelectedItemsCommand = new RelayCommand(x =>
            {
                if (x is SelectableItemViewModel<GeoLabelModel> selectModel)
                {
                    if (selectModel.IsSelected != null && selectModel.IsSelected.Value)
                    {
                        AddToList(SelectedVariables, selectModel);
                    }
                    else if (selectModel.IsSelected != null && !selectModel.IsSelected.Value)
                    {
                        RemoveFromList(SelectedVariables, selectModel);
                    }

                    OnPropertyChanged("SelectedVariables");
                }
                else if (x is SelectableItemViewModel<EquationVariable> equationVariableModel)
                {
                    if (equationVariableModel.IsSelected != null && equationVariableModel.IsSelected.Value)
                    {
                        AddToList(SelectedVariables, equationVariableModel);
                    }
                    else if (equationVariableModel.IsSelected != null && !equationVariableModel.IsSelected.Value)
                    {
                        RemoveFromList(SelectedVariables, equationVariableModel);
                    }

                    OnPropertyChanged("SelectedVariables");
                }
            },
                x => !isInternal);

            PopulateDictionariesAndLists();
        }

        private void PopulateDictionariesAndLists()
        {
            var inputVariableViewModels = new List<ISelectableItem>();
            var calculatedVariableViewModels = new List<ISelectableItem>();

            // ofm variables
            foreach (var labelModel in originalLabelItems)
            {
                // The label's container variable is looked up by name in the workspace to learn
                // its type and facets.
                var variable = WorkspaceService.GetVariableFromName(labelModel.ContainerVariable.VariableName);

                // Labels whose variable is the "none" placeholder get no list entry and no facets.
                if (VariableHelper.IsNone(variable.Name))
                {
                    continue;
                }

                // A variable that is neither Input nor Calculated appears in no type list but
                // still appears under its facets below.
                if (variable.VariableType == VariableType.Input)
                {
                    inputVariableViewModels.Add(new SelectableItemViewModel<GeoLabelModel>(labelModel, variable.Name, false, AddOrRemoveFromSelectedItemsCommand));
                }
                else if (variable.VariableType == VariableType.Calculated)
                {
                    calculatedVariableViewModels.Add(new SelectableItemViewModel<GeoLabelModel>(labelModel, variable.Name, false, AddOrRemoveFromSelectedItemsCommand));
                }

                // facets
                foreach (VariableDictionaryFacet dictionaryFacet in variable.DictionaryFacets)
                {
                    Tuple<string, string> tuple = new Tuple<string, string>(dictionaryFacet.GroupName, dictionaryFacet.FacetName);

                    // Creates the group's option set the first time a group name is seen and
                    // reuses it for later facets of that group.
                    if (!groupNameToFacetValuesDict.TryGetValue(dictionaryFacet.GroupName, out HashSet<ISelectableItem> facetValueViewModels))
                    {
                        groupNameToFacetValuesDict[dictionaryFacet.GroupName] = facetValueViewModels = new HashSet<ISelectableItem>();
                    }

                    facetValueViewModels.Add(new SelectableItemViewModel<Tuple<string, string>>(
                        tuple, dictionaryFacet.FacetName, false, AddOrRemoveFromFilterOptionsCommand));

                    if (!facetToVariableViewModelsDict.TryGetValue(tuple, out List<ISelectableItem> variableViewModels))
                    {
                        facetToVariableViewModelsDict[tuple] = variableViewModels = new List<ISelectableItem>();
                    }

                    // A separate view model is created for each facet the label has, so one label
                    // can produce several view models across the facet lists.
                    variableViewModels.Add(new SelectableItemViewModel<GeoLabelModel>(labelModel, variable.Name, false, AddOrRemoveFromSelectedItemsCommand));
                }
            }

            // A fixed "Variables" group with Input and Calculated options, so the variable type
            // can be filtered on like any other facet.
            Tuple<string, string> inputVariables = new Tuple<string, string>("Variables", "Input");
            Tuple<string, string> calculatedVariables = new Tuple<string, string>("Variables", "Calculated");

            var variablesHashSet = new HashSet<ISelectableItem>(new[]
                {
                    new SelectableItemViewModel<Tuple<string, string>>(inputVariables, inputVariables.Item2,
                        false, AddOrRemoveFromFilterOptionsCommand),
                    new SelectableItemViewModel<Tuple<string, string>>(calculatedVariables, calculatedVariables.Item2,
                        false, AddOrRemoveFromFilterOptionsCommand),
                });

            // ToList materializes the nodes here, so the "Variables" key added to the dictionary
            // afterwards does not yield a second node; it is inserted explicitly instead.
            var filterList = groupNameToFacetValuesDict.Keys.Select(x =>
                new Node<ISelectableItem>(
                    x,
                    groupNameToFacetValuesDict[x],
                    null, null, null)).ToList();
            // Index 0 puts the Variables group first in the filter tree.
            filterList.Insert(0, new Node<ISelectableItem>("Variables", variablesHashSet, null, null, null));
            groupNameToFacetValuesDict["Variables"] = variablesHashSet;
            facetToVariableViewModelsDict[inputVariables] = inputVariableViewModels;
            facetToVariableViewModelsDict[calculatedVariables] = calculatedVariableViewModels;

            // Flattens every facet list and keeps the first view model per display name; for
            // example, an Input label with two facets has three view models here and only one
            // survives.
            var ungroupedVariableViewModels = facetToVariableViewModelsDict.Values.SelectMany(x => x).GroupBy(p => p.DisplayName).Select(g => g.FirstOrDefault()).ToList();
            // Three fixed entries for entity name, alias and map label have no container variable
            // and are always offered, even when no label item qualifies.
            var possibleVariables = new ObservableCollection<ISelectableItem>()
            {
                new SelectableItemViewModel<GeoLabelModel>(
                    new GeoLabelModel(null, GeoLabelType.EntityName), "_Entity Name", false, AddOrRemoveFromSelectedItemsCommand),
                new SelectableItemViewModel<GeoLabelModel>(
                    new GeoLabelModel(null, GeoLabelType.Alias), "_Alias", false, AddOrRemoveFromSelectedItemsCommand),
                new SelectableItemViewModel<GeoLabelModel>(
                    new GeoLabelModel(null, GeoLabelType.MapLabel), "_MapLabel", false, AddOrRemoveFromSelectedItemsCommand),
            };

            // adhoc variables
            foreach (SelectableItemViewModel<EquationVariable> avar in AdHocVariables.AdHocVariableList)
            {
                // Each shared ad hoc variable is rewrapped in a new unselected view model bound to
                // this selector's command, so selection here does not use the shared item's
                // command.
                var avarvm = new SelectableItemViewModel<EquationVariable>(avar.Model, avar.DisplayName, false, AddOrRemoveFromSelectedItemsCommand);
                ungroupedVariableViewModels.Add(avarvm);
            }

            foreach (var x in ungroupedVariableViewModels)
            {
                possibleVariables.Add(x);
            }

            allVariables = possibleVariables.ToList();
            Variables = possibleVariables;

            FilterOptions = filterList;
        }

        private void ClearSelectedVariablesInternal()
        {
            // Iterates over a copy because items are removed from SelectedVariables inside the
            // loop.
            foreach (var x in SelectedVariables.ToList())
            {
                x.IsSelected = false;
                SelectedVariables.Remove(x);
            }
        }

        public void ClearSelectedVariables()
        {
            // Runs the clear with isInternal set, so both commands' can-execute checks return
            // false during it.
            StartInternalAction(ClearSelectedVariablesInternal);
        }

        private void StartInternalAction(Action action)
        {
            isInternal = true;

            action?.Invoke();

            isInternal = false;
        }

        /// <summary>
        /// Ignores an item already present; the callback runs only when the list actually grew.
        /// </summary>
        private void AddToList<T>(IList<T> list, T item, Action addAction = null)
        {
            if (!list.Contains(item))
            {
                list.Add(item);
                addAction?.Invoke();
            }
        }

        private void RemoveFromList<T>(IList<T> list, T item, Action removeAction = null)
        {
            // The callback runs only when an item was really removed.
            if (list.Remove(item))
            {
                removeAction?.Invoke();
            }
        }

        /// <summary>
        /// Within one facet group the variable lists are combined (any option matches), and across
        /// groups the results are intersected (every group must match).
        /// </summary>
        private void RecalculateVariablesForSelectedFilterOptions()
        {
            if (SelectedFilterOptions.Count > 0)
            {
                // Example: with (G1,A), (G1,B) and (G2,C) selected, A giving {x,y}, B giving {z}
                // and C giving {y,z}, group G1 yields {x,y,z}, then intersecting with G2 leaves
                // {y,z}.
                var groupViewModels = SelectedFilterOptions.GroupBy(x => x.Model.Item1);
                var recalculatedViewModelsList = new List<ISelectableItem>();

                foreach (var groupViewModel in groupViewModels)
                {
                    var groupedViewModelsList = new List<ISelectableItem>();

                    foreach (var facetValueViewModel in groupViewModel)
                    {
                        facetToVariableViewModelsDict.TryGetValue(facetValueViewModel.Model, out List<ISelectableItem> variableViewModels);

                        if (variableViewModels != null)
                        {
                            groupedViewModelsList.AddRange(variableViewModels);
                        }
                    }

                    // The first group seeds the result; each later group narrows it using
                    // Intersect, which compares items by their equality.
                    recalculatedViewModelsList = recalculatedViewModelsList.Count > 0 ?
                        recalculatedViewModelsList.Intersect(groupedViewModelsList).ToList() : groupedViewModelsList.ToList();
                }

                Variables = recalculatedViewModelsList.Distinct().OrderBy(x => x.DisplayName).ToObservableCollection();
            }
            else
            {
                // With no filter option selected, the full list built in
                // PopulateDictionariesAndLists is restored, including the fixed labels and ad hoc
                // variables.
                Variables = new ObservableCollection<ISelectableItem>(allVariables ?? Enumerable.Empty<ISelectableItem>());
            }
        }
        #endregion

        #region Public Properties

        public ObservableCollection<ISelectableItem> Variables
        {
            // Each read runs the text filter and display-name sort over the stored sequence again;
            // a null stored sequence gives null.
            get => variables?.Where(StringFilter).OrderBy(x => x.DisplayName).ToObservableCollection();
            set
            {
                variables = value;
                OnPropertyChanged("Variables");
            }
        }

        private bool StringFilter(object x)
        {
            // Case-insensitive substring match: FilterString "oil" matches "Oil Rate"; an empty or
            // null filter lets every item through.
            return x is ISelectableItem m && (string.IsNullOrEmpty(FilterString) || m.DisplayName.ToUpperInvariant().Contains(FilterString.ToUpperInvariant()));
        }

        public string FilterString
        {
            get => filterString;
            set
            {
                // Raises Variables as well, since the getter depends on FilterString and bindings
                // must re-read it.
                filterString = value; 
                OnPropertyChanged("FilterString");
                OnPropertyChanged("Variables");
            }
        }

        public IEnumerable<Node<ISelectableItem>> FilterOptions
        {
            get => filterOptions;
            set
            {
                filterOptions = value;
                OnPropertyChanged("FilterOptions");
            }
        }

        public ObservableCollection<SelectableItemViewModel<Tuple<string, string>>> SelectedFilterOptions
        {
            get => selectedFilterOptions;
            set
            {
                selectedFilterOptions = value;
                OnPropertyChanged("SelectedFilterOptions");
            }
        }

        public ObservableCollection<ISelectableItem> SelectedVariables
        {
            get => selectedVariables;
            set
            {
                selectedVariables = value;
                OnPropertyChanged("SelectedVariables");
            }
        }

        public ICommand AddOrRemoveFromSelectedItemsCommand { get; private set; }
        public ICommand AddOrRemoveFromFilterOptionsCommand { get; private set; }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Releases references and unsubscribes from the search box; the property setters below
        /// still raise change notifications, now carrying null.
        /// </summary>
        public void Dispose()
        {
            groupNameToFacetValuesDict = new Dictionary<string, HashSet<ISelectableItem>>();
            facetToVariableViewModelsDict = new Dictionary<Tuple<string, string>, List<ISelectableItem>>();
            originalLabelItems = null;
            if (SearchTextBoxViewModel != null)
            {
                SearchTextBoxViewModel.PropertyChanged -= SearchTextBoxViewModel_PropertyChanged;
            }
            SearchTextBoxViewModel = null;
            Variables = null;
            SelectedVariables = null;
            SelectedFilterOptions = null;
            FilterOptions = null;
        }
        #endregion
    }
}
