using System;
using System.Collections.Generic;

using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Json
{
    /// <summary>
    /// Read-only view over a parsed JSON map. Get throws ArgumentException for an unknown key, so
    /// call TokenExists first when a key may be absent. Get&lt;T&gt; throws JsonMapContentException
    /// for unsupported types. Normalize converts JSON-LD into RDF triples resolved against the
    /// supplied base.
    /// </summary>
    public interface IJsonMapFacade
    {
        /// <summary>
        /// Retrieve a facade to a value from the map
        /// </summary>
        /// <typeparam name="T">Type of object to retrieve</typeparam>
        /// <param name="key">Key to a value</param>
        /// <returns>Value</returns>
        /// <exception cref="JsonMapContentException">Throws if object of type not supported</exception>
        /// <exception cref="ArgumentException">Throws if key is not found</exception>
        T Get<T>(string key);

        /// <summary>
        /// Retrieve a potentially nested JSON facade
        /// </summary>
        /// <param name="key">The object propertry name</param>
        /// <returns>Nested JSON facade</returns>
        /// <exception cref="JsonMapContentException">Throws if object of type not supported</exception>
        /// <exception cref="ArgumentException">Throws if key is not found</exception>
        IJsonMapFacade Get(string key);

        /// <summary>
        /// Enumerates array properties of current JSON facade
        /// </summary>
        /// <returns>Enumerator <see cref="IEnumerable{IJsonMapFacade}"/></returns>
        IEnumerable<IJsonMapFacade> Enumerate();

        /// <summary>
        /// Deserializes the wrapped data into strongly typed object.
        /// </summary>
        /// <typeparam name="T">Type to deserialize the contents of current node into</typeparam>
        /// <returns>An object of T</returns>
        T ToObject<T>();

        /// <summary>
        /// Normalizes the JSON data into RDF model.
        /// </summary>
        /// <param name="jsonLdBase">Base path for JSON-LD</param>
        /// <returns><see cref="IRdfTriples"/></returns>
        IRdfTriples Normalize(string jsonLdBase);

        /// <summary>
        /// Checks if the named property is present.
        /// </summary>
        /// <param name="token">The object property name to check</param>
        /// <returns>True if the property is present</returns>
        bool TokenExists(string token);
    }
}
