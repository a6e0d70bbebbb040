namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// The web api node.
    /// </summary>
    public interface IWebApiNode: IWebApiLink {
        /// <summary>
        /// Gets the property values.
        /// </summary>
        IEnumerable<IWebApiPropertyValue> PropertyValues { get; }

        /// <summary>
        /// Reloads the node's properties from the service and returns whether that worked.
        /// </summary>
        bool Reload(IStatus status);

        /// <summary>
        /// Deletes the node on the service; the result is empty on failure.
        /// </summary>
        IStrictOption<UnitType> DeleteNode(IStatus status);

        /// <summary>
        /// Warning: Not supported for catalogs or templates.
        /// </summary>
        IEnumerable<ILinkDescription> Links { get; }
    }
}
