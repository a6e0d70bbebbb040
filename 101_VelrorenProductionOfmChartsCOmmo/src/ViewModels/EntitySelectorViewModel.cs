/*
 * Builds a two-level tree for picking entities: a root node for each workspace category, each
 * holding checkable items for the entities related to it, plus an optional "Current" root. The
 * tree is built once in the constructor, and two commands handed to the nodes and items keep the
 * selection dictionaries in step as checkboxes change. A category can be chosen whole (a node
 * selection whose children count as implicitly selected) or its entities can be chosen one by one
 * (explicit selections), and the code keeps one category from holding both kinds at once. The
 * SelectedEntities, SelectedCategories and SelectedIndividualEntities properties read the result
 * back out, and their setters check items by identifier. FilterString narrows the visible children
 * by refreshing each root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Changes the UI makes go through the two commands; changes made by code go through
    /// _isInternal, SetIsSelected and the selection setters.
    /// </summary>
    public class EntitySelectorViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Shared by every instance and only ever added to, so each Entity maps to the same
        /// EntityIdentifier object whenever any selector builds its tree.
        /// </summary>
        private static readonly Dictionary<Entity, EntityIdentifier> EntityIdentifierDictionary
            = new Dictionary<Entity, EntityIdentifier>();

        private IEnumerable<Node<ISelectableItem>> _roots;
        /// <summary>
        /// True while the constructor or ClearSelection runs; both commands' second lambda reports
        /// them as unable to run while it is set.
        /// </summary>
        private bool _isInternal;
        /// <summary>
        /// Entity items that count as selected only because their whole category node is selected;
        /// kept apart from _selectedChildItems so the two kinds are never mixed.
        /// </summary>
        private Dictionary<ISelectableItem, object> _implicitlySelectedChildItems;
        /// <summary>
        /// Filled while the tree is built; an entity listed under several categories maps to the
        /// item from the last category that listed it, because the indexer overwrites.
        /// </summary>
        private Dictionary<EntityIdentifier, ISelectableItem> _entityToSelectableItemDict;
        /// <summary>
        /// Keys are (category name, category type) tuples, which compare by value, so a node's
        /// Model can be used to look up its children.
        /// </summary>
        private Dictionary<Tuple<string, CategoryType>, IEnumerable<ISelectableItem>> _categoryToSelectablesDict;
        public string FilterString
        {
            get { return GetValue<string>();
            }
            // Each root's filter lambda reads FilterString when it runs, so the new value must be
            // stored before the roots refresh.
            set
            {
                SetValue(value);
                RefreshNodes();
            }
        }
        public IEnumerable<EntityIdentifier> SelectedEntities
        {
            get
            {
                // Holds only explicit entity selections; entities covered by a whole selected
                // category are left out.
                return _selectedChildItems.Keys.Select(x => x.GetModel() as EntityIdentifier).ToList();
            }
            // Checks the matching items and adds to the current selection; identifiers with no
            // item are skipped, and nothing is cleared first.
            set
            {
                SetSelectedEntities(value);
                OnPropertyChanged(nameof(SelectedEntities));
            }
        }

        public IEnumerable<Tuple<string, CategoryType>> SelectedCategories
        {
            get
            {
                // Any selected node whose Model is not a category tuple shows up as null.
                return _selectedNodeItems.Keys.Select(x => x.GetModel() as Tuple<string, CategoryType>).ToList();
            }
            set
            {
                SetSelectedCategories(value);
                OnPropertyChanged(nameof(SelectedCategories));
            }
        }

        /// <summary>
        /// Flattens every selection into entity identifiers: each whole category becomes its
        /// selected children, and the explicit selections are then appended.
        /// </summary>
        public IEnumerable<EntityIdentifier> SelectedIndividualEntities
        {
            get
            {
                var result = new List<EntityIdentifier>();

                var wholeCategoriesSelected =
                    _selectedNodeItems.Keys
                        .OfType<Node<ISelectableItem>>().ToList();
                foreach (var node in wholeCategoriesSelected)
                {
                    // This category node has child elements and therefore populated by selectable items
                    if (node.Children.Any())
                    {
                        foreach (var child in node.Children)
                        {
                            if (false == child.IsSelected) continue;
                            result.Add(child.GetModel() as EntityIdentifier);
                        }
                    }

                    else
                    {
                        // A category node with no children stands for the category itself; for the
                        // "Current" root this gives CategoryValueName "Current" and
                        // CategoryTypeName "String".
                        var entityGroup = node.GetModel() as Tuple<string, CategoryType>;
                        if (entityGroup == null) continue;
                        var entityIdentifier =
                            new EntityIdentifier
                            {
                                CategoryValueName = entityGroup.Item1,
                                CategoryTypeName = entityGroup.Item2.ToString()
                            };
                        result.Add(entityIdentifier);
                    }
                    
                }

                result.AddRange(SelectedEntities);
                // Removes an identifier listed both through its category and as an explicit
                // selection.
                return result.Distinct();
            }
        }

        public IEnumerable<Node<ISelectableItem>> RootsNodes
        {
            get
            {
                return _roots;
            }
            set
            {
                _roots = value;
                OnPropertyChanged(nameof(RootsNodes));
            }
        }

        /// <summary>
        /// useCurrent decides whether the "Current" root is shown; its tuple is registered in the
        /// category dictionary either way.
        /// </summary>
        public EntitySelectorViewModel(bool useCurrent = true)
        {
            _isInternal = true;
            _implicitlySelectedChildItems = new Dictionary<ISelectableItem, object>();
            _categoryToSelectablesDict = new Dictionary<Tuple<string, CategoryType>, IEnumerable<ISelectableItem>>();
            _entityToSelectableItemDict = new Dictionary<EntityIdentifier, ISelectableItem>();
            // The commands must exist before ConstructDictionaryAndRootNodes runs, because every
            // node and item is built holding a reference to them and both properties are get-only.
            AddOrRemoveFromSelectedEntitiesCommand = new RelayCommand(
                (x) =>
                {
                    var item = x as SelectableItemViewModel<EntityIdentifier>;
                    if (item != null )
                    {
                        // Only a definite true counts as checking; false and null both take the
                        // unchecking path below.
                        if (item.IsSelected.HasValue && item.IsSelected.Value)
                        {
                            // An item already explicit, or covered by its selected category, needs
                            // no new entry, so the category is not split.
                            if (_selectedChildItems.ContainsKey(item) || _implicitlySelectedChildItems.ContainsKey(item))
                            {
                                return;
                            }
                            _selectedChildItems.Add(item, null);
                            RefreshCategoriesSelections();
                        }
                        else
                        {
                            // Unchecking one child of a wholly selected category turns the
                            // category selection into explicit selections: every sibling moves to
                            // _selectedChildItems, the implicit entries are dropped and the
                            // category node leaves _selectedNodeItems. With Zones = {A, B, C}
                            // selected whole, unchecking B leaves A and C explicit.
                            if (_implicitlySelectedChildItems.ContainsKey(item))
                            {
                                // Toggling checkbox off, need to remove the selections from Category
                                var needToRemoveSelectionFromCategoryNode = false;
                                foreach (var keyValuePair in _categoryToSelectablesDict)
                                {
                                    var values = keyValuePair.Value;
                                    var valuesIList = values as IList<ISelectableItem> ?? values.ToList();
                                    if (values == null) continue;
                                    if (valuesIList.Contains(item))
                                    {
                                        needToRemoveSelectionFromCategoryNode = true;
                                        // Includes the item being unchecked; it is taken out again
                                        // at the Remove after this block.
                                        foreach (var val in valuesIList.ToList())
                                        {
                                            _selectedChildItems.Add(val, null);
                                        }

                                        foreach (var val in valuesIList)
                                        {
                                            _implicitlySelectedChildItems.Remove(val);
                                        }
                                    }

                                    if (needToRemoveSelectionFromCategoryNode)
                                    {
                                        foreach (var val in valuesIList)
                                        {
                                            _implicitlySelectedChildItems.Remove(val);
                                        }
                                        var nodeToRemove = new List<ISelectableItem>();
                                        foreach (var selectable in _selectedNodeItems.Keys)
                                        {
                                            // Category nodes are matched by display name against
                                            // the category name in the tuple key.
                                            if (selectable.DisplayName == keyValuePair.Key.Item1) // just found the node corresponding to the category, e.g. Zones
                                            {
                                                nodeToRemove.Add(selectable);
                                            }
                                        }
                                        foreach (var node in nodeToRemove)
                                        {
                                            _selectedNodeItems.Remove(node);
                                        }
                                        // Only the first category holding the item is converted.
                                        break;
                                    }
                                }
                            }
                            // Runs on every uncheck; an item that was never explicit is simply not
                            // found.
                            _selectedChildItems.Remove(item);
                            RefreshCategoriesSelections();
                        }
                    }
                }, 
                (x) => false == IsInternal);

            // Handles a category node's checkbox: checking selects the category whole, unchecking
            // clears it and its children, and null (mixed) only drops the node from the
            // whole-category set.
            AddOrRemoveFromSelectedCategoriesCommand = new RelayCommand(
                (x) =>
                {
                    var item = x as Node<ISelectableItem>;
                    if (item != null)
                    {
                        var model = item.Model as Tuple<string, CategoryType>;
                        if (item.IsSelected.HasValue)
                        {
                            // A node already in _selectedNodeItems is left alone, and a node whose
                            // Model is not a category tuple is never added.
                            if (item.IsSelected.Value && model != null && false == _selectedNodeItems.ContainsKey(item))
                            {
                                _selectedNodeItems.Add(item, null);
                                // Indexing throws if the tuple was never registered; every root
                                // built by ConstructDictionaryAndRootNodes registers its tuple
                                // first.
                                foreach (var selectableItem in _categoryToSelectablesDict[model])
                                {
                                    // we do not want to allow a selection for both entity and category, hence need to delete the entity selection
                                    _selectedChildItems.Remove(selectableItem);
                                }

                                // Children go into the implicit set before
                                // PropogateValueToChildren checks them, so if a child's change
                                // reaches the entity command it hits the implicit check there and
                                // returns early.
                                foreach (var selectableItem in _categoryToSelectablesDict[model])
                                {
                                    if (false == _implicitlySelectedChildItems.ContainsKey(selectableItem))
                                    {
                                        _implicitlySelectedChildItems.Add(selectableItem, null);
                                    }
                                }
                                PropogateValueToChildren(item);
                            }
                            else if (!item.IsSelected.Value)
                            {
                                _selectedNodeItems.Remove(item);

                                if (model != null)
                                // if user manually unchecked the selectableItem, this may be true.
                                {
                                    // Implicit entries are cleared before the children are
                                    // unchecked, so if a child's change reaches the entity command
                                    // it takes the plain removal path instead of converting the
                                    // category.
                                    foreach (var selectableItem in _categoryToSelectablesDict[model])
                                    {
                                        _implicitlySelectedChildItems.Remove(selectableItem);
                                    }
                                }
                                PropogateValueToChildren(item);
                            }
                        }
                        else if(!item.IsSelected.HasValue)
                        {
                            // In the mixed state the children keep their own checks; only the node
                            // stops counting as a whole selection.
                            _selectedNodeItems.Remove(item);
                        }
                    }
                }, 
                (x) => false == IsInternal);
            ConstructDictionaryAndRootNodes(useCurrent);
            _isInternal = false;
        }

        /// <summary>
        /// Pushes a definite true or false from a node to each child whose value differs; a null
        /// node or one with no Children changes nothing.
        /// </summary>
        private void PropogateValueToChildren(Node<ISelectableItem> xt)
        {
            if (xt.IsSelected.HasValue && xt.Children != null)
            {
                var thisNewValue = xt.IsSelected.Value;
                foreach (var child in xt.Children)
                {
                    if (child.IsSelected == thisNewValue) continue;

                    SetIsSelected(child, thisNewValue);
                }
            }
        }

        private bool IsInternal
        {
            // Used to trap user UI triggered events. (Not programmatic triggered events)
            get { return _isInternal; }
        }

        /// <summary>
        /// Unchecks implicit, explicit and node selections in that order, then empties each
        /// dictionary; _isInternal stays set throughout so both commands report themselves unable
        /// to run.
        /// </summary>
        public void ClearSelection()
        {
            _isInternal = true;
            foreach (var item in _implicitlySelectedChildItems.Keys)
            {
                SetIsSelectedOff(item);
            }
            _implicitlySelectedChildItems.Clear();
            foreach (var item in _selectedChildItems.Keys)
            {
                SetIsSelectedOff(item);
            }
            _selectedChildItems.Clear();
            foreach (var item in _selectedNodeItems.Keys)
            {
                SetIsSelectedOff(item);
            }
            _selectedNodeItems.Clear();
            _isInternal = false;
        }

        /// <summary>
        /// Writes only when the value differs, so an item already in the wanted state gets no write
        /// at all.
        /// </summary>
        private void SetIsSelected(ISelectableItem item, bool isOn)
        {
            if (item.IsSelected != isOn)
            {
                item.IsSelected = isOn;
            }
        }

        private void SetIsSelectedOff(ISelectableItem item)
        {
            SetIsSelected(item, false);
        }

        /// <summary>
        /// Checks the root of each named category that is currently false; a null argument, unknown
        /// categories and roots in the mixed (null) state are left unchanged.
        /// </summary>
        private void SetSelectedCategories(IEnumerable<Tuple<string, CategoryType>> selectedCategories)
        {
            if (selectedCategories == null)
                return;
            foreach (Tuple<string, CategoryType> tuple in selectedCategories)
            {
                IEnumerable<ISelectableItem> item;
                if (_categoryToSelectablesDict.TryGetValue(tuple, out item))
                {
                    // Tuple.Equals compares the name and type by value, so a newly built tuple
                    // finds the root built with an equal one.
                    var value = RootsNodes.FirstOrDefault(x => x.Model.Equals(tuple)); // for e.g. root node for Zones
                    if (value?.IsSelected != null)
                    {
                        if (false == value.IsSelected.Value)
                        {
                            SetIsSelected(value, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null input and identifiers with no matching item are ignored; already-checked items are
        /// left as they are.
        /// </summary>
        private void SetSelectedEntities(IEnumerable<EntityIdentifier> selectedEntities)
        {
            if (selectedEntities == null)
                return;
            foreach (var entity in selectedEntities)
            {
                ISelectableItem item;
                if (_entityToSelectableItemDict.TryGetValue(entity, out item))
                {
                    SetIsSelected(item, true);
                }
            }
        }

        /// <summary>
        /// Builds the roots and fills the entity and category lookup dictionaries.
        /// </summary>
        private void ConstructDictionaryAndRootNodes(bool useCurrent)
        {
            // Shared by every root: it keeps entity items only, and when FilterString is set it
            // matches DisplayName case-insensitively by upper-casing both, so "zo" matches "Zone
            // 1".
            Func<ISelectableItem, bool> filter = (x) =>
                        {
                            var entity = x.GetModel() as EntityIdentifier;
                            return entity != null && (string.IsNullOrEmpty(FilterString) ||
                                                      entity.DisplayName.ToUpperInvariant().Contains(FilterString.ToUpperInvariant()));
                        };
            List<Node<ISelectableItem>> roots = new List<Node<ISelectableItem>>();
            Tuple<string, CategoryType> tuple = new Tuple<string, CategoryType>("Current", CategoryType.String);
            _categoryToSelectablesDict[tuple] = new List<ISelectableItem>();
            // Shown only when useCurrent is true; its child list is always empty.
            if(useCurrent)
                roots.Add(new Node<ISelectableItem>(tuple.Item1,
                                         new List<ISelectableItem>(),
                                         AddOrRemoveFromSelectedCategoriesCommand,
                                         tuple,
                                         filter));
            // With no workspace service only the optional "Current" root is built.
            if (this.WorkspaceService != null)
            {
                foreach (string categoryName in this.WorkspaceService.GetCategories())
                {
                    var categoryType = this.WorkspaceService.GetCategoryFilterType(categoryName);
                    tuple = new Tuple<string, CategoryType>(categoryName, categoryType);
                    // Read again for each category; an unfiltered filter with no completions is
                    // replaced by the current workspace's completions entity before the related
                    // entities are fetched.
                    var currentFilter = this.WorkspaceService.GetCurrentFilter();
                    if(currentFilter.IsFiltered == false && currentFilter.Completions.Any() == false)
                        currentFilter = OfmServices.WorkspaceFacade.GetCurrentWorkspace().Completions.GetEntity();
                    var relatedEntities = this.WorkspaceService.GetRelatedEntities(currentFilter, categoryType,
                        categoryName, false);
                    var selectables = new List<ISelectableItem>();
                    foreach (var entity in relatedEntities)
                    {
                        EntityIdentifier entityId;
                        // Reuses the cached identifier so the key in _entityToSelectableItemDict
                        // is the same object on every build.
                        if (!EntityIdentifierDictionary.TryGetValue(entity, out entityId))
                        {
                            entityId = entity.ToEntityIdentifier();
                            EntityIdentifierDictionary.Add(entity, entityId);
                        }

                        // Every item starts unchecked and is bound to the entity command.
                        ISelectableItem selectable = _entityToSelectableItemDict[entityId] = new SelectableItemViewModel<EntityIdentifier>(
                            entityId, entityId.DisplayName, false,
                            this.AddOrRemoveFromSelectedEntitiesCommand);
                        selectables.Add(selectable);
                    }
                    _categoryToSelectablesDict[tuple] = selectables;
                    roots.Add(new Node<ISelectableItem>(tuple.Item1,
                                             selectables,
                                             AddOrRemoveFromSelectedCategoriesCommand,
                                             tuple,
                                             filter));
                }
            }
            // Assigned through the property so the change is announced to the view.
            RootsNodes = roots;
        }

        public ICommand AddOrRemoveFromSelectedEntitiesCommand { get; }

        public ICommand AddOrRemoveFromSelectedCategoriesCommand { get; }

        /// <summary>
        /// Whole categories selected by the user or by SelectedCategories; initialised by field
        /// initialisers, which run before the constructor body.
        /// </summary>
        private Dictionary<ISelectableItem, object> _selectedNodeItems = new Dictionary<ISelectableItem, object>();
        /// <summary>
        /// Entity items checked one by one rather than through their category.
        /// </summary>
        private Dictionary<ISelectableItem, object> _selectedChildItems = new Dictionary<ISelectableItem, object>();
        /// <summary>
        /// Re-runs each root's filter against the current FilterString.
        /// </summary>
        private void RefreshNodes()
        {
            foreach (var root in this.RootsNodes)
            {
                root.Refresh();
            }
        }

        /// <summary>
        /// Read again on each access, so it follows whatever OfmServices.WorkspaceFacade holds at
        /// that moment.
        /// </summary>
        private IWorkspaceFacade WorkspaceService { get { return OfmServices.WorkspaceFacade; } }

        /// <summary>
        /// Derives each category root's tri-state from its children: any true plus any false gives
        /// null, all true gives true, all false gives false. A mix of only true and null matches
        /// none of these and leaves the root as it was, and categories with no children, such as
        /// "Current", are skipped.
        /// </summary>
        private void RefreshCategoriesSelections()
        {
            // check if any of the categories nodes need to show as IsSelected == True/Null/False
            foreach (var pair in _categoryToSelectablesDict)
            {
                // Roots are found by DisplayName equal to the category name, as in the entity
                // command.
                List<ISelectableItem> children = pair.Value.ToList();
                if(children.Any())
                {
                    if (children.Any(x => x.IsSelected == true)) // at least one child node item is checked
                    {
                        if (children.Any(x => x.IsSelected == false))
                        {
                            // set it to null **only** if 1. already checked (true/null/false) and 2. there is at least one unchecked (false) item
                            var item = RootsNodes.FirstOrDefault(x => x.DisplayName == pair.Key.Item1);
                            if(item != null)
                            {
                                // Set directly rather than through SetIsSelected, which only takes
                                // true or false.
                                if (item.IsSelected != null)
                                    item.IsSelected = null;
                            }
                        }
                    }
                    if (children.All(x => x.IsSelected == true))
                    {
                        // set it to true if all child nodes are checked, if so it may be in initial state or in-the-middle state (after toggling the checkboxes for its children a few times)
                        var item = RootsNodes.FirstOrDefault(x => x.DisplayName == pair.Key.Item1);
                        if (item != null)
                        {
                            SetIsSelected(item, true);
                        }
                    }
                    if (children.All(x => x.IsSelected == false))
                    {
                        // set it to false if all child nodes are unchecked, if so it may be in initial state or in-the-middle state (after toggling the checkboxes for its children a few times)
                        var item = RootsNodes.FirstOrDefault(x => x.DisplayName == pair.Key.Item1);
                        if (item != null)
                        {
                            SetIsSelected(item, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selection setters and RootsNodes run first, while the dictionaries still exist, so
        /// any getter that the property-change notifications call can still read them.
        /// </summary>
        public void Dispose()
        {
            SelectedEntities = null;
            SelectedCategories = null;
            RootsNodes = null;
            // From here on the selection getters, commands and refresh methods find these
            // dictionaries null.
            _selectedNodeItems = null;
            _selectedChildItems = null;
            _implicitlySelectedChildItems = null;
            _entityToSelectableItemDict = null;
            _categoryToSelectablesDict = null;
        }
    }
}
