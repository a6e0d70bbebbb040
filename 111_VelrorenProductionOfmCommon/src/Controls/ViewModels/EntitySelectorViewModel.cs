/*
 * Builds a two-level selection tree from the workspace, with category nodes at the root and entity
 * items beneath them, and tracks what the user has chosen in three dictionaries that act as sets.
 * The constructor creates the two commands first and only then calls
 * ConstructDictionaryAndRootNodes, because every node and item is handed a reference to one of
 * those commands. Ticking an entity records it as an explicit selection and then recomputes each
 * category node as all, some or none selected. Ticking a category moves its entities from the
 * explicit set to an "implicit" set and pushes the value down to the child items. SelectedEntities
 * reports only explicit entity selections, so entities covered by a selected category surface
 * through SelectedCategories instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Controls.ViewModels
{
    /// <summary>
    /// ViewModel for EntitySelector view
    /// </summary>
    public class EntitySelectorViewModel : ViewModelBase
    {
        /// <summary>
        /// Set of explicitly selected category nodes; the values are always null and only the keys
        /// matter.
        /// </summary>
        private readonly Dictionary<ISelectableItem, object> _selectedNodeItems = new Dictionary<ISelectableItem, object>();
        /// <summary>
        /// Set of entity items the user selected one by one. When their category is selected they
        /// are moved out of here into _implicitlySelectedChildItems.
        /// </summary>
        private readonly Dictionary<ISelectableItem, object> _selectedChildItems = new Dictionary<ISelectableItem, object>();
        private IEnumerable<Node<ISelectableItem>> _roots;
        private bool _isInternal;
        /// <summary>
        /// Entity items that count as selected only because their whole category node is selected;
        /// SelectedEntities does not report them.
        /// </summary>
        private readonly Dictionary<ISelectableItem, object> _implicitlySelectedChildItems;
        /// <summary>
        /// Lookup from identifier to its item, used by SetSelectedEntities. An entity listed under
        /// several categories is stored once per category, and the later entry replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<OfmEntityIdentifier, ISelectableItem> _entityToSelectableItemDict;
        /// <summary>
        /// Children of each category keyed by (name, type), including the "Current" entry, which
        /// always has an empty list.
        /// </summary>
        private readonly Dictionary<Tuple<string, CategoryType>, IEnumerable<ISelectableItem>> _categoryToSelectablesDict;

        /// <summary>
        /// Gets or sets text to filter entities by
        /// when text is changed the function refresh the categories that should be shown
        /// </summary>
        public string FilterString
        {
            get
            {
                return GetValue<string>("FilterString");
            }
            set
            {
                // The value is stored before RefreshNodes runs because the node filter built in
                // ConstructDictionaryAndRootNodes reads FilterString when it is evaluated.
                SetValue(value, "FilterString");
                RefreshNodes();
            }
        }

        /// <summary>
        /// Gets or sets collections of selected entities the function 
        /// updates the set values when the changes take place in the ui
        /// and updates the ui when the property changes through software
        /// </summary>
        public IEnumerable<OfmEntityIdentifier> SelectedEntities
        {
            get
            {
                // Returns a new list of explicit selections only; an item whose model is not an
                // OfmEntityIdentifier would appear as null.
                return _selectedChildItems.Keys.Select(x => x.GetModel() as OfmEntityIdentifier).ToList();
            }

            set
            {
                // Selection is additive: earlier selections are not cleared, and identifiers with
                // no matching item are skipped.
                SetSelectedEntities(value);
                OnPropertyChanged("SelectedEntities");
            }
        }

        /// <summary>
        /// Gets or sets collection of selected categories, the function
        /// updates the set values when the changes take place in the ui
        /// </summary>
        public IEnumerable<Tuple<string, CategoryType>> SelectedCategories
        {
            get
            {
                return _selectedNodeItems.Keys.Select(x => x.GetModel() as Tuple<string, CategoryType>).ToList();
            }

            set
            {
                // Only root nodes that are currently true or false are switched on; a partially
                // selected node (null) is left as it is.
                SetSelectedCategories(value);
                OnPropertyChanged("SelectedCategories");
            }
        }

        /// <summary>
        /// Gets or sets hierarchy structure
        /// </summary>
        public IEnumerable<Node<ISelectableItem>> RootsNodes
        {
            get { return this._roots; }

            set
            {
                this._roots = value;
                this.OnPropertyChanged("RootsNodes");
            }
        }

        /// <summary>
        /// Gets command for when the SelectableItemViewModel is changed
        /// </summary>
        public ICommand AddOrRemoveFromSelectedEntitiesCommand { get; }

        /// <summary>
        /// Gets command for when a category node is changed
        /// </summary>
        public ICommand AddOrRemoveFromSelectedCategoriesCommand { get; }

        /// <summary>
        /// Constructs a new instance
        /// </summary>
        /// <param name="useCurrent">shows current filter category on selector</param>
        public EntitySelectorViewModel(bool useCurrent = true)
        {
            // Held true until construction finishes so that the can-execute predicate of both
            // commands returns false while the tree is being built.
            this._isInternal = true;
            this._implicitlySelectedChildItems = new Dictionary<ISelectableItem, object>();
            this._categoryToSelectablesDict = new Dictionary<Tuple<string, CategoryType>, IEnumerable<ISelectableItem>>();
            this._entityToSelectableItemDict = new Dictionary<OfmEntityIdentifier, ISelectableItem>();

            this.AddOrRemoveFromSelectedEntitiesCommand = new RelayCommand(
                x =>
                {
                    // Anything other than an entity item, including null, is ignored.
                    var item = x as SelectableItemViewModel<OfmEntityIdentifier>;
                    if (item == null)
                    {
                        return;
                    }

                    // if selected and selection is true nothing should happen 
                    if (item.IsSelected.HasValue && item.IsSelected.Value)
                    {
                        // Prevents a duplicate key in Dictionary.Add, which would throw, and stops
                        // an item that its category already covers from also becoming explicit.
                        if (_selectedChildItems.ContainsKey(item) || _implicitlySelectedChildItems.ContainsKey(item))
                        {
                            return;
                        }

                        _selectedChildItems.Add(item, null);
                        // After each change every category node is re-derived from the states of
                        // its children.
                        RefreshCategoriesSelections();
                        return;
                    }

                    //// if selected but implicitly add entity to selected add implicitly
                    if (_implicitlySelectedChildItems.ContainsKey(item))
                    {
                        bool clearImplicitItems = false;
                        foreach (var keyValuePair in this._categoryToSelectablesDict)
                        {
                            var children = keyValuePair.Value;
                            var enumerable = children as IList<ISelectableItem> ?? children.ToList();
                            if (enumerable.Contains(item))
                            {
                                clearImplicitItems = true;
                                foreach (var child in enumerable)
                                {
                                    _selectedChildItems.Add(child, null);
                                }

                                foreach (var child in enumerable)
                                {
                                    this._implicitlySelectedChildItems.Remove(child);
                                }
                            }

                            // Categories that do not contain the item are skipped. Once the owning
                            // category is found the loop breaks below, so only the first category
                            // that contains the item is converted.
                            if (!clearImplicitItems)
                            {
                                continue;
                            }

                            // Removing item so the children will be removed
                            foreach (var child in enumerable)
                            {
                                this._implicitlySelectedChildItems.Remove(child);
                            }

                            // Matching nodes are collected first because removing keys from
                            // _selectedNodeItems while enumerating its Keys would throw. Nodes are
                            // matched by display name against the category name.
                            List<ISelectableItem> parentsToDelete = new List<ISelectableItem>();
                            foreach (var selectedItem in _selectedNodeItems.Keys)
                            {
                                if (selectedItem.DisplayName == keyValuePair.Key.Item1)
                                {
                                    parentsToDelete.Add(selectedItem);
                                }
                            }

                            foreach (var selectableItem in parentsToDelete)
                            {
                                this._selectedNodeItems.Remove(selectableItem);
                            }

                            break;
                        }
                    }

                    // Runs for every untick; Dictionary.Remove simply returns false when the item
                    // was never explicit.
                    _selectedChildItems.Remove(item);
                    RefreshCategoriesSelections();
                },
                x => !this.IsInternal);

            this.AddOrRemoveFromSelectedCategoriesCommand = new RelayCommand(
                x =>
                {
                    // Only tree nodes are handled; other parameters are ignored.
                    var item = x as Node<ISelectableItem>;
                    if (item == null)
                    {
                        return;
                    }

                    var category = item.Model as Tuple<string, CategoryType>;
                    // A null IsSelected marks a partially selected category, as set by
                    // RefreshCategoriesSelections.
                    if (item.IsSelected.HasValue)
                    {
                        // Selecting a category: the node is registered, its children leave the
                        // explicit set and join the implicit set, and true is pushed down to them.
                        if (item.IsSelected.Value && category != null && !_selectedNodeItems.ContainsKey(item))
                        {
                            this._selectedNodeItems.Add(item, null);
                            // Every root node built by ConstructDictionaryAndRootNodes has its
                            // tuple registered in this dictionary, so the lookup succeeds for
                            // those nodes.
                            foreach (var selectableItem in this._categoryToSelectablesDict[category])
                            {
                                this._selectedChildItems.Remove(selectableItem);
                            }

                            foreach (var child in this._categoryToSelectablesDict[category])
                            {
                                if (!_implicitlySelectedChildItems.ContainsKey(child))
                                {
                                    this._implicitlySelectedChildItems.Add(child, null);
                                }
                            }

                            this.PropogateValueToChildren(item);
                        }
                        else if (!item.IsSelected.Value)
                        {
                            // Deselecting a category removes the node and its implied children,
                            // then pushes false down to them. Explicit child selections are not
                            // touched here.
                            this._selectedNodeItems.Remove(item);
                            if (category != null)
                            {
                                foreach (var child in this._categoryToSelectablesDict[category])
                                {
                                    this._implicitlySelectedChildItems.Remove(child);
                                }
                            }

                            this.PropogateValueToChildren(item);
                        }
                    }
                    else if (!item.IsSelected.HasValue)
                    {
                        // A partial node stops counting as a selected category, while the explicit
                        // and implicit child sets stay as they are.
                        this._selectedNodeItems.Remove(item);
                    }
                },
                x => !this.IsInternal);

            // The commands must already exist at this point, because every node and item created
            // here stores a reference to one of them.
            this.ConstructDictionaryAndRootNodes(useCurrent);

            this._isInternal = false;
        }

        /// <summary>
        /// Copies a node's true or false value to each child that differs from it; nothing happens
        /// while the node is partial (null) or has no children.
        /// </summary>
        private void PropogateValueToChildren(Node<ISelectableItem> xt)
        {
            if (xt.IsSelected != null && xt.Children != null)
            {
                var currentStatus = xt.IsSelected.Value;
                foreach (var child in xt.Children)
                {
                    if (child.IsSelected != currentStatus)
                    {
                        this.SetIsSelected(child, currentStatus);
                    }
                }
            }
        }

        private bool IsInternal { get { return this._isInternal; } }

        /// <summary>
        /// Clears all selections and sets internal status
        /// </summary>
        public void ClearSelection()
        {
            // Raised for the whole clear, so the commands' can-execute returns false while items
            // are switched off. Each set is emptied only after its items have been updated.
            this._isInternal = true;
            foreach (var item in this._implicitlySelectedChildItems.Keys)
            {
                this.SetIsSelectedOff(item);
            }

            this._implicitlySelectedChildItems.Clear();

            foreach (var item in this._selectedChildItems.Keys)
            {
                this.SetIsSelectedOff(item);
            }

            this._selectedChildItems.Clear();

            foreach (var item in this._selectedNodeItems.Keys)
            {
                this.SetIsSelectedOff(item);
            }

            this._selectedNodeItems.Clear();

            this._isInternal = false;
        }

        private void SetIsSelected(ISelectableItem item, bool isOn)
        {
            // Assigns only on a change; a null value counts as different from both true and false.
            if (item.IsSelected != isOn)
            {
                item.IsSelected = isOn;
            }
        }

        private void SetIsSelectedOff(ISelectableItem item)
        {
            this.SetIsSelected(item, false);
        }

        private void SetSelectedCategories(IEnumerable<Tuple<string, CategoryType>> selectedCategories)
        {
            if (selectedCategories == null)
            {
                return;
            }

            foreach (var categoryToSelect in selectedCategories)
            {
                if (this._categoryToSelectablesDict.TryGetValue(categoryToSelect, out var itemsToSelect))
                {
                    // Tuple equality compares the name and the type, so a freshly created tuple
                    // with the same values finds the node.
                    var myItemToSelect = RootsNodes.FirstOrDefault(x => x.Model.Equals(categoryToSelect));
                    if (myItemToSelect != null && myItemToSelect.IsSelected.HasValue)
                    {
                        if (!myItemToSelect.IsSelected.Value)
                        {
                            SetIsSelected(myItemToSelect, true);
                        }
                    }
                }
            }
        }

        private void SetSelectedEntities(IEnumerable<OfmEntityIdentifier> selectedEntities)
        {
            if (selectedEntities == null)
            {
                return;
            }

            foreach (var ofmEntityIdentifier in selectedEntities)
            {
                // Identifiers with no matching item are skipped.
                if (this._entityToSelectableItemDict.TryGetValue(ofmEntityIdentifier, out var itemToSelect))
                {
                    this.SetIsSelected(itemToSelect, true);
                }
            }
        }

        /// <summary>
        /// Builds the entity lookup and the root category nodes
        /// </summary>
        private void ConstructDictionaryAndRootNodes(bool useCurrent)
        {
            // Filter each node applies to its children: an item is kept if its model is an
            // OfmEntityIdentifier and, unless FilterString is null or empty, its display name
            // contains the filter ignoring case. For example, "well" keeps "WELL-12". Because it
            // reads FilterString each time it runs, RefreshNodes picks up new filter text.
            var hierarchyItemFilter = new Func<ISelectableItem, bool>(
                x =>
                {
                    var ofmEntity = x.GetModel() as OfmEntityIdentifier;
                    var result = ofmEntity != null && (string.IsNullOrEmpty(FilterString) ||
                                                       ofmEntity.DisplayName.ToUpperInvariant().Contains(FilterString.ToUpperInvariant()));

                    return result;
                });

            var nodes = new List<Node<ISelectableItem>>();

            // Add External Filter Node
            var currentTuple = Tuple.Create("Current", CategoryType.None);
            // Registered even when useCurrent is false. Its empty list means
            // RefreshCategoriesSelections skips it, and the category command can still look it up.
            this._categoryToSelectablesDict[currentTuple] = new List<ISelectableItem>();
            if (useCurrent)
            {
                nodes.Add(new Node<ISelectableItem>(currentTuple.Item1, new List<ISelectableItem>(), this.AddOrRemoveFromSelectedCategoriesCommand, currentTuple, hierarchyItemFilter));
            }

            // With no facade, the "Current" node is the only root the tree can have.
            if (this.WorkspaceService != null)
            {
                foreach (var category in this.WorkspaceService.GetCategories())
                {
                    var categoryType = this.WorkspaceService.GetCategoryFilterType(category);
                    currentTuple = Tuple.Create(category, categoryType);

                    // Use Current filter if filter is not applied and AND filter
                    var filter = this.WorkspaceService.GetCurrentFilter();
                    // When the current filter is neither applied nor holds completions, the
                    // workspace's completions entity is used instead, so every category lists its
                    // entities related to all completions. The filter is fetched again for each
                    // category.
                    if (!filter.IsFiltered && !filter.Completions.Any())
                    {
                        filter = OfmServices.WorkspaceFacade.GetCurrentWorkspace().Completions.GetEntity();
                    }

                    var entities = this.WorkspaceService.GetRelatedEntities(filter, categoryType, category, false);

                    List<ISelectableItem> children = new List<ISelectableItem>();
                    foreach (var entity in entities)
                    {
                        var ofmEntity = entity.ToOfmEntityIdentifier();
                        // Each entity item starts unselected and shares the entity command.
                        var selectableItemViewModel = new SelectableItemViewModel<OfmEntityIdentifier>(ofmEntity, ofmEntity.DisplayName, false, this.AddOrRemoveFromSelectedEntitiesCommand);
                        this._entityToSelectableItemDict[ofmEntity] = selectableItemViewModel;
                        children.Add(selectableItemViewModel);
                    }

                    // The indexer replaces the list if a category tuple repeats, but a node is
                    // still added for each repetition.
                    this._categoryToSelectablesDict[currentTuple] = children;
                    nodes.Add(new Node<ISelectableItem>(currentTuple.Item1, children, this.AddOrRemoveFromSelectedCategoriesCommand, currentTuple, hierarchyItemFilter));
                }
            }

            // The setter raises RootsNodes so a bound tree reloads.
            this.RootsNodes = nodes;
        }

        /**
         * refresh function refreshes the tree elements according to the current tree status
         */
        private void RefreshNodes()
        {
            // Called from the FilterString setter. Each root was built with hierarchyItemFilter,
            // which uses the current filter text.
            foreach (var rootNode in this.RootsNodes)
            {
                rootNode.Refresh();
            }
        }

        /// <summary>
        /// Gets the OFM application workspace facade
        /// </summary>
        IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// refreshing categories selection (children and parent)
        /// </summary>
        private void RefreshCategoriesSelections()
        {
            /*
             - for each category
             - get its children selection status ->
                if all are selected -> the category parent is selected
                if some - but not all are  selected -> the category parent is NULL
                if none are selected -> the category parent is not selected
            */
            foreach (var pair in this._categoryToSelectablesDict)
            {
                // The children are materialized once because up to four scans run over them.
                var allSelectables = pair.Value.ToList();
                // Empty categories such as "Current" are skipped. Otherwise All would be true for
                // both the "all selected" and "none selected" checks, and the parent would be set
                // to true and then false.
                if (allSelectables.Any())
                {
                    //// Mark Parents as NULL
                    if (allSelectables.Any(x => x.IsSelected == true))
                    {
                        if (allSelectables.Any(t => t.IsSelected == false))
                        {
                            // Mixed children make the parent partial, for example {true, false,
                            // true} gives null. The parent is the first root whose display name
                            // equals the category name. Children that are null match neither All
                            // check, so {true, null} leaves the parent unchanged.
                            var parent = RootsNodes.FirstOrDefault(z => z.DisplayName == pair.Key.Item1);
                            if (parent != null && parent.IsSelected.HasValue)
                            {
                                parent.IsSelected = null;
                            }
                        }
                    }

                    //// Mark Parents as true
                    if (allSelectables.All(x => x.IsSelected == true))
                    {
                        var parent = RootsNodes.FirstOrDefault(z => z.DisplayName == pair.Key.Item1);
                        if (parent != null)
                        {
                            // For example, {true, true} sets the parent to true.
                            this.SetIsSelected(parent, true);
                        }
                    }

                    //// Mark Parents as false        
                    if (allSelectables.All(x => x.IsSelected == false))
                    {
                        var parent = RootsNodes.FirstOrDefault(z => z.DisplayName == pair.Key.Item1);
                        if (parent != null)
                        {
                            // For example, {false, false} sets the parent to false.
                            this.SetIsSelected(parent, false);
                        }
                    }
                }
            }
        }
    }
}
