using System;

namespace Velroren.Production.Engineering.UI.Tree
{
    /// <summary>
    /// Disposable tree node; SetSelectedNodes takes params, so calling it with no arguments passes
    /// an empty array.
    /// </summary>
    public interface INavigatorNode : IDisposable
    {
        string DisplayName { get; set; }

        bool IsExpanded { get; set; }

        /// <summary>
        /// True when requirement to sort exists.
        /// </summary>
        bool RequiresSort { get; set; }

        bool IsLoading { get; }

        INavigatorNode Parent { get; }

        /// <summary>
        /// Gets the nodes that are selected within the navigator.
        /// </summary>
        INavigatorNode[] SelectedNodes { get; }

        /// <summary>
        /// Sets the output selected nodes value.
        /// </summary>
        /// <param name="nodes">nodes</param>
        void SetSelectedNodes(params INavigatorNode[] nodes);
    }
}
