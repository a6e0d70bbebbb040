/*
 * Builds and maintains the tree for an entity pane: a Completion root, a Wellbore root and one
 * root per workspace category, filled from the workspace's current filter. Each node keeps its
 * full child set in AllChildren, while Children holds only the part that passes the ViewFilter
 * text. CreateFromWorkspace builds the tree once. UpdateFromFilter later merges a new filter
 * result into the same node objects, then UpdateRoots syncs Roots and UpdateFromSearchFilter
 * rebuilds every Children list. A change to AllChildren reaches the view only after that search
 * pass runs, which both the constructor and UpdateFromFilter end with.
 */
using Velroren.Production.Ofm.Api;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Logic for showing OFM Entities in a list
    /// </summary>
    public class EntityPaneViewModel
    {
        public ObservableCollection<EntityPaneTreeNode> Roots { get; protected set; }

        /// <summary>
        /// Root nodes kept across updates. UpdateFromFilter merges into them, so they must be
        /// non-null before it is called, which holds only for a view model built from a non-null
        /// workspace.
        /// </summary>
        protected EntityPaneTreeNode rootCompletions;
        protected EntityPaneTreeNode rootWellbores;
        protected ObservableCollection<EntityPaneTreeNode> rootCategories;

        public ObservableCollection<object> SelectedItems { get; set; }

        private string viewFilter = string.Empty;
        public string ViewFilter
        {
            get { return viewFilter; }
            // Every assignment, even of the same text, refilters the whole tree at once.
            set
            {
                viewFilter = value;
                UpdateFromSearchFilter();
            }
        }

        public EntityPaneViewModel(EntityPaneTreeNode RootCompletions, EntityPaneTreeNode RootWellbores, ObservableCollection<EntityPaneTreeNode> RootCategories)
        {
            Roots = new ObservableCollection<EntityPaneTreeNode>();
            rootCompletions = RootCompletions;
            rootWellbores = RootWellbores;
            rootCategories = RootCategories;
            // Roots stays empty when no categories are given, as with a null workspace, so the
            // search pass below has nothing to visit.
            if (rootCategories != null)
            {
                UpdateRoots(Enumerable.Concat(new EntityPaneTreeNode[] { rootCompletions, rootWellbores }, rootCategories.ToArray()).ToList()); 
            }
            UpdateFromSearchFilter();
            SelectedItems = new ObservableCollection<object>();
        }

        public static EntityPaneViewModel CreateFromWorkspace(Workspace workspace)
        {
            if (workspace == null)
                return new EntityPaneViewModel(null, null, null);
            Entity filter = workspace.CurrentFilter;

            EntityPaneTreeNode rootCompletions = new EntityPaneTreeNode("Completion", CategoryType.Completion);
            EntityPaneTreeNode rootWellbores = new EntityPaneTreeNode("Wellbore", CategoryType.Wellbore);
            ObservableCollection<EntityPaneTreeNode> rootCategories = new ObservableCollection<EntityPaneTreeNode>();

            if (filter != null)
            {
                foreach (Completion completion in filter.Completions)
                {
                    rootCompletions.AllChildren.Add(new EntityPaneTreeNode(completion.Name, completion));
                }

                foreach (Wellbore wellbore in filter.Wellbores())
                {
                    EntityPaneTreeNode wbNode = new EntityPaneTreeNode(wellbore.Name, wellbore);

                    // Completions are matched to a wellbore by name, not by object. A completion
                    // with no wellbore appears only under the Completion root and the categories.
                    foreach (Completion completion in filter.Completions.Where(completion => completion.Wellbore != null && completion.Wellbore.Name.Equals(wellbore.Name)))
                    {
                        wbNode.AllChildren.Add(new EntityPaneTreeNode(completion.Name, completion));
                    }
                    rootWellbores.AllChildren.Add(wbNode);
                }

                var categories = workspace.Categories.ToList();
                var filteredCompletions = filter.Completions.ToList();
                // Each completion's category values are flattened into (category name, value name)
                // pairs. Tuple compares by its components, so a lookup with a fresh tuple such as
                // ("Area", "North") finds a stored pair with the same strings.
                var completionCategories = new Dictionary<Completion, HashSet<System.Tuple<string, string>>>();
                foreach (var completion in filteredCompletions)
                {
                    completionCategories[completion] = new HashSet<Tuple<string, string>>();
                    foreach (var cv in completion.CategoryValues.ToList())
                    {
                        completionCategories[completion].Add(new Tuple<string, string>(cv.Category.Name, cv.Name));
                    }
                }

                foreach (var category in categories)
                {
                    var categoryNode = new EntityPaneTreeNode(category.Name, CategoryType.ManualCategory);

                    foreach (var categoryValue in category)
                    {
                        var categoryValueNode = new EntityPaneTreeNode(categoryValue.Name, categoryValue);
                        var validCompletions = filteredCompletions.Where(comp => completionCategories[comp].Contains(new Tuple<string, string>(category.Name, categoryValue.Name)));
                        foreach (var validCompletion in validCompletions)
                        {
                            categoryValueNode.AllChildren.Add(new EntityPaneTreeNode(validCompletion.Name, validCompletion));
                        }
                        // A category value with no filtered completion is left out, but the
                        // category node itself is added even when it ends up empty.
                        if (categoryValueNode.AllChildren.Count > 0)
                            categoryNode.AllChildren.Add(categoryValueNode);
                    }
                    rootCategories.Add(categoryNode);
                }
            }

            return new EntityPaneViewModel(rootCompletions, rootWellbores, rootCategories);
        }

        public void UpdateFromFilter(Workspace workspace)
        {
            if (workspace == null)
                return;
            Entity filter = workspace.CurrentFilter;

            var categories = workspace.Categories.ToList();
            // A null CurrentFilter is treated as holding no completions or wellbores.
            var filteredCompletions = filter != null ? filter.Completions.ToList() : new List<Completion>();
            var completionCategories = new Dictionary<Completion, HashSet<System.Tuple<string, string>>>();
            foreach (var completion in filteredCompletions)
            {
                completionCategories[completion] = new HashSet<Tuple<string, string>>();
                foreach (var cv in completion.CategoryValues.ToList())
                {
                    completionCategories[completion].Add(new Tuple<string, string>(cv.Category.Name, cv.Name));
                }
            }

            // Merges keep the existing node objects for entities that are still present, so their
            // subtrees and IsExpanded survive. Only vanished entities are removed and new ones
            // inserted.
            MergeUpdate(rootCompletions.AllChildren, filteredCompletions);
            var wellbores = filter != null ? filter.Wellbores().ToList() : new List<Wellbore>();
            MergeUpdate(rootWellbores.AllChildren, wellbores);
            // AllChildren[i] is taken to be the node for wellbores[i]. This holds when the
            // surviving nodes already sit in the list's relative order, since MergeUpdate only
            // removes and inserts.
            for (int i = 0; i < wellbores.Count; i++)
            {
                var completions = filteredCompletions.Where(completion => completion.Wellbore != null && completion.Wellbore.Name.Equals(wellbores[i].Name)).ToList();
                MergeUpdate(rootWellbores.AllChildren[i].AllChildren, completions);
            }
            // Unlike CreateFromWorkspace, this drops wellbore nodes left without completions. It
            // runs after the indexed loop so the loop's indices stay aligned.
            RemoveChildlessChildren(rootWellbores.AllChildren);
            // Category nodes are matched by name rather than by object. The index loop below
            // relies on rootCategories following the order of workspace.Categories.
            MergeUpdate(workspace.Categories, rootCategories);
            for (int i = 0; i < workspace.Categories.Count; i++)
            {
                var currentNode = rootCategories[i];
                // Only values held by at least one filtered completion become nodes, the same
                // check CreateFromWorkspace makes.
                var childCategoryValues = workspace.Categories[i].Where(cv => filteredCompletions.Any(comp => completionCategories[comp].Contains(new Tuple<string, string>(workspace.Categories[i].Name, cv.Name)))).ToList();
                MergeUpdate(rootCategories[i].AllChildren, childCategoryValues.Cast<CategoryValue>().ToList());
                for (int j = 0; j < childCategoryValues.Count; j++)
                {
                    var cv = childCategoryValues[j];
                    var childCompletions = filteredCompletions.Where(comp => completionCategories[comp].Contains(new Tuple<string, string>(workspace.Categories[i].Name, cv.Name))).ToList();
                    MergeUpdate(rootCategories[i].AllChildren[j].AllChildren, childCompletions);
                }
                RemoveChildlessChildren(rootCategories[i].AllChildren);
            }

            UpdateRoots(Enumerable.Concat(new EntityPaneTreeNode[] { rootCompletions, rootWellbores }, rootCategories.ToArray()).ToList());

            UpdateFromSearchFilter();
        }

        public void UpdateFromSearchFilter()
        {
            foreach (EntityPaneTreeNode root in Roots)
                UpdateFromSearchFilter(root);
        }

        public bool UpdateFromSearchFilter(EntityPaneTreeNode root)
        {
            bool rootExpanded = root.IsExpanded;
            root.Children.Clear();
            // Matching is a case-insensitive substring search, and a null, empty or whitespace
            // filter matches every name. For example, filter "ab" matches "AB-12" because both are
            // upper-cased first.
            bool nameContainsText = string.IsNullOrWhiteSpace(ViewFilter) || root.Name.ToUpperInvariant().Contains(ViewFilter.ToUpperInvariant());
            // Every child is visited even after a match, so each subtree's Children list is
            // rebuilt. A parent whose own name fails still shows if any descendant matches.
            foreach (EntityPaneTreeNode child in root.AllChildren)
            {
                if (UpdateFromSearchFilter(child))
                    root.Children.Add(child);
            }
            root.IsExpanded = rootExpanded;
            // The result tells the caller whether to show this node. The top-level loop ignores
            // it, so roots always stay visible.
            return root.Children.Count > 0 || nameContainsText;
        }

        private void UpdateRoots(IList<EntityPaneTreeNode> updatedList)
        {
            // Stepping i back after RemoveAt stops the next element from being skipped. Contains
            // compares node references, since EntityPaneTreeNode doesn't override Equals.
            for (int i = 0; i < Roots.Count; i++)
            {
                if (!updatedList.Contains(Roots[i]))
                    Roots.RemoveAt(i--);
            }
            // Missing roots are inserted at their position in updatedList, so existing root
            // objects are reused and the bound collection only sees the differences.
            for (int i = 0; i < updatedList.Count; i++)
            {
                if (!Roots.Contains(updatedList[i]))
                    Roots.Insert(i, updatedList[i]);
            }
        }

        /// <summary>
        /// Removes category nodes whose name no longer exists and inserts fresh, childless
        /// ManualCategory nodes for new names at the matching index. A renamed category therefore
        /// loses its old subtree.
        /// </summary>
        private void MergeUpdate(INamedWorkspaceItemReadOnlyCollection<Category> categories, ObservableCollection<EntityPaneTreeNode> roots)
        {
            foreach (var root in roots.ToArray())
            {
                if (!categories.Any(c => c.Name == root.Name))
                    roots.Remove(root);
            }
            for (int i = 0; i < categories.Count; i++)
            {
                if (!roots.Any(r => r.Name == categories[i].Name))
                    roots.Insert(i, new EntityPaneTreeNode(categories[i].Name, CategoryType.ManualCategory));
            }
        }

        /// <summary>
        /// After stale nodes are removed, each missing value gets a node inserted at its index in
        /// the list. For example, Children [A, C] with values [A, B, C] gets B inserted at 1,
        /// giving [A, B, C].
        /// </summary>
        private static void MergeUpdate(ObservableCollection<EntityPaneTreeNode> Children, List<CategoryValue> CategoryValues)
        {
            RemoveExtraChildren(Children, CategoryValues.Cast<object>().ToList());

            for (int i = 0; i < CategoryValues.Count; i++)
            {
                if (!Children.Any(c => c.Entity == CategoryValues[i]))
                    Children.Insert(i, new EntityPaneTreeNode(CategoryValues[i].Name, CategoryValues[i]));
            }
        }

        private static void MergeUpdate(ObservableCollection<EntityPaneTreeNode> Children, List<Wellbore> Wellbores)
        {
            RemoveExtraChildren(Children, Wellbores.Cast<object>().ToList());

            for (int i = 0; i < Wellbores.Count; i++)
            {
                if (!Children.Any(c => c.Entity == Wellbores[i]))
                    Children.Insert(i, new EntityPaneTreeNode(Wellbores[i].Name, Wellbores[i]));
            }
        }

        /// <summary>
        /// The same merge, keyed on Completion entities. It fills the flat Completion root and the
        /// leaves under wellbores and category values.
        /// </summary>
        private static void MergeUpdate(ObservableCollection<EntityPaneTreeNode> Children, List<Completion> Completions)
        {
            RemoveExtraChildren(Children, Completions.Cast<object>().ToList());

            for (int i = 0; i < Completions.Count; i++)
            {
                if (!Children.Any(c => c.Entity == Completions[i]))
                    Children.Insert(i, new EntityPaneTreeNode(Completions[i].Name, Completions[i]));
            }
        }

        /// <summary>
        /// Keeps only nodes whose Entity is in the list, compared as objects. A node with a null
        /// Entity is removed unless the list holds null.
        /// </summary>
        private static void RemoveExtraChildren(ObservableCollection<EntityPaneTreeNode> Children, List<object> Completions)
        {
            for (int i = 0; i < Children.Count; i++)
            {
                if (!Completions.Contains(Children[i].Entity))
                    Children.RemoveAt(i--);
            }
        }

        /// <summary>
        /// Removes nodes whose AllChildren is empty, using the same step-back index. It checks the
        /// unfiltered set, so children hidden by ViewFilter don't count as missing.
        /// </summary>
        private static void RemoveChildlessChildren(ObservableCollection<EntityPaneTreeNode> Children)
        {
            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i].AllChildren.Count == 0)
                {
                    Children.RemoveAt(i--);
                }
            }
        }
    }
}
