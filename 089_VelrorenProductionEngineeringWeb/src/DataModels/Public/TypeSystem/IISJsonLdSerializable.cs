namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System;
    using global::System.Net.Http;

    /// <summary>
    /// Defines the contract for serialization of the given class to JSON-LD compliant format.
    /// </summary>
    public interface IISJsonLdSerializable {
        /// <summary>
        /// Returns an instance of <see cref="System.Type"/> which represents this type.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Body sent over HTTP when the request is posted.
        /// </summary>
        HttpContent RequestContent { get; }
    }
}
