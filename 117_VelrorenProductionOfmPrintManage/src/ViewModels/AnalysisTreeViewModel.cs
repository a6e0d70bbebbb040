using System;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// View model to display an analysis structure in a tree
    /// </summary>
    public class AnalysisTreeViewModel : ViewModelBase
    {
        private List<IAnalysisTreeNode> _analysisTreeNodes;

        #region Construction
        public AnalysisTreeViewModel() { }
        #endregion

        #region public methods

        /// <summary>
        /// Sets the AnalysisTreeNodes
        /// </summary>
        /// <param name="analysisNodes"></param>
        public void SetNodes(List<AnalysisNode> analysisNodes)
        {
            // Sorting by path orders siblings alphabetically. It also decides which AnalysisNode a
            // shared folder node keeps, because the first path to create a caption wins. For
            // example, "Wells" sorts before "Wells\Rate", so the "Wells" node carries the "Wells"
            // analysis. With only "Wells\Rate", the folder node carries the "Wells\Rate" analysis.
            var list = analysisNodes.OrderBy(n => n.Path).ToList();

            var rootNodes = new List<IAnalysisTreeNode>();
            for (var i = 0; i < list.Count; i++)
            {
                var analysisNode = list[i];
                // Empty segments are dropped, so "\A\\B" yields A and B.
                var pathComponents = analysisNode.Path.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                var nodes = rootNodes;
                for (var component = 0; component < pathComponents.Length; component++)
                {
                    var p = pathComponents[component];
                    // The depth passed is the path's total component count, not the component's
                    // position. Every node created for "A\B\C" gets 3 and stays collapsed, while
                    // all nodes of "A\B" get 2 and are expanded.
                    var node = AddNode(p, pathComponents.Length, analysisNode, nodes);
                    nodes = node.ChildNodes;
                }
            }

            // Dashboards must be added before filtering. They are printable and can keep an
            // Analysis subtree alive that would otherwise be removed.
            AddDashboardNodes(rootNodes);
            FilterPrintableNodes(rootNodes);

            this.AnalysisTreeNodes = rootNodes;
        }

        /// <summary>
        /// Gets or creates a node with a header caption
        /// </summary>
        /// <param name="nodeCaption"></param>
        /// <param name="depth"></param>
        /// <param name="analysisNode"></param>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private IAnalysisTreeNode AddNode(string nodeCaption, int depth, AnalysisNode analysisNode, List<IAnalysisTreeNode> nodes)
        {
            // Matches on caption within one sibling list only. An existing sibling is reused
            // together with the AnalysisNode it was created with.
            IAnalysisTreeNode foundNode = nodes.Find(n => n.NodeCaption == nodeCaption);

            if (foundNode == null)
            {
                var newNode = CreateNode(nodeCaption, depth, analysisNode);
                nodes.Add(newNode);
                foundNode = newNode;
            }

            return foundNode;
        }

        private IAnalysisTreeNode CreateNode(string nodeCaption, int depth, AnalysisNode analysisNode)
        {
            return new AnalysisTreeNode(analysisNode)
            {
                NodeCaption = nodeCaption,
                AnalysisNode = analysisNode,
                // Only nodes of shallow paths are expanded
                IsExpanded = depth <= 2,
                // All child analysis nodes are printable
                IsPrintable = analysisNode.NodeGuid == "ChildAnalysis",
            };
        }

        /// <summary>
        /// For each Analysis node that has more than one child node, add a Dashboard 
        /// node in front of its child nodes
        /// </summary>
        /// <param name="nodes"></param>        
        private void AddDashboardNodes(List<IAnalysisTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                // The dashboard node reuses the parent's AnalysisNode, so selecting it yields that
                // analysis. It has no children, so the recursive call never adds a dashboard
                // beneath it.
                if (node.AnalysisNode.NodeGuid == "Analysis")
                {
                    if (node.ChildNodes.Count > 1)
                    {
                        var newNode = CreateNode("Dashboard - " + node.NodeCaption, 0, node.AnalysisNode);
                        newNode.IsExpanded = false;
                        newNode.IsPrintable = true;
                        node.ChildNodes.Insert(0, newNode);
                    }
                }

                AddDashboardNodes(node.ChildNodes);
            }
        }

        /// <summary>
        /// Count the printable nodes of all top-level nodes and remove every node that has no printable child nodes. 
        /// </summary>
        /// <param name="treeNodes"></param>
        private void FilterPrintableNodes(List<IAnalysisTreeNode> treeNodes)
        {
            foreach (var treeNode in treeNodes)
            {
                CountPrintableNodes(treeNode);
            }

            RemoveNonPrintableNodes(treeNodes);
        }

        /// <summary>
        /// Count the number of printable nodes in the sub-tree hierarchy of a node.
        /// </summary>
        /// <param name="parentNode"></param>
        private void CountPrintableNodes(IAnalysisTreeNode parentNode)
        {
            // A printable child counts as 1 and its subtree is not visited. Printables is only
            // ever added to, so counting the same tree twice doubles the values; SetNodes always
            // counts freshly built nodes.
            foreach (var childNode in parentNode.ChildNodes)
            {
                if (childNode.IsPrintable)
                {
                    childNode.Printables = 1;
                    parentNode.Printables++;
                }
                else
                {
                    CountPrintableNodes(childNode);
                    parentNode.Printables += childNode.Printables;
                }
            }
        }

        /// <summary>
        /// Remove every node that has no printable child nodes. 
        /// </summary>
        /// <param name="treeNodes"></param>
        private void RemoveNonPrintableNodes(List<IAnalysisTreeNode> treeNodes)
        {
            // Iterates backwards so RemoveAt does not shift indices that have not been visited
            // yet.
            for (var i = treeNodes.Count - 1; i >= 0; i--)
            {
                var treeNode = treeNodes[i];

                // Remove every child node that has no printable nodes.
                treeNode.ChildNodes.RemoveAll(n => n.Printables == 0);

                // Children with zero printables were already removed by RemoveAll above, so this
                // only removes nodes from the list passed in.
                if (treeNode.Printables == 0)
                {
                    treeNodes.RemoveAt(i);
                }
                else
                {
                    RemoveNonPrintableNodes(treeNode.ChildNodes);
                }
            }
        }

        private void DumpNodes(List<IAnalysisTreeNode> nodes, int level = 0)
        {
            foreach (var node in nodes)
            {
                var sb = new StringBuilder();
                for (var i = 0; i < level; i++) sb.Append(" ");
                sb.AppendFormat("{0}, IsPrintable={1}, Printables={2}", node.NodeCaption, node.IsPrintable, node.Printables);
                DumpNodes(node.ChildNodes, level + 1);
            }
        }

        /// <summary>
        /// The nodes shown in the tree.
        /// </summary>
        public List<IAnalysisTreeNode> AnalysisTreeNodes
        {
            get { return this._analysisTreeNodes; }
            private set
            {
                this._analysisTreeNodes = value;
                this.OnPropertyChanged(nameof(this.AnalysisTreeNodes));
            }
        }

        private List<AnalysisNode> _selectedNodes = new List<AnalysisNode>();

        /// <summary>
        /// Returns the same list instance on every call, cleared and refilled, so a caller holding
        /// an earlier result sees it change.
        /// </summary>
        public List<AnalysisNode> GetSelectedAnalysisNodes()
        {
            _selectedNodes.Clear();
            GetSelectedNodes(AnalysisTreeNodes);
            return _selectedNodes;
        }

        private void GetSelectedNodes(List<IAnalysisTreeNode> treeNodes)
        {
            foreach (var treeNode in treeNodes)
            {
                // Selected non-printable nodes are skipped, but their descendants are still
                // searched.
                if (treeNode.IsSelected && IsAnalysisNode(treeNode))
                {
                    _selectedNodes.Add(treeNode.AnalysisNode);
                }

                GetSelectedNodes(treeNode.ChildNodes);
            }
        }

        private bool IsAnalysisNode(IAnalysisTreeNode node)
        {
            // A node is an analysis node if it is printable
            if (node.IsPrintable) return true;
            return false;
        }

        /// <summary>
        /// Null means start from the whole tree, which requires SetNodes to have run. The recursion
        /// passes child lists explicitly.
        /// </summary>
        public void ClearSelectedNodes(List<IAnalysisTreeNode> nodes = null)
        {
            var list = nodes ?? AnalysisTreeNodes;
            foreach (var node in list)
            {
                if (node.IsSelected)
                {
                    node.IsSelected = false;
                }

                ClearSelectedNodes(node.ChildNodes);
            }
        }
        #endregion

    }
}
