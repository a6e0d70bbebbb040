using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Deserialization
{
    /// <summary>
    /// Defines the interface for deserialization strategy. 
    /// </summary>
    /// <typeparam name="T">Objct type to be deserialized to.</typeparam>
    internal interface IDeserializationStrategy<out T>
    {
        /// <summary>
        /// Deserializes the specified object from the given stream.
        /// </summary>
        /// <param name="stream">The stream contains serialized data.</param>
        /// <returns>The deserialized object.</returns>
        T Deserialize(Stream stream);
    }
}
