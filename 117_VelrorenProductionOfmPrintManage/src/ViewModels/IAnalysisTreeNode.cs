// Written for this build: the first commit's analysis tree view model and its nodes use this
// interface of the print manager but no part holds it. Only the members that its callers use.
using System.Collections.Generic;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// A node of the print manager's analysis tree.
    /// </summary>
    public interface IAnalysisTreeNode
    {
        string NodeCaption { get; set; }

        bool IsPrintable { get; set; }

        bool IsExpanded { get; set; }

        bool IsSelected { get; set; }

        AnalysisNode AnalysisNode { get; set; }

        /// <summary>The number of printable nodes in the node's sub-tree.</summary>
        int Printables { get; set; }

        List<IAnalysisTreeNode> ChildNodes { get; set; }
    }
}
