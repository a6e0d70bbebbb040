using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents specific data types that can come from many sources.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Naming chosen the usage appears to be more correct grammatically.")]
    public enum DefinedDataType
    {
        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;DeviationSurvey&gt;.
        /// </summary>
        Deviation = 0,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Fault&gt;.
        /// </summary>
        Fault = 1,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Forecast&gt;.
        /// </summary>
        Forecast = 2,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Log&gt;.
        /// </summary>
        Log = 3,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Marker&gt;.
        /// </summary>
        Marker = 4,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Pattern&gt;.
        /// </summary>
        Pattern = 5,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Pvt&gt;.
        /// </summary>
        PVT = 6,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;WellboreDiagram&gt;.
        /// </summary>
        WellboreDiagram = 7,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;Annotation&gt;.
        /// </summary>
        Annotation = 8,

        /// <summary>
        /// Identifies WorkspaceItemCollection&lt;EntityColor&gt;.
        /// </summary>
        EntityColor = 9,
    }
}
