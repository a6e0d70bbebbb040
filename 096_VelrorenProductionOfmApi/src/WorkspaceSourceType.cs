using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the type of Workspace used as a source for data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "This enum has many scattered values.")]
    public enum WorkspaceSourceType
    {
        /// <summary>
        /// Indicates that a data type from the Current workspace.
        /// </summary>
        My = 0,

        /// <summary>
        /// Indicates that a data type from the Shared workspace.
        /// </summary>
        Shared = 1,
    }
}
