namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System;
    using global::System.Collections.Generic;

    using JetBrains.Annotations;

    /// <summary>
    /// Represents the acquired type hierarchy interface.
    /// </summary>
    public interface ITypeStore {
        /// <summary>
        /// Base URI against which type URIs are resolved.
        /// </summary>
        [NotNull]
        Uri BaseUri { get; }

        /// <summary>
        /// Gets all domain object types.
        /// </summary>
        [NotNull]
        IEnumerable<Uri> GetAllDomainObjectTypes();

        /// <summary>
        /// Gets all the sub types.
        /// </summary>
        /// <param name="parentClassType">
        /// Type of the parent.
        /// </param>
        [NotNull]
        IEnumerable<Uri> GetAllSubtypes([NotNull] Uri parentClassType);

        /// <summary>
        /// Maps a type URI to its type; the result is not marked non-null, so it may be null.
        /// </summary>
        IWebApiType GetWebApiType([NotNull] Uri nodeType);

        /// <summary>
        /// Checks against the type hierarchy whether childClassType descends from
        /// ancestorClassType.
        /// </summary>
        bool IsSubClassOf([NotNull] Uri childClassType, [NotNull] Uri ancestorClassType);

        /// <summary>
        /// Direct parents only, not all ancestors.
        /// </summary>
        [NotNull]
        IEnumerable<Uri> GetImmediateParents([NotNull] Uri classType);

        /// <summary>
        /// True for types that are domain objects.
        /// </summary>
        bool IsWebApiDomainObjectType([NotNull] Uri nodeType);

        /// <summary>
        /// Resource URIs of the service, keyed by name.
        /// </summary>
        Dictionary<string, Uri> ResourceUris { get; }
    }
}
