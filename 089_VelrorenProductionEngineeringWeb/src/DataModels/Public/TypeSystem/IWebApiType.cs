using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem
{
    /// <summary>
    /// Public interface describing a software type in client-server
    /// software.
    /// </summary>
    public interface IWebApiType
    {
        /// <summary>
        /// Keyed by property name; holds this type's own properties as supplied by the
        /// implementation.
        /// </summary>
        IReadOnlyDictionary<string, IWebApiProperty> Properties { get; }

        Uri Id { get; }

        /// <summary>
        /// Tag says which kind of discriminated value instances of this type carry.
        /// </summary>
        DiscriminatedValueTag Tag { get; }

        string Label { get; }

        /// <summary>
        /// Only direct parents; walk recursively to reach further ancestors.
        /// </summary>
        IEnumerable<IWebApiType> ImmediateParents { get; }
    }
}
