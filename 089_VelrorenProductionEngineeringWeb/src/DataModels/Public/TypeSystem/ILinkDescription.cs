namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Provides information how to resolve the actual i.e. execute the link
    /// </summary>
    public interface ILinkDescription {
        /// <summary>
        /// A link the client can follow; Returns is the type it produces.
        /// </summary>
        string Label { get; }

        Type Returns { get; }

        /// <summary>
        /// Follows the link with an optional request body; the result is empty on failure.
        /// </summary>
        IStrictOption<object> Execute(IStatus status, IISJsonLdSerializable requestBody = null);
    }
}
