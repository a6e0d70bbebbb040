namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System;

    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

    /// <summary>
    /// Provides the Type information from WebApiService.
    /// </summary>
    public interface IWebApiMetadata {
        /// <summary>
        /// Gets the type store.
        /// </summary>
        ITypeStore TypeStore { get; }

        /// <summary>
        /// Well-known types and factories of the service.
        /// </summary>
        IWebApiWellKnownTypes WellKnownTypes { get; }

        IWebApiFactories Factories { get; }
    }
}
