using System.Collections;
namespace NORVOTOR.Data
{
    /// <summary>
    /// Use this interface to suppliment <see cref="PSEntities.PetroSIM_Hierarchy"/> fields
    /// while carrying around additional information about display name, tooltip and such.
    /// </summary>
    public interface IDbTreeNode
    {
        /// <summary>
        /// Name to display to the user in the standard tree views.
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// Tool tip text to display in the standard tree views.
        /// </summary>
        string ToolTip { get; set; }

        /// <summary>
        /// Parent node to this node. Defines the heirarchy
        /// the underlying database uses to store graph data.
        /// </summary>
        IDbTreeNode Parent { get; set; }

        /// <summary>
        /// Like a parent to a collection of children, but
        /// these nodes cannot have children of their own. Instead,
        /// they can wrap a single user-defined object. Which parent
        /// collection do these items belong in is defined in
        /// <see cref="DisplayName"/>
        /// </summary>
        IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Identifies the actual source node in the database that we
        /// wish to go to when we select this node from a search result or other
        /// navigation enabled window.
        /// </summary>
        string UniqueSearchId { get; set; }
    }
}
