using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// This item in the tree view takes a tri-state option
    /// IsChecked
    ///               True   - All children of this folder is checked
    ///               False  - No children of this folder is checked
    ///               Null   - Some children of this folder is checked but not all
    /// </summary>
    public class FilterTreeModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by Initialize; until then the node acts as its own root and never updates a
        /// parent.
        /// </summary>
        private FilterTreeModel _parent;
        private Visibility _visibility;
        private bool _isItemExpanded;

        private bool? _isChecked = false;
        private eGridHeadersEnum _facetType;
        private eFilterType _filterType;
        private bool _filterParametersOnly;


        #region Filter Notification Pattern . . . . .

        public event FilterActionEventHandler FilterChanged;

        /// <summary>
        /// Get the topmost node in the filter tree.  This is used
        /// to send filter event notifications.
        /// </summary>
        private FilterTreeModel Root
        {
            get
            {
                // Walks up to the topmost node. Only that node's FilterChanged subscribers receive
                // events from anywhere in the tree.
                FilterTreeModel root = _parent != null ? _parent : this;
                while (root != null && root._parent != null)
                    root = root._parent;
                return root;
            }
        }

        #endregion


        /// <summary>
        /// Private, so trees come only from the factory methods. Each of those ends with Initialize
        /// to link parents.
        /// </summary>
        private FilterTreeModel(string name, eGridHeadersEnum facetType)
        {
            Name = name;
            FacetType = facetType;
            Children = new List<FilterTreeModel>();
            // Defaults to true, so a single change asks for the filter to run right away.
            ExcecuteFilterNow = true;
        }

        /// <summary>
        /// Must run after the whole tree is built. Children added later have a null parent, so
        /// their changes never reach the parent's tri-state or the root's event.
        /// </summary>
        private void Initialize()
        {
            foreach (var child in Children)
            {
                child._parent = this;
                child.Initialize();
            }
        }

        /// <summary>
        /// Sets the check box to equal False.
        /// </summary>
        public void ClearAll()
        {
            IsChecked = false;
            // Still needed after the line above. If this node was already false, SetIsChecked
            // returns early and does not cascade.
            Children.ForEach(c => c.IsChecked = false);
        }

        /// <summary>
        /// adds Dictionary items such as input vars, nodal data, subsurface, etc.
        /// </summary>
        /// <param name="dictionary">parent item that the dictionary gets added to.</param>
        private static void AddDictionaryItems(FilterTreeModel dictionary)
        {
            IParameterCatalog dictionaryCatalog = Helpers.ParameterCatalog;

            // Every enum value is tried. Groups the catalog returns null for get no folder.
            foreach (FacetGroupType facetGroup in Enum.GetValues(typeof(FacetGroupType)))
            {
                IFacetGroup iFacetGroup = dictionaryCatalog.GetFacetGroup(facetGroup);

                if (iFacetGroup != null)
                {
                    // Folders have no Facet, so they are not IsFacet and raise no event
                    // themselves. Only the facet leaves below report changes.
                    FilterTreeModel facetFolder = new FilterTreeModel(iFacetGroup.DisplayName, eGridHeadersEnum.None) { FilterType = eFilterType.Dictionary };
                    dictionary.Children.Add(facetFolder);

                    foreach (IFacet iFacet in iFacetGroup.Facets)
                    {
                        FilterTreeModel dictItem = new FilterTreeModel(iFacet.DisplayName, VariablesGrid.HeadersEnumFromFacetGroup(iFacetGroup)) { Facet = iFacet, FilterType = eFilterType.Dictionary };
                        facetFolder.Children.Add(dictItem);
                    }
                }
            }
        }

        #region CreateCustomFilters . . .
        /// <summary>
        /// An empty list yields a root with no children. Each Dictionary entry adds its own full
        /// dictionary subtree.
        /// </summary>
        public static List<FilterTreeModel> CreateCustomFilters(List<CustomeFilter> customFilters)
        {
            FilterTreeModel root = new FilterTreeModel(Properties.Resources.Filters, eGridHeadersEnum.None) { IsItemExpanded = true };

            foreach(CustomeFilter custFilter in customFilters )
            {
                if (custFilter.FilterType == eFilterType.Dictionary)
                {
                    FilterTreeModel dictionay = new FilterTreeModel(Properties.Resources.Dictionary, eGridHeadersEnum.None) { FilterType = eFilterType.Dictionary, IsItemExpanded = false };
                    AddDictionaryItems(dictionay);
                    root.Children.Add(dictionay);
                }
                else
                {
                    FilterTreeModel topnode = new FilterTreeModel(custFilter.RootName, eGridHeadersEnum.None) { FilterType = custFilter.FilterType, IsItemExpanded = false };
                    foreach (string opName in custFilter.Operations)
                    {
                        FilterTreeModel node = new FilterTreeModel(opName, eGridHeadersEnum.None) { FilterType = custFilter.FilterType };
                        topnode.Children.Add(node);
                    }
                    root.Children.Add(topnode);
                }
            }

            root.Initialize();
            return new List<FilterTreeModel> { root, };
        }

        /// <summary>
        /// Creates the items that make up the filter control's tree.
        /// </summary>
        /// <returns>list that has the root tree model item.</returns>
        public static List<FilterTreeModel> CreateItems(bool bDictionaryItemsOnly)
        {
            FilterTreeModel root = new FilterTreeModel(Properties.Resources.Filters, eGridHeadersEnum.None) { IsItemExpanded = true };                           // Filters

            FilterTreeModel dictionaryRoot = new FilterTreeModel(Properties.Resources.Dictionary, eGridHeadersEnum.None) { FilterType = eFilterType.None, IsItemExpanded = bDictionaryItemsOnly }; // Dictionary
            // In dictionary-only mode the dictionary node itself is the root, so FilterChanged
            // must be subscribed on it. InputVarNode and CalcVarNode stay null in this mode.
            if (bDictionaryItemsOnly)
            {
                root = dictionaryRoot;
            }
            else
            {
                root.Children.Add(dictionaryRoot);
            }
            AddDictionaryItems(dictionaryRoot);

            if (false == bDictionaryItemsOnly)
            {
                FilterTreeModel workspaceRoot = new FilterTreeModel(Properties.Resources.Workspace, eGridHeadersEnum.None) { FilterType = eFilterType.None, IsItemExpanded = true };       // Workspace

                FilterTreeModel myRoot = new FilterTreeModel(Properties.Resources.My, eGridHeadersEnum.None) { FilterType = eFilterType.Local };
                FilterTreeModel sharedRoot = new FilterTreeModel(Properties.Resources.Shared, eGridHeadersEnum.None) { FilterType = eFilterType.Shared };

                workspaceRoot.Children.Add(myRoot);
                workspaceRoot.Children.Add(sharedRoot);


                FilterTreeModel variablesRoot = new FilterTreeModel(Properties.Resources.Variables, eGridHeadersEnum.None) { FilterType = eFilterType.None, IsItemExpanded = true };     // Variables

                // These shortcuts are set only on the root node.
                root.InputVarNode = new FilterTreeModel(Properties.Resources.Input, eGridHeadersEnum.None) { FilterType = eFilterType.InputVars };
                root.CalcVarNode = new FilterTreeModel(Properties.Resources.CalculatedVariables, eGridHeadersEnum.None) { FilterType = eFilterType.CalcVars };

                variablesRoot.Children.Add(root.InputVarNode);
                variablesRoot.Children.Add(root.CalcVarNode);

                root.Children.Add(workspaceRoot);

                root.Children.Add(variablesRoot);
            }

            // Called last so every node added above, including the variables nodes, gets its
            // parent.
            root.Initialize();
            return new List<FilterTreeModel> { root, };
        }
        #endregion

        /// <summary>
        /// Finds an item in the tree based on name.
        /// </summary>
        /// <param name="label">name to be searched.</param>
        /// <returns>FilterTreeModel of item found.</returns>
        public FilterTreeModel Find(string label)
        {
            FilterTreeModel item = null;

            // Case-insensitive match using the current culture. A null label or Name throws.
            if (this.Name.ToLower() == label.ToLower())
            {
                item = this;
            }
            else
            {
                // Depth-first, parent before children. The first match wins when names repeat.
                foreach (var child in Children)
                {
                    item = child.Find(label);
                    if (item != null)
                        break;
                }
            }

            return item;
        }

        /// <summary>
        /// used to show and hide items in tree view.
        /// </summary>
        public Visibility ItemVisibility { get { return _visibility; } set { _visibility = value; } }

        /// <summary>
        /// node for seeing calcualted variables.
        /// </summary>
        public FilterTreeModel CalcVarNode { get; set; }

        /// <summary>
        /// node for seeinf input variables.
        /// </summary>
        public FilterTreeModel InputVarNode { get; set; }

        /// <summary>
        /// Holds the children of this tree item.
        /// </summary>
        public List<FilterTreeModel> Children { get; private set; }

        /// <summary>
        /// Not used.
        /// </summary>
        public bool IsInitiallySelected { get; private set; }

        /// <summary>
        /// name of filter descriptor.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// used to see if item in tree view is expanded.
        /// </summary>
        public bool IsItemExpanded { get { return _isItemExpanded; } set { _isItemExpanded = value; } }

        /// <summary>
        /// type of grid header.
        /// </summary>
        public eGridHeadersEnum FacetType { get { return _facetType; } set { _facetType = value; } }

        /// <summary>
        /// Filter item's filter type.
        /// </summary>
        public eFilterType FilterType { get { return _filterType; } set { _filterType = value; } }

        /// <summary>
        /// If filter is generated to affect the Facet procedure.
        /// </summary>
        public bool FilterParametersOnly { get { return _filterParametersOnly; } set { _filterParametersOnly = value; } }

        /// <summary>
        /// Dictionary facet associated with this filter item.
        /// </summary>
        public IFacet Facet { get; set; }

        /// <summary>
        /// Used to see if this is a facet item in tree view. Used during
        /// tri-state change of check box to generate event notifications.
        /// </summary>
        public bool IsFacet { get { return Facet != null; } }

        /// <summary>
        /// If this facet is part of a group of facets in the filter tree
        /// then when one item is changed than the filtered view is not executed.
        /// </summary>
        public bool ExcecuteFilterNow { get; set; }

        #region Tri-State Check Box Pattern . . .

        /// <summary>
        /// Three states of the check box model that is part ot the filter tree.
        ///      true - item and children items are checked.
        ///      false - item and children items are not checked.
        ///      null - some children are checked.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                SetIsChecked(value, true, true);
            }
        }

        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Stops the cascade where nothing changes. It also ends the child-to-parent recursion
            // once a parent's state is unchanged.
            if (value == _isChecked) return;

            _isChecked = value;

            //  Determine who should receive the filter changed event.
            //         Node in tree that was checked/unchecked,
            //         Root node in tree to send operations filter not applicable to grid.
            FilterTreeModel rootNode = Root;

            // The indeterminate (null) state never raises an event. A tree whose root has no
            // subscriber raises none at all.
            if (_isChecked.HasValue && rootNode.FilterChanged != null)
            {
                if (IsFacet)
                {
                    FilterEventArguments args = new FilterEventArguments
                    {
                        ItemName = this.Name,
                        FilterItem = this, // item that user has explicitently changed - may not be same item in columns filter
                        Facet = this.Facet,
                        FilterAction = _isChecked.Value ? eFilterAction.ShowInGrid : eFilterAction.HideFromGrid,
                        FilterType = FilterType,
                        ExcecuteFilterNow = ExcecuteFilterNow
                    };

                    Root.FilterChanged(this, args);
                }
                else if (FilterType == eFilterType.Operations && Children.Count == 0)    // shows/hide operation requirements
                {
                    FilterEventArguments args = new FilterEventArguments()
                    {
                        ItemName = this.Name,
                        FilterItem = this, // item that user has explicitently changed - may not be same item in columns filter
                        Facet = this.Facet,
                        FilterAction = _isChecked.Value ? eFilterAction.ShowInGrid : eFilterAction.HideFromGrid,
                        FilterType = FilterType,
                        ExcecuteFilterNow = ExcecuteFilterNow
                    };

                    rootNode.FilterChanged(this, args);
                }
                else if (FilterType != eFilterType.None && FilterType != eFilterType.Dictionary) // show/hide parametr
                {
                    FilterEventArguments args = new FilterEventArguments()
                    {
                        ItemName = this.Name,
                        FilterItem = this, // item that user has explicitently changed - may not be same item in columns filter
                        Facet = Facet,
                        FilterAction = _isChecked.Value ? eFilterAction.ShowInGrid : eFilterAction.HideFromGrid,
                        FilterType = FilterType,
                        ExcecuteFilterNow = ExcecuteFilterNow,
                    };

                    rootNode.FilterChanged(this, args);
                }

            }

            // Only true or false is pushed down. A mixed state must never overwrite the children.
            if (updateChildren && _isChecked.HasValue)
            {
                // Lazy query, re-evaluated on each pass and by Last(). A child already set drops
                // out, and setting one child never changes a sibling, so Last() still finds the
                // final child to change.
                var children = Children.Where(c => c.IsChecked != _isChecked);
                foreach (var child in children)
                {
                    // Example: checking a folder with three unchecked children sends three events.
                    // Only the third has ExcecuteFilterNow true, so the filter runs once.
                    child.ExcecuteFilterNow = (child == children.Last());   // for all but last child - do not execute filter code,
                    // updateParent is false, so this node is not re-verified once per child. It is
                    // settled once below.
                    child.SetIsChecked(_isChecked, true, false);
                }
                // Restores the default so a later direct click on a child executes immediately.
                Children.ForEach(c => c.ExcecuteFilterNow = true);          // reset for next time
            }

            // Runs after the children are updated, so the parent sees their final states.
            if (updateParent && _parent != null)
                _parent.VerifyCheckState();

            OnPropertyChanged("IsChecked");
        }

        private void VerifyCheckState()
        {
            // Example: children true, true, false give null. All true gives true, and a null child
            // gives null unless every child is null.
            bool? state = null;
            for (int i = 0; i < Children.Count; ++i)
            {
                bool? current = Children[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            // Passes the result upward but never back down to the children.
            SetIsChecked(state, false, true);
        }

        #endregion

        #region INotifyPropertyChanged Members

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
