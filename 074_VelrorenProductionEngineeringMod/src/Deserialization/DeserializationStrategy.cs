/*
 * Reads an instance of T from a JSON stream with the data contract JSON serializer.
 */
using System.IO;
using System.Runtime.Serialization.Json;

namespace Velroren.Production.Engineering.Model.Infrastructure.Deserialization
{
    internal class DeserializationStrategy<T> : IDeserializationStrategy<T>
    {
        public T Deserialize(Stream stream)
        {
            // A new serializer is built on every call, so no serializer state is shared between
            // calls.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            return (T)serializer.ReadObject(stream);
        }
    }
}
