namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    using Velroren.Production.Common.Radix;

    using JetBrains.Annotations;

    /// <summary>
    /// Describes a link and provides a communication channel to resolve it.
    /// </summary>
    public interface IWebApiLink {
        /// <summary>
        /// Gets the id of the WebApiNode (null if does not have an id associated with it).
        /// </summary>
        [NotNull]
        Uri Id { get; }

        /// <summary>
        /// Gets the type of the node.
        /// </summary>
        [NotNull]
        IWebApiType Type { get; }

        /// <summary>
        /// Fetches the node behind this link; the result is empty on failure, with details in
        /// status.
        /// </summary>
        [NotNull]
        IStrictOption<IWebApiNode> Resolve([NotNull] IStatus status);
    }
}
