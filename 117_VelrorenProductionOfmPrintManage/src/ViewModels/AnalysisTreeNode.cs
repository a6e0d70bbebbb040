/*
 * Tree-node view model that wraps an AnalysisNode together with a caption, expansion and printable
 * flags, a printable count and a list of child nodes. Only IsSelected raises a change
 * notification, and only when its value actually changes. ToString returns the wrapped node's
 * path.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// Implementation of IAnalysisTreeNode
    /// </summary>
    public class AnalysisTreeNode : ViewModelBase, IAnalysisTreeNode
    {
        private bool _isSelected;

        #region Constructors

        public AnalysisTreeNode()
        {
            // The parameterless constructor leaves AnalysisNode null, so ToString throws on such a
            // node until AnalysisNode is assigned.
            this.ChildNodes = new List<IAnalysisTreeNode>();
        }

        public AnalysisTreeNode(AnalysisNode analysisNode)
        {
            // The caption defaults to the node's type label, and an object initializer can
            // overwrite it afterwards.
            this.NodeCaption = analysisNode.NodeTypeLabel;
            this.AnalysisNode = analysisNode;
            this.IsSelected = false;
            this.IsExpanded = false;
            this.ChildNodes = new List<IAnalysisTreeNode>();
        }
        #endregion

        #region IAnalysisTreeNode

        public string NodeCaption { get; set; }
        public bool IsPrintable { get; set; }
        public bool IsExpanded { get; set; }

        public AnalysisNode AnalysisNode { get; set; }

        public int Printables { get; set; }

        public bool IsSelected
        {
            get { return this._isSelected; }
            set
            {
                // Assigning the current value again raises no notification.
                if (value != this._isSelected)
                {
                    this._isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public List<IAnalysisTreeNode> ChildNodes { get; set; }

        #endregion

        public override string ToString()
        {
            return AnalysisNode.Path;
        }
    }
}
